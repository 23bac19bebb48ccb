namespace BrimeTor.Upc.Interface
{
    /// <summary>
    /// TEM and STEM focus are held separately; setting one leaves the other as it was.
    /// </summary>
    public interface IFocus
    {
        double TemFocusInMeters { get; set; }
        double TemDefocus { get; set; }
        /// <summary>
        /// Resets the defocus to 0 in TEM mode.
        /// </summary>
        void ResetTemDefocus();

        /// <summary>
        /// STEM counterparts of the TEM members above, for the objective and the intensity lens.
        /// </summary>
        double StemObjectiveFocus { get; set; }
        double StemObjectiveDefocus { get; set; }
        void ResetStemObjectiveDefocus();
        double StemIntensityFocus { get; set; }
        double StemIntensityDefocus { get; set; }
        void ResetStemIntensityDefocus();
    }
}
