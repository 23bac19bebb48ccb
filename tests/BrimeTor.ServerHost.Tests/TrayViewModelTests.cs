using System.IO;
using System.Linq;
using System.Net;
using System.Net.Sockets;
using BrimeTor.ServerHost.ViewModels;
using BrimeTor.TemCommon.Tools;
using NUnit.Framework;

namespace BrimeTor.ServerHost.Tests
{
	[TestFixture]
	public class TrayViewModelTests
	{
		[Test]
		public void CopiedIpAddressTextListsTheNonLoopbackIpv4AddressesOfThisHost()
		{
			var hostAddresses = Dns.GetHostAddresses(Dns.GetHostName());

			var copiedAddresses = new TrayViewModel().IpAddressText.Split(new[] { ", " }, System.StringSplitOptions.RemoveEmptyEntries).Select(IPAddress.Parse).ToList();

			Assert.That(copiedAddresses, Is.EquivalentTo(hostAddresses.Where(a => a.AddressFamily == AddressFamily.InterNetwork && !IPAddress.IsLoopback(a))));
		}

		[Test]
		public void OpenLogOpensTheServerHostLogInTheApplicationDataDirectory()
		{
			Assert.That(new TrayViewModel().LogFilePath, Is.EqualTo(Path.Combine(EnvironmentHelper.ApplicationDataDirectory, "Log", "BrimeTor.log")));
		}
	}
}
