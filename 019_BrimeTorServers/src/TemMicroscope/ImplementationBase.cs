/*
 * Gives implementation classes a server context that is assigned from outside.
 */
namespace BrimeTor.Servers.TemMicroscope 
{
    internal abstract class ImplementationBase
    {
        public IApplicationServerContext ServerContext { get; set; }
    }
}
