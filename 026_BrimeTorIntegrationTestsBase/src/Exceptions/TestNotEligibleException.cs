/*
 * Thrown when a PYTHON_TEST_SKIPPED line also contains "not eligible".
 */
using System;

namespace BrimeTor.IntegrationTests.Base.Exceptions
{
    public class TestNotEligibleException : Exception
    {
    }
}
