/*
 * Where configuration is read from: a single file or a directory.
 */
namespace BrimeTor.TestsRunnerUI.OptionsNs
{
	public enum ConfigurationSource
	{
		File,
		Directory
	}
}
