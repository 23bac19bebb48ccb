/*
 * Writes a minimal BrimeTor.Common.xml that has no EdmYamlConfigurationPath element and checks
 * that InfraConfiguration.ProductDirectory is taken from that file.
 */
using System.IO;
using System.Xml.Linq;
using BrimeTor.Common.CSharp.Utilities;
using NUnit.Framework;

namespace BrimeTor.Common.CSharp.Tests
{
	[TestFixture]
	public class InfraConfigurationTests
	{
		[Test]
		public void ProductDirectory_FileWithoutEdmYamlConfigurationPath_IsReadFromFile()
		{
			string productDirectory = Path.Combine(Path.GetTempPath(), "InfraConfigurationTests");
			var product = new XElement("Product",
				new XElement("Name", "BrimeTor"), new XElement("ProductDirectory", productDirectory), new XElement("DataDirectory", productDirectory),
				new XElement("EdmRootDirectory", productDirectory), new XElement("PythonDirectory", productDirectory),
				new XElement("PythonTestsPackageName", "tests"), new XElement("FileWithProductVersion", "none"),
				new XElement("PythonVersion", "3.8.12+3"), new XElement("PythonClientPackageName", "brimetor_client"));
			// The file goes into the directory of the assembly that defines InfraConfiguration,
			// and finally deletes it so later tests do not read it.
			string configFile = Path.Combine(Path.GetDirectoryName(typeof(InfraConfiguration).Assembly.Location), "BrimeTor.Common.xml");
			new XDocument(new XElement("Configuration", product)).Save(configFile);
			try
			{
				Assert.That(InfraConfiguration.ProductDirectory, Is.EqualTo(productDirectory));
			}
			finally
			{
				File.Delete(configFile);
			}
		}
	}
}
