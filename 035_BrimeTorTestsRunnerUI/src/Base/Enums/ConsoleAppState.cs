/*
 * Run phases; the string converter shows Undefined as empty text.
 */
namespace BrimeTor.TestsRunnerUI.Base.Enums
{
	public enum ConsoleAppState
	{
		TestsRunning,
		TestsFinished,
		Undefined
	}
}
