namespace BrimeTor.DarCreator.Model
{
	/// <summary>
	/// One collection step of the archive.
	/// </summary>
	public interface IStep
	{
		string Description { get; }

		bool IsEnabled { get; set; }

		bool CanBeDisabled { get; }

		bool RunAsync { get; set; }

		int Progress { get; }

		string ProgressDescription { get; }

		/// <summary>
		/// Relative cost of the step, in units shared across all steps.
		/// </summary>
		int EstimateDuration();

		IStepResult Body(IStepInput input);
	}
}
