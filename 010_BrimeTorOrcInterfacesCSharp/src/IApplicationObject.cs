/*
 * Minimal contract for an object identified by a string Id.
 */
using BrimeTor.Common.CSharp;

namespace BrimeTor.Orc.Interfaces.CSharp
{
    public interface IApplicationObject
    {
        string Id { get; }
    }
}
