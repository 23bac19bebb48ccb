/*
 * Thrown by the Python runner when a line equals PYTHON_TEST_FAILED.
 */
using System;

namespace BrimeTor.IntegrationTests.Base.Exceptions
{
    public class TestFailedException : Exception
    {
    }
}
