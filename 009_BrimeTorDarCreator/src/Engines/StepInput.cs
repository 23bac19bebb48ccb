using BrimeTor.DarCreator.Model;

namespace BrimeTor.DarCreator.Engines
{
    /// <summary>
    /// The input every step of one run gets.
    /// </summary>
    public class StepInput : IStepInput
    {
        public StepInput(ISettings settings)
        {
            Settings = settings;
        }

        public ISettings Settings { get; }
    }
}
