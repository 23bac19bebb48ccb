/*
 * Runs ipconfig /all, a ping to a fixed address and the netsh query for the current firewall
 * profile, then stores their combined output as NetworkConfiguration.txt in the Windows
 * environment folder.
 */
using System.Text;
using BrimeTor.DarCreator.Model;
using BrimeTor.DarCreator.Tools;

namespace BrimeTor.DarCreator.Steps
{
	/// <summary>
	/// Collects the network configuration of the Windows environment.
	/// </summary>
	public class WindowsNetworkConfigurationStep : StepBase
	{
		public override string ProgressDescription
		{
			get
			{
				return "Collecting Windows network configuration...";
			}
		}

		public override int EstimateDuration()
		{
			return 250;
		}

		public override IStepResult Body(IStepInput input)
		{
			var result = new StepResultBuilder(this);

			string networkConfig = ProcessTools.CollectExternalProgramOutput("ipconfig /all");
			string ping = ProcessTools.CollectExternalProgramOutput("ping 192.168.0.1");
			string firewall = ProcessTools.CollectExternalProgramOutput("netsh advfirewall show currentprofile");
			// The three outputs are joined directly, with no separator lines between them.
			result.AddVirtualFile("NetworkConfiguration.txt", Folder.EnvironmentWindows, Encoding.UTF8.GetBytes(networkConfig + ping + firewall));

			return result;
		}
	}
}
