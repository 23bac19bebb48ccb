/*
 * Exposes a node's type name as a plain string.
 */
using System;

namespace BrimeTor.IdlProcessing.Nodes
{
    public interface ITypeCapableNode
    {
        String Type { get; }
    }
}
