/*
 * Runs StructureBaseTests from serialization_tests in brimetor_core as one harness test, using the
 * base class's generated script with this class as its import target.
 */
using BrimeTor.IntegrationTests.Base.Tests;
using BrimeTor.IntegrationTests.PythonBase;

namespace BrimeTor.UnitTests.Python.Tests
{
    using Attributes = BrimeTor.IntegrationTests.Base.Tests.AttributesAttribute;

    public class StructureBaseBlockTest : PythonSuiteBlockTest
    {
        public PythonSuiteTestReference target = new PythonSuiteTestReference("brimetor_core", "serialization_tests", "StructureBaseTests", null);
        public override PythonSuiteTestReference Target { get { return target; } }
    }
}
