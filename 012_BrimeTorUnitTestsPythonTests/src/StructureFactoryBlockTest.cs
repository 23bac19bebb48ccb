/*
 * Runs StructureFactoryTests from brimetor_core's serialization_tests module. The fourth reference
 * argument is null, as in every other wrapper shown.
 */
using BrimeTor.IntegrationTests.Base.Tests;
using BrimeTor.IntegrationTests.PythonBase;

namespace BrimeTor.UnitTests.Python.Tests
{
    using Attributes = BrimeTor.IntegrationTests.Base.Tests.AttributesAttribute;

    public class StructureFactoryBlockTest : PythonSuiteBlockTest
    {
        public PythonSuiteTestReference target = new PythonSuiteTestReference("brimetor_core", "serialization_tests", "StructureFactoryTests", null);
        public override PythonSuiteTestReference Target { get { return target; } }
    }
}
