using System;

namespace BrimeTor.Upc.Interface
{
    /// <summary>
    /// Represents the microscope interface, the main interface for the assembly.
    /// </summary>
    public interface IUpcMicroscope : IDisposable
    {
        /// <summary>
        /// Returns the part of the microscope registered under the interface T (IFocus, IDeflectors, ...).
        /// </summary>
        T GetInterface<T>() where T : class;
    }
}
