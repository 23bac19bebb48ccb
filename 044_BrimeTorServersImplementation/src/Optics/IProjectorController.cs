namespace BrimeTor.Servers.TemMicroscope.Implementation.Utilities.Optics
{
    public interface IProjectorController
    {
        /// <summary>
        /// The projector is chosen by a text label, not by an enum value.
        /// </summary>
        void SetProjector(string label);
    }
}
