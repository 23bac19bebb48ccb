/*
 * Declares selecting a projector setting by its string label.
 */
namespace BrimeTor.Servers.Implementation.Optics
{
    public interface IProjectorController
    {
        void SetProjector(string label);
    }
}
