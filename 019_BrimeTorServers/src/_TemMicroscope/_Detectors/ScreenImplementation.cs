using Rendario.Applications.Common.Omp.Interface;
using BrimeTor.Servers.TemMicroscope;
using BrimeTor.Servers.Implementation.Converters;

namespace BrimeTor.Servers._TemMicroscope._Detectors
{
    /// <summary>
    /// A class used for the implementation of Brimetor functions for the screen.
    /// </summary>
    class ScreenImplementation : ImplementationBase, IScreenImplementation
    {
        /// <summary>
        /// Inserts the screen. (blocks the beam).
        /// </summary>
        public void Insert()
        {
            // Inserting the screen places it in the beam path, so images and currents downstream
            // are blocked until it is retracted.
            SetScreenPosition(ScreenPosition.Inserted);
        }

        /// <summary>
        /// Retracts the screen. (doesn't block the beam).
        /// </summary>
        public void Retract()
        {
            SetScreenPosition(ScreenPosition.Retracted);
        }

        /// <summary>
        /// An instance of the screen in the Omp module.
        /// </summary>
        private IScreen Screen
        {
            // Resolved on every access from the server context, so a replaced instrument object is
            // picked up without caching a stale screen.
            get
            {
                return ServerContext.MicroscopeOmp.Screen;
            }
        }

        /// <summary>
        /// Gets the position of the screen.
        /// </summary>
        public string Position
        {
            get
            {
                // The instrument enum is turned into a string here because scripts receive the
                // position as text, not as the enum.
                return EnumConverter.ConvertScreenPosition(Screen.ScreenPosition);
            }
        }

        /// <summary>
        /// Sets the screen position.
        /// </summary>
        /// <param name="position">The position.</param>
        private void SetScreenPosition(ScreenPosition position)
        {
            Screen.SetScreenPosition(position);
        }

        /// <summary>
        /// Measures the screen current.
        /// </summary>
        public double MeasureCurrent()
        {
            // The measurement is taken on demand; no value is cached between calls.
            return Screen.MeasureScreenCurrent();
        }
    }
}
