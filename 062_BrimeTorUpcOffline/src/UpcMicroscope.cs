using BrimeTor.TemCommon.DependencyInjection;
using BrimeTor.Upc.Interface;


// ReSharper disable once CheckNamespace
namespace BrimeTor.Upc.Offline
{
	/// <summary>
	/// The simulated microscope: every part is created once per instance and holds its own state,
	/// so separate microscopes never share settings. Dispose does nothing, since there is no
	/// hardware to release.
	/// </summary>
	internal class UpcMicroscope : IUpcMicroscope
	{
		private readonly DependencyDictionary dependencies = new DependencyDictionary();

		public UpcMicroscope()
		{
			dependencies.AddDependency<IFocus>(new Focus());
			dependencies.AddDependency<IDeflectors>(new Deflectors());
			dependencies.AddDependency<IDeflectorsRaw>(new DeflectorsRaw());
			dependencies.AddDependency<IPixelTransformations>(new PixelTransformations());
			dependencies.AddDependency<IApertures>(new Apertures());
			dependencies.AddDependency<ICorrectAberrations>(new CorrectAberrations());
			dependencies.AddDependency<ILenses>(new Lenses());
			dependencies.AddDependency<IXLensAlignments>(new XLensAlignments());
			dependencies.AddDependency<IStigmatorsRaw>(new StigmatorsRaw());
			dependencies.AddDependency<IAptExperimentState>(new AptExperimentState());
			dependencies.AddDependency<IImageCorrectorTuning>(new ImageCorrectorTuning());
			dependencies.AddDependency<IProbeCorrectorTuning>(new ProbeCorrectorTuning());
			dependencies.AddDependency<IBeamCentering>(new BeamCentering());
			dependencies.AddDependency<IApertureCentering>(new ApertureCentering());
			dependencies.AddDependency<ISolidStateCooler>(new SolidStateCooler());
			dependencies.AddDependency<ISystemState>(new SystemState());
			dependencies.AddDependency<IOpticsAlignmentParameters>(new OpticsAlignmentParameters());
		}

		public void Dispose() { }

		public T GetInterface<T>() where T : class => dependencies.GetDependency<T>();
	}
}
