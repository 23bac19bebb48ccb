/*
 * Adds no members: MarshalWrapper's releasing, offered under IComReleaser.
 */
namespace BrimeTor.ComUtilities
{
    public class ComReleaser : MarshalWrapper, IComReleaser
    {
    }
}
