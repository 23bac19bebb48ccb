namespace BrimeTor.DarCreator.ViewModels
{
    /// <summary>
    /// Stages of the main form during one report run.
    /// </summary>
    public enum State
    {
        Ready,
        Running,
        Finished
    }
}
