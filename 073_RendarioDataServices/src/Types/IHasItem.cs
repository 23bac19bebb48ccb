/*
 * Internal contract for a type that exposes a settable Item through Item.
 */
namespace Rendario.DataServices.Types
{
    internal interface IHasItem
    {
        Item Item { get; set; }
    }
}
