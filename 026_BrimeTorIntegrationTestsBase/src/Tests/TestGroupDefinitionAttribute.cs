/*
 * Marker attribute with no data. Without an AttributeUsage, the default attribute targets apply.
 */
using System;

namespace BrimeTor.IntegrationTests.Base.Tests
{
    public class TestGroupDefinitionAttribute : Attribute
    {
    }
}
