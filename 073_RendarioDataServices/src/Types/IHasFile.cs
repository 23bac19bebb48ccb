/*
 * Internal contract for a type that exposes a settable DsFile through File.
 */
namespace Rendario.DataServices.Types
{
    internal interface IHasFile
    {
        DsFile File { get; set; }
    }
}
