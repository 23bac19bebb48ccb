using System;

namespace BrimeTor.IntegrationTests.Base.Tests
{
    /// <summary>
    /// Marker attribute for test classes; it carries no data of its own.
    /// </summary>
    public class AttributesAttribute : Attribute
    {
    }
}
