// Stand-in for the vendor's OMP source interface, Rendario.Applications.Common.Omp.Interface
// (outside code, not here).
namespace Rendario.Applications.Common.Omp.Interface
{
	public partial interface ISource
	{
		/// <summary>
		/// Gets or sets the high voltage in V.
		/// </summary>
		double HighVoltage { get; set; }

		void GetHighVoltageRange(out double minimum, out double maximum);

		/// <summary>
		/// Gets the field emission gun, or null when the source is not one.
		/// </summary>
		IFieldEmissionSource FieldEmissionSource { get; }
	}

	public partial interface IFieldEmissionSource
	{
		bool IsBeamCurrentSupported { get; }

		/// <summary>
		/// Beam current in A.
		/// </summary>
		double BeamCurrent { get; }
	}
}
