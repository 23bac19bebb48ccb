/*
 * Replaces or clears the image held by the IAdornedImageOverrider dependency. Both operations are
 * refused with an ApplicationServerException unless the IOfflineProvider reports offline mode.
 */
using BrimeTor.Orc.Interfaces.CSharp.Exceptions;
using BrimeTor.Servers.Implementation.Imaging.Offline;
using BrimeTor.Servers.Implementation.Offline;
using BrimeTor.Servers.TemMicroscope;

namespace BrimeTor.Servers._TemMicroscope._Service
{
    internal class OfflineImplementation : ImplementationBase, IOfflineImplementation
    {
        public void SetImage(global::BrimeTor.Libraries.TemMicroscope.Structures.AdornedImage image)
        {
            CheckOfflineMode();
            ServerContext.GetDependency<IAdornedImageOverrider>().SetImage(image);
        }

        public void ResetImage()
        {
            CheckOfflineMode();
            // The override is cleared by passing null as the image.
            ServerContext.GetDependency<IAdornedImageOverrider>().SetImage(null);
        }

        /// <summary>
        /// Runs before any change, so outside offline mode the overrider is never touched.
        /// </summary>
        private void CheckOfflineMode()
        {
            if (!ServerContext.GetDependency<IOfflineProvider>().InOfflineMode) {
                throw new ApplicationServerException("BrimeTor is not in offline mode.");
            }
        }
    }
}
