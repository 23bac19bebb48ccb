/*
 * Runs FrameTests from framed_transport_tests in brimetor_core as one harness test. The base class
 * turns this target into the import line of the Python script.
 */
using BrimeTor.IntegrationTests.Base.Tests;
using BrimeTor.IntegrationTests.PythonBase;

namespace BrimeTor.UnitTests.Python.Tests
{
    using Attributes = BrimeTor.IntegrationTests.Base.Tests.AttributesAttribute;

    public class FrameBlockTest : PythonSuiteBlockTest
    {
        public PythonSuiteTestReference target = new PythonSuiteTestReference("brimetor_core", "framed_transport_tests", "FrameTests", null);
        public override PythonSuiteTestReference Target { get { return target; } }
    }
}
