namespace BrimeTor.Upc.Interface.Enumerations
{
    /// <summary>
    /// Member order fixes the numeric values, so reordering changes any stored state.
    /// </summary>
    public enum UpcAptExperimentState
    {
        Apt,
        Tem,
        LoadableItemExchange,
        HvEField,
        Holo,
        Tomo,
        /// <summary>
        /// States of the offline simulation.
        /// </summary>
        Unknown,
        Idle,
        ReadyForBlanking
    }
}
