/*
 * Checks that scanning a temporary folder keeps only tilt.py, the Python file that has a main
 * guard, and reads its Name and Description header comments. The continued description line is
 * joined to the first with the platform newline.
 */
using System;
using System.IO;
using System.Linq;
using BrimeTor.Runner.Parsers;
using NUnit.Framework;

namespace BrimeTor.Runner.Tests
{
	[TestFixture]
	public class ScriptHandlerTests
	{
		[Test]
		public void ScanDirectory_FilteredFolder_ReadsHeaderAnnotationsAndSkipsOtherFiles()
		{
			string folder = Path.Combine(Path.GetTempPath(), "ScriptHandlerTests-" + Guid.NewGuid().ToString("N"));
			Directory.CreateDirectory(folder);
			File.WriteAllText(Path.Combine(folder, "tilt.py"), "# Name: Tilt series\n# Description: Acquires a tilt series\n#   at each stage angle.\n\nif __name__ == \"__main__\":\n    pass\n");
			// helper.py has a Name header but no main guard, and the scan leaves it out.
			File.WriteAllText(Path.Combine(folder, "helper.py"), "# Name: Helper\ndef helper():\n    pass\n");
			// notes.txt has both a Name header and a main guard, so the scan leaves it out because
			// of its extension alone.
			File.WriteAllText(Path.Combine(folder, "notes.txt"), "# Name: Notes\nif __name__ == \"__main__\":\n");

			var scripts = ScriptHandler.ScanDirectory(folder, folder, false, true, true, true, false);

			Assert.That(scripts.Select(s => s.FileNameFull), Is.EqualTo(new[] { "tilt.py" }));
			Assert.That(scripts[0].Name, Is.EqualTo("Tilt series"));
			// The indented continuation line loses its leading "#" and spaces and is joined to the
			// first line with Environment.NewLine.
			Assert.That(scripts[0].Description, Is.EqualTo("Acquires a tilt series" + Environment.NewLine + "at each stage angle."));
			Directory.Delete(folder, true);
		}
	}
}
