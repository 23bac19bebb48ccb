/*
 * Writes the user's problem description text as ProblemDescription.txt, with null passed as its
 * destination folder.
 */
using System.Text;
using BrimeTor.DarCreator.Model;

namespace BrimeTor.DarCreator.Steps
{
	/// <summary>
	/// Collects a description of the problem from the user.
	/// </summary>
	public class ProblemDescriptionStep : StepBase
	{
		public string ProblemDescriptionText { get; set; }

		public override string ProgressDescription
		{
			get { return "Writing problem description..."; }
		}

		public override int EstimateDuration()
		{
			return 100;
		}

		public override IStepResult Body(IStepInput input)
		{
			var result = new StepResultBuilder(this);

			// ProblemDescriptionText must be set before Body runs, because Encoding.UTF8.GetBytes
			// throws on a null string.
			result.AddVirtualFile("ProblemDescription.txt", null, Encoding.UTF8.GetBytes(this.ProblemDescriptionText));

			return result;
		}
	}
}
