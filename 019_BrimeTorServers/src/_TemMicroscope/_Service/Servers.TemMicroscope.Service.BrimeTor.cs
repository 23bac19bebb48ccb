using BrimeTor.Servers.TemMicroscope;

namespace BrimeTor.Servers._TemMicroscope._Service
{
    /// <summary>
    /// Holds no members of its own; it only fills the IBrimeTorImplementation slot.
    /// </summary>
    internal class BrimeTorImplementation : ImplementationBase, IBrimeTorImplementation
    {
        public BrimeTorImplementation()
        {
        }
    }
}
