// Defines Settings which contains settings information


namespace Evbera.AutoStar.TuneSecondOrderAberrations {
    /// <summary>
    /// Contains settings for TuneSecondOrderAberrations.
    /// </summary>
    public class Settings {

        /// <summary>
        /// The dwell time.
        /// </summary>
        public double DwellTime { get; set; }
    }
}
