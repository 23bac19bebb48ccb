using Evbera.AutoStar.Common.Types;



namespace Evbera.AutoStar.TuneFirstOrderAberrations{
	/// <summary>
	/// This class instantiates the settings data of ITuneFirstOrderAberrations.
	///
	/// All settings are public and can be changed by user.
	///
	/// </summary>
	public class Settings{

        /// <summary>
        /// Dwell time can be changed by the feature itself when
        /// EnableAutomaticAdaptationOfDwellTime is set.
        /// </summary>
        public double DwellTime  {get; set;}

		/// <summary>
		/// Enables/disables automatic adaptation of the dwell time.
		/// </summary>
        public bool   EnableAutomaticAdaptationOfDwellTime  {get; set;}

		/// <summary>
		/// Enables/disables the A1 correction.
		/// </summary>
		public bool   EnableA1Correction  {get; set;}		

		/// <summary>
		/// Factor to enhance noise limit for low magnification 
		/// (original noise limit * NoiseLimitFactorLowMagnification)
		/// </summary>
        public double NoiseLimitFactorLowMagnification {get; set;}
        /// <summary>
        /// Factor to enhance noise limit for high magnification(original noise limit * NoiseLimitFactorHighMagnification)
        /// </summary>
		public double NoiseLimitFactorHighMagnification {get; set;}

		/// <summary>
		/// Size of the pixels
		/// </summary>
		public double HrPixelSize {get; set;}


		/// <summary>
		/// Cut off frequency in pixels
		/// </summary>
        public int CutoffFrequencyInPixels {get; set;}	

		/// <summary>
		/// Cut off frequency in meters
		/// </summary>
		public double CutoffFrequencyInMeters {get; set;}

		/// <summary>
		/// Should the cutoff frequency be set in pixels or meters
		/// </summary>
		public bool SpecifyCutoffFrequencyInPixels {get; set;}


	}
}
