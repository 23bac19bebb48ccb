/*
 * Exception that carries a caller-supplied message and adds no other data.
 */
using System;

namespace BrimeTor.IntegrationTests.Base.Exceptions
{
    public class TestAssemblyProcessingException : Exception
    {
        public TestAssemblyProcessingException(string message) : base(message)
        {
        }
    }
}
