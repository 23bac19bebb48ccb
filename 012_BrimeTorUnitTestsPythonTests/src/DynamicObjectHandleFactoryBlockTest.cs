/*
 * Wraps DynamicObjectHandleFactoryTests from brimetor_core's serialization_tests module as one
 * harness test. The serializer, deserializer and both structure wrappers draw on the same module.
 */
using BrimeTor.IntegrationTests.Base.Tests;
using BrimeTor.IntegrationTests.PythonBase;

namespace BrimeTor.UnitTests.Python.Tests
{
    using Attributes = BrimeTor.IntegrationTests.Base.Tests.AttributesAttribute;

    public class DynamicObjectHandleFactoryBlockTest : PythonSuiteBlockTest
    {
        public PythonSuiteTestReference target = new PythonSuiteTestReference("brimetor_core", "serialization_tests", "DynamicObjectHandleFactoryTests", null);
        public override PythonSuiteTestReference Target { get { return target; } }
    }
}
