using Rendario.EmdFileStorage;

namespace Rendario.EmdFileStorageNet
{
	/// <summary>
	/// One SI feature group. CreateEds and CreateStem make its Eds and Stem groups, which the outputs need: the
	/// spectra and spectrum streams per EDS detector go to Eds/Spectrum/&lt;detector&gt; and
	/// Eds/SpectrumStream/&lt;detector&gt;, named as in Rendario.EmdFileStorage.EdsDetector.
	/// </summary>
	internal class SiFeatureNet : ISiFeatureNet
	{
		private readonly EmdGroup group;

		public SiFeatureNet(EmdGroup group)
		{
			this.group = group;
			this.ColorMix = new ColorMixNet(group);
		}

		public virtual IColorMixNet ColorMix { get; }

		public virtual void CreateEds()
		{
			this.group.Group("Eds");
		}

		public virtual void CreateStem()
		{
			this.group.Group("Stem");
		}

		public virtual ISpectrumOutputNet GetSpectrumOutput(EdsDetectorNet detector)
		{
			return new SpectrumProxyNet(this.group.Group("Eds", true).Group("Spectrum").Group(Module1.ToNativeEdsDetector(detector).ToString()));
		}

		public virtual ISpectrumStreamOutputNet GetSpectrumStreamOutput(EdsDetectorNet detector)
		{
			return new SpectrumStreamProxyNet(this.group.Group("Eds", true).Group("SpectrumStream").Group(Module1.ToNativeEdsDetector(detector).ToString()));
		}
	}
}
