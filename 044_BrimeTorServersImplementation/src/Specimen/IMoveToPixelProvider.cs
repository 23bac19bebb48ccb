using BrimeTor.Libraries.TemMicroscope.Structures;
using System;


namespace BrimeTor.Servers.Implementation.Specimen
{
    public interface IMoveToPixelProvider
    {
        /// <summary>
        /// Moves the stage to specified position i.e. sets the stage position which correspond to the specified image pixel in the specified detector.
        /// </summary>
        /// <param name="stageMoveAction">Stage move action</param>
        /// <param name="imagePoint">Point to move to, expressed in image pixel coordinates</param>
        /// <param name="detector">Name of the detector whose image pixels are specified as imagePosition parameter</param>
        /// <param name="settings">Move to pixel settings</param>
        void MoveToPixel(Action<StagePosition> stageMoveAction, Point imagePoint, string detector, MoveToPixelSettings settings = null);
    }
}
