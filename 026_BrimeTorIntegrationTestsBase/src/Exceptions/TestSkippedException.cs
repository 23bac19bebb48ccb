/*
 * Thrown for any other line containing the PYTHON_TEST_SKIPPED marker.
 */
using System;

namespace BrimeTor.IntegrationTests.Base.Exceptions
{
    public class TestSkippedException : Exception
    {
    }
}
