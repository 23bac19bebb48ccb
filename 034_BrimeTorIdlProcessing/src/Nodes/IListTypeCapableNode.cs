/*
 * Extends a typed node with a list check and its item type.
 */
using BrimeTor.IdlProcessing.Preprocessing;

namespace BrimeTor.IdlProcessing.Nodes
{
    public interface IListTypeCapableNode : ITypeCapableNode
    {
        string ListItemType { get; }
        bool IsList();
    }
}
