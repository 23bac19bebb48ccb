/*
 * Kinds of test elements, from auxiliary items up to assemblies.
 */
namespace BrimeTor.TestsRunnerUI.Base.Enums
{
	public enum TestElementType
	{
		Auxiliary,
		Group,
		Test,
		Assembly,
		Unknown,
	}
}
