/*
 * Exercises IDL processing on a small sample description written to a temp file. IdlProcessor
 * parses the file with validation skipped, and Expand is applied before groups, methods and
 * parameters are read from the result. The C#, Python and C++ converters then turn the hyphenated
 * IDL names into each language's form. Further tests cover a namespaced C++ converter keeping
 * numpy.ndarray, the Python file name helper, IdentifierConvertor's mapping back to IDL names, the
 * error for an application without a project name, and LicensedNodeFilter applying a license file.
 */
using System.IO;
using System.Linq;
using System.Xml;
using BrimeTor.CodeGenerator.Filters;
using BrimeTor.IdlProcessing;
using BrimeTor.IdlProcessing.LanguageConverters;
using BrimeTor.IdlProcessing.Preprocessing;
using NUnit.Framework;

namespace BrimeTor.IdlProcessing.Tests
{
	[TestFixture]
	public class ReadmeExampleTests
	{
		/// <summary>
		/// The sample has one group holding a read-only bool property and a method that takes a
		/// list of doubles and returns int32; the tests rely on these counts through Single.
		/// </summary>
		private const string Idl =
@"<api>
  <application name=""stage-demo"" project-name=""StageDemo"" root-module-dir=""stage"">
    <group name=""stage"">
      <property name=""is-moving"" type=""bool"" read-only=""true"" />
      <method name=""move-to"">
        <parameter name=""target-positions"" type=""list"" list-item-type=""double"" />
        <result type=""int32"" />
      </method>
    </group>
  </application>
</api>";

		[Test]
		public void ParseExpandAndConvert_ReadmeExample()
		{
			// Several tests write the same content to this path, so the file is simply
			// overwritten.
			string path = Path.Combine(Path.GetTempPath(), "stage-demo.xml");
			File.WriteAllText(path, Idl);

			var processor = new IdlProcessor();
			var application = processor.Expand(processor.Parse(new[] { path }, skipValidation: true).Single());
			var stage = application.GetGroups().Single();
			var moveTo = stage.GetMethods().Single();
			var parameter = moveTo.GetMethodParameters().Single();

			var csharp = new CSharpConverter();
			// move-to becomes MoveTo in C#, a list with item type double becomes List<double>,
			// move-to becomes move_to in Python, and is-moving becomes IsMoving in C++.
			Assert.That(csharp.GetMethodName(moveTo.Name), Is.EqualTo("MoveTo"));
			Assert.That(csharp.GetTypeName(parameter.Type, parameter.ListItemType), Is.EqualTo("List<double>"));
			Assert.That(new PythonConverter().GetMethodName(moveTo.Name), Is.EqualTo("move_to"));
			Assert.That(new CppConverter().GetPropertyName(stage.GetProperties().Single().Name), Is.EqualTo("IsMoving"));
		}

		[Test]
		public void CppConverterWithNamespace_NumpyNdarray_KeepsItsName()
		{
			string path = Path.Combine(Path.GetTempPath(), "stage-demo.xml");
			File.WriteAllText(path, Idl);
			var application = new IdlProcessor().Parse(new[] { path }, skipValidation: true).Single();

			// A dotted type name must come back unchanged, not prefixed with the namespace.
			Assert.That(new CppConverterWithNamespace(application, "BrimeTor").GetTypeName("numpy.ndarray"), Is.EqualTo("numpy.ndarray"));
		}

		[Test]
		public void PythonConverter_GetFileName_NameWithTheExtension_AddsItOnce()
		{
			// A name that already ends in .py gets its hyphen turned into an underscore but no
			// second extension: stage-demo.py becomes stage_demo.py.
			Assert.That(new PythonConverter().GetFileName("stage-demo.py", ".py"), Is.EqualTo("stage_demo.py"));
		}

		[Test]
		public void IdentifierConvertor_CapitalAfterUnderscore_BecomesLowerCase()
		{
			// Here the mapping runs the other way: Move_To becomes move-to.
			Assert.That(new IdentifierConvertor().ConvertName("Move_To"), Is.EqualTo("move-to"));
		}

		[Test]
		public void Parse_ApplicationWithoutProjectName_Throws()
		{
			string path = Path.Combine(Path.GetTempPath(), "no-project-name.xml");
			File.WriteAllText(path, @"<api><application name=""demo"" root-module-dir=""demo"" /></api>");

			// Both the exception type and its exact message are asserted.
			Assert.That(() => new IdlProcessor().Parse(new[] { path }, skipValidation: true),
				Throws.TypeOf<XmlException>().With.Message.EqualTo("The application item must have a project name specified."));
		}

		[Test]
		public void LicensedNodeFilter_KeepsOnlyAllowedMembers()
		{
			string path = Path.Combine(Path.GetTempPath(), "stage-demo.xml");
			string licensePath = Path.Combine(Path.GetTempPath(), "stage-demo.license");
			File.WriteAllText(path, Idl);
			// The license holds a # comment line, a + rule allowing everything under Stage and a -
			// rule excluding Stage.IsMoving. The rules use PascalCase while the node names are
			// hyphenated, so the filter has to match across the two forms.
			File.WriteAllText(licensePath, "# stage methods only\n+Stage.*\n-Stage.IsMoving\n");

			var processor = new IdlProcessor();
			var application = processor.Expand(processor.Parse(new[] { path }, skipValidation: true).Single());
			var filter = new LicensedNodeFilter(application, licensePath);
			var stage = filter.FilterNodes(application.GetGroups()).Single();

			// Of the group's children only move-to remains, because the property was excluded.
			Assert.That(filter.FilterNodes(stage.GetChildren()).Select(node => node.Name), Is.EqualTo(new[] { "move-to" }));
		}
	}
}
