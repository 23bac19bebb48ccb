/*
 * Holds the outcome of an automatic coma correction run: astigmatism, threefold astigmatism and
 * coma, each with an orientation, plus defocus, a tableau fit error and a reliability flag. The
 * constructors set all nine values, registering each slot in StructureBase with its type, a value
 * and a false flag. The class exposes getters but no setters. The parameterless constructor fills
 * zeros and false, so every getter can unbox a value even on a fresh instance.
 */
using BrimeTor.Common.CSharp;
using BrimeTor.Serialization.CSharp;

namespace BrimeTor.Libraries.TemMicroscope._StructuresShell
{
    public class RunAutoComaCorrectionResults : StructureBase
    {
        public RunAutoComaCorrectionResults()
            : base("RunAutoComaCorrectionResults")
        {
            // Every double starts at 0.0 rather than null because the getters unbox to plain
            // double, and unboxing null would throw a NullReferenceException.
            InitItem((int)RunAutoComaCorrectionResultsMembers.Astigmatism, DataType.Double, (object)0.0, false);
            InitItem((int)RunAutoComaCorrectionResultsMembers.AstigmatismOrientation, DataType.Double, (object)0.0, false);
            InitItem((int)RunAutoComaCorrectionResultsMembers.ThreefoldAstigmatism, DataType.Double, (object)0.0, false);
            InitItem((int)RunAutoComaCorrectionResultsMembers.ThreefoldAstigmatismOrientation, DataType.Double, (object)0.0, false);
            InitItem((int)RunAutoComaCorrectionResultsMembers.Coma, DataType.Double, (object)0.0, false);
            InitItem((int)RunAutoComaCorrectionResultsMembers.ComaOrientation, DataType.Double, (object)0.0, false);
            InitItem((int)RunAutoComaCorrectionResultsMembers.Defocus, DataType.Double, (object)0.0, false);
            InitItem((int)RunAutoComaCorrectionResultsMembers.TableauFitError, DataType.Double, (object)0.0, false);
            // IsReliable starts false, so a default instance reads as not reliable until real
            // results are supplied.
            InitItem((int)RunAutoComaCorrectionResultsMembers.IsReliable, DataType.Bool, (object)false, false);
        }

        public RunAutoComaCorrectionResults(
            double astigmatism,
            double astigmatismOrientation,
            double threefoldAstigmatism,
            double threefoldAstigmatismOrientation,
            double coma,
            double comaOrientation,
            double defocus,
            double tableauFitError,
            bool isReliable
        ) : base("RunAutoComaCorrectionResults")
        {
            // The InitItem calls follow the parameter order, but each slot is addressed by its
            // RunAutoComaCorrectionResultsMembers value, so the index, not the position, links a
            // parameter to its getter.
            InitItem((int)RunAutoComaCorrectionResultsMembers.Astigmatism, DataType.Double, (object)astigmatism, false);
            InitItem((int)RunAutoComaCorrectionResultsMembers.AstigmatismOrientation, DataType.Double, (object)astigmatismOrientation, false);
            InitItem((int)RunAutoComaCorrectionResultsMembers.ThreefoldAstigmatism, DataType.Double, (object)threefoldAstigmatism, false);
            InitItem((int)RunAutoComaCorrectionResultsMembers.ThreefoldAstigmatismOrientation, DataType.Double, (object)threefoldAstigmatismOrientation, false);
            InitItem((int)RunAutoComaCorrectionResultsMembers.Coma, DataType.Double, (object)coma, false);
            InitItem((int)RunAutoComaCorrectionResultsMembers.ComaOrientation, DataType.Double, (object)comaOrientation, false);
            InitItem((int)RunAutoComaCorrectionResultsMembers.Defocus, DataType.Double, (object)defocus, false);
            InitItem((int)RunAutoComaCorrectionResultsMembers.TableauFitError, DataType.Double, (object)tableauFitError, false);
            // Arguments are boxed as they are, so a NaN or negative value passed in is stored
            // unchanged; nothing here checks ranges.
            InitItem((int)RunAutoComaCorrectionResultsMembers.IsReliable, DataType.Bool, (object)isReliable, false);
        }

        public bool HasAstigmatism()
        {
            return HasItem((int)RunAutoComaCorrectionResultsMembers.Astigmatism);
        }

        public double Astigmatism
        {
            get
            {
                // The getter is the only accessor, so no member declared here can change the value
                // after construction.
                return (double) GetItem((int)RunAutoComaCorrectionResultsMembers.Astigmatism);
            }
        }

        public bool HasAstigmatismOrientation()
        {
            return HasItem((int)RunAutoComaCorrectionResultsMembers.AstigmatismOrientation);
        }

        public double AstigmatismOrientation
        {
            get
            {
                // Orientation values are read from their own slots. Nothing here ties an
                // orientation to its magnitude, so a zero Astigmatism can still carry any
                // AstigmatismOrientation.
                return (double) GetItem((int)RunAutoComaCorrectionResultsMembers.AstigmatismOrientation);
            }
        }

        public bool HasThreefoldAstigmatism()
        {
            return HasItem((int)RunAutoComaCorrectionResultsMembers.ThreefoldAstigmatism);
        }

        public double ThreefoldAstigmatism
        {
            get
            {
                return (double) GetItem((int)RunAutoComaCorrectionResultsMembers.ThreefoldAstigmatism);
            }
        }

        public bool HasThreefoldAstigmatismOrientation()
        {
            return HasItem((int)RunAutoComaCorrectionResultsMembers.ThreefoldAstigmatismOrientation);
        }

        public double ThreefoldAstigmatismOrientation
        {
            get
            {
                return (double) GetItem((int)RunAutoComaCorrectionResultsMembers.ThreefoldAstigmatismOrientation);
            }
        }

        public bool HasComa()
        {
            return HasItem((int)RunAutoComaCorrectionResultsMembers.Coma);
        }

        public double Coma
        {
            get
            {
                // Coma is read like the other doubles; a boxed value of another type in this slot
                // would make the cast throw InvalidCastException.
                return (double) GetItem((int)RunAutoComaCorrectionResultsMembers.Coma);
            }
        }

        public bool HasComaOrientation()
        {
            return HasItem((int)RunAutoComaCorrectionResultsMembers.ComaOrientation);
        }

        public double ComaOrientation
        {
            get
            {
                return (double) GetItem((int)RunAutoComaCorrectionResultsMembers.ComaOrientation);
            }
        }

        public bool HasDefocus()
        {
            // HasDefocus forwards to HasItem with the Defocus index, like each Has method here.
            return HasItem((int)RunAutoComaCorrectionResultsMembers.Defocus);
        }

        public double Defocus
        {
            get
            {
                return (double) GetItem((int)RunAutoComaCorrectionResultsMembers.Defocus);
            }
        }

        public bool HasTableauFitError()
        {
            return HasItem((int)RunAutoComaCorrectionResultsMembers.TableauFitError);
        }

        public double TableauFitError
        {
            get
            {
                // TableauFitError is returned as stored. Nothing in this class compares it against
                // a limit or feeds it into IsReliable.
                return (double) GetItem((int)RunAutoComaCorrectionResultsMembers.TableauFitError);
            }
        }

        public bool HasIsReliable()
        {
            return HasItem((int)RunAutoComaCorrectionResultsMembers.IsReliable);
        }

        public bool IsReliable
        {
            get
            {
                // IsReliable is an independent stored flag rather than a value computed from the
                // fit error or other fields.
                return (bool) GetItem((int)RunAutoComaCorrectionResultsMembers.IsReliable);
            }
        }
    }
}
