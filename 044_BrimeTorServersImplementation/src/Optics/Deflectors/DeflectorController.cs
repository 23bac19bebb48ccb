/*
 * Reads and writes the beam, gun, image and X deflectors by their string type name, returning
 * values as Point. Every get and set first rejects the X deflectors when the hardware reports them
 * as missing. After a set, the value is read back through GetValue and compared with the requested
 * point. GetAvailableDeflectors lists the same type names that the two switch statements accept,
 * minus the X types when they are unavailable.
 */
using BrimeTor.Libraries.TemMicroscope.Enumerations;
using BrimeTor.Libraries.TemMicroscope.Structures;
using BrimeTor.Servers.Implementation.Converters;
using BrimeTor.Servers.Implementation.Validation;
using BrimeTor.Upc.Interface;
using System;
using System.Collections.Generic;

namespace BrimeTor.Servers.Implementation.Optics.Deflectors
{
    public class DeflectorController : IDeflectorController
    {
        private readonly IDeflectors upcDeflectors;

        /// <summary>
        /// Built once per process. The same list instance is handed out by GetAvailableDeflectors
        /// when X deflectors exist.
        /// </summary>
        private static readonly List<string> AllDeflectors = DeflectorType.GetAllItems();

        public DeflectorController(IDeflectors upcDeflectors)
        {
            this.upcDeflectors = upcDeflectors;
        }

        private static string CreateNotSupportedErrorMessage(string type) => $"Deflector type {type} is not supported.";

        /// <summary>
        /// The availability check runs before the switch. On a system without X deflectors, XShift
        /// and XTilt therefore fail with the "on this system" message, while an unknown type string
        /// reaches the default branch.
        /// </summary>
        public Point GetValue(string type)
        {
            CheckSystemSupportsType(type);
            switch (type)
            {
                case DeflectorType.BeamTilt:
                    // Beam tilt and gun tilt/shift are read through their logical properties,
                    // while the other deflectors use the plain properties. SetValue writes the
                    // same properties, so reads and writes stay paired.
                    return upcDeflectors.BeamTiltLogical.ToPoint();
                case DeflectorType.BeamShift:
                    return upcDeflectors.BeamShift.ToPoint();
                case DeflectorType.GunTilt:
                    return upcDeflectors.GunTiltLogical.ToPoint();
                case DeflectorType.GunShift:
                    return upcDeflectors.GunShiftLogical.ToPoint();
                case DeflectorType.ImageTilt:
                    return upcDeflectors.ImageTilt.ToPoint();
                case DeflectorType.ImageShift:
                    return upcDeflectors.ImageShift.ToPoint();
                case DeflectorType.XTilt:
                    return upcDeflectors.XTilt.ToPoint();
                case DeflectorType.XShift:
                    return upcDeflectors.XShift.ToPoint();
                default:
                    throw new NotSupportedException(CreateNotSupportedErrorMessage(type));
            }
        }

        public void SetValue(string type, Point value)
        {
            CheckSystemSupportsType(type);
            switch (type)
            {
                case DeflectorType.BeamTilt:
                    // ToTemCommonPoint also receives a getter for the current deflector value, so
                    // the conversion can read the present state.
                    upcDeflectors.BeamTiltLogical = value.ToTemCommonPoint(() => upcDeflectors.BeamTiltLogical);
                    break;
                case DeflectorType.BeamShift:
                    upcDeflectors.BeamShift = value.ToTemCommonPoint(() => upcDeflectors.BeamShift);
                    break;
                case DeflectorType.GunTilt:
                    upcDeflectors.GunTiltLogical = value.ToTemCommonPoint(() => upcDeflectors.GunTiltLogical);
                    break;
                case DeflectorType.GunShift:
                    upcDeflectors.GunShiftLogical = value.ToTemCommonPoint(() => upcDeflectors.GunShiftLogical);
                    break;
                case DeflectorType.ImageTilt:
                    upcDeflectors.ImageTilt = value.ToTemCommonPoint(() => upcDeflectors.ImageTilt);
                    break;
                case DeflectorType.ImageShift:
                    upcDeflectors.ImageShift = value.ToTemCommonPoint(() => upcDeflectors.ImageShift);
                    break;
                case DeflectorType.XTilt:
                    upcDeflectors.XTilt = value.ToTemCommonPoint(() => upcDeflectors.XTilt);
                    break;
                case DeflectorType.XShift:
                    upcDeflectors.XShift = value.ToTemCommonPoint(() => upcDeflectors.XShift);
                    break;
                default:
                    throw new NotSupportedException(CreateNotSupportedErrorMessage(type));
            }
            // The requested point, the value read back through GetValue, the type name and a
            // tolerance of 1e-07 go to ValueChangeChecker. This confirms the write against the
            // hardware's actual value.
            ValueChangeChecker.CheckValueHasChanged(value, GetValue(type), type, 1e-07);
        }

        public List<string> GetAvailableDeflectors()
        {
            if (upcDeflectors.XDeflectorAvailable)
            {
                return AllDeflectors;
            }

            // A copy is made so that removing the X types does not alter the shared static list.
            var bounded = new List<string>(AllDeflectors);
            bounded.Remove(DeflectorType.XShift);
            bounded.Remove(DeflectorType.XTilt);
            return bounded;
        }

        private void CheckSystemSupportsType(string type)
        {
            if (!upcDeflectors.XDeflectorAvailable)
            {
                if (type == DeflectorType.XShift || type == DeflectorType.XTilt)
                {
                    throw new NotSupportedException($"Deflector type {type} is not supported on this system.");
                }
            }
        }
    }
}
