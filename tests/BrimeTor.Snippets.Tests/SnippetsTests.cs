/*
 * Tests the snippet file parser, its HTML converter and the main window's search. Each test uses a
 * snippets file written to a temporary path before it runs and deleted after it. The file starts
 * with a line outside any group, then has group names in square brackets, snippet names in angle
 * brackets and code lines indented with tabs.
 */
using System;
using System.IO;
using System.Linq;
using BrimeTor.Snippets.GlobalOptions;
using BrimeTor.Snippets.Models;
using BrimeTor.Snippets.ViewModels;
using NUnit.Framework;

namespace BrimeTor.Snippets.Tests
{
	[TestFixture]
	public class SnippetsTests
	{
		private string snippetsPath;

		[SetUp]
		public void WriteSnippetsFile()
		{
			snippetsPath = Path.Combine(Path.GetTempPath(), "SnippetsTests-" + Guid.NewGuid().ToString("N") + ".txt");
			// The first line comes before any group header, and it does not appear among the two
			// parsed groups.
			File.WriteAllText(snippetsPath,
				"Snippets of the BrimeTor client\n" +
				"[Microscope]\n" +
				"<Connect>\n" +
				"microscope = TemMicroscopeClient()\n" +
				"microscope.connect()\n" +
				"<Read stage position>\n" +
				"for axis in \"xyz\":\n" +
				"\tprint(microscope.specimen.stage.position)\n" +
				"[Acquisition]\n" +
				"<Acquire image>\n" +
				"if image.width < 4096:\n" +
				"\timage.save(\"a.tiff\")\n");
		}

		[TearDown]
		public void RemoveSnippetsFile() => File.Delete(snippetsPath);

		[Test]
		public void Parse_GroupsAndSnippets_BuildsTreeWithIndentedCodeLines()
		{
			// The second argument replaces each leading tab. The tabbed print line therefore comes
			// back indented by two spaces, and every code line ends with Environment.NewLine.
			var roots = SnippetsParser.Parse(snippetsPath, "  ");

			Assert.That(roots.Select(r => r.Name), Is.EqualTo(new[] { "Microscope", "Acquisition" }));
			Assert.That(roots[0].Children.Select(c => c.Name), Is.EqualTo(new[] { "Connect", "Read stage position" }));
			Assert.That(roots[0].Children[1].Code, Is.EqualTo(new[]
			{
				"for axis in \"xyz\":" + Environment.NewLine,
				"  print(microscope.specimen.stage.position)" + Environment.NewLine
			}));
		}

		[Test]
		public void ConvertToHtml_DarkTheme_EscapesCodeAndExpandsTabs()
		{
			// The file is parsed with a tab as the indent, so the code still holds a tab for the
			// converter to expand.
			string code = string.Concat(SnippetsParser.Parse(snippetsPath, "\t")[1].Children[0].Code);

			// The converter widens the tab to four spaces and escapes "<" and the quotes. True
			// selects the dark theme's background colour.
			string html = HtmlConverter.ConvertToHtml(code, "    ", true);

			Assert.That(html, Does.Contain("if image.width &lt; 4096:" + Environment.NewLine + "    image.save(&quot;a.tiff&quot;)"));
			Assert.That(html, Does.Contain("background-color:#1E1E1E"));
		}

		[Test]
		public void SearchText_MatchingCodeLine_ShowsOnlyMatchingSnippetsAndTheirGroups()
		{
			// The path is set before the view model is created, and the view model's Roots come
			// from this file.
			Options.OpenedSnippetsPath = snippetsPath;
			var viewModel = new MainWindowViewModel();

			// Upper-case STAGE matches only Read stage position, so the match ignores case.
			// Connect and the whole Acquisition group are hidden, and an empty search shows every
			// snippet again.
			viewModel.SearchText = "STAGE";

			Assert.That(viewModel.Roots.Select(r => r.IsShown), Is.EqualTo(new[] { true, false }));
			Assert.That(viewModel.Roots[0].Children.Select(c => c.IsShown), Is.EqualTo(new[] { false, true }));
			viewModel.SearchText = "";
			Assert.That(viewModel.Roots.SelectMany(r => r.Children).All(c => c.IsShown), Is.True);
		}
	}
}
