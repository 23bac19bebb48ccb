namespace BrimeTor.Upc.Interfaces
{
    /// <summary>
    /// TEM and STEM focus are held separately; setting one leaves the other as it was.
    /// </summary>
    public interface IFocus
    {
        double GetTemFocusInMeters(); //Gets the Focus value in meters.
        void SetTemFocusInMeters(double value); //Sets the Focus value in meters.
        double GetTemDefocus(); //Gets the defocus value
        void SetTemDefocus(double value); //Sets the defocus.
        void ResetTemDefocus(); //Resets the defocus to 0 in TEM mode.

        /// <summary>
        /// STEM counterparts of the TEM methods above.
        /// </summary>
        double GetStemFocusInMeters();
        void SetStemFocusInMeters(double value);
        double GetStemDefocus();
        void SetStemDefocus(double value);
        /// <summary>
        /// Resets only STEM defocus; TEM defocus stays as it was.
        /// </summary>
        void ResetStemDefocus();
    }
}
