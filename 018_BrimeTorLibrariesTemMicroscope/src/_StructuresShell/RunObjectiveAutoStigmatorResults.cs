/*
 * Holds the result of an objective auto-stigmator run: astigmatism magnitude and orientation, the
 * fit error and a reliability flag. The constructors register the four slots in StructureBase with
 * types, values and a false flag. The class gives read-only getters and Has methods that forward
 * to HasItem, with no setters, so the values come only from construction.
 */
using BrimeTor.Common.CSharp;
using BrimeTor.Serialization.CSharp;

namespace BrimeTor.Libraries.TemMicroscope._StructuresShell
{
    public class RunObjectiveAutoStigmatorResults : StructureBase
    {
        public RunObjectiveAutoStigmatorResults()
            : base("RunObjectiveAutoStigmatorResults")
        {
            // The default instance holds 0.0 in each double and false in IsReliable, so every
            // getter unboxes a value instead of hitting null.
            InitItem((int)RunObjectiveAutoStigmatorResultsMembers.Astigmatism, DataType.Double, (object)0.0, false);
            InitItem((int)RunObjectiveAutoStigmatorResultsMembers.AstigmatismOrientation, DataType.Double, (object)0.0, false);
            InitItem((int)RunObjectiveAutoStigmatorResultsMembers.AstigmatismFitError, DataType.Double, (object)0.0, false);
            InitItem((int)RunObjectiveAutoStigmatorResultsMembers.IsReliable, DataType.Bool, (object)false, false);
        }

        public RunObjectiveAutoStigmatorResults(
            double astigmatism,
            double astigmatismOrientation,
            double astigmatismFitError,
            bool isReliable
        ) : base("RunObjectiveAutoStigmatorResults")
        {
            // Arguments are stored without checks; a negative fit error or any orientation value
            // is kept as given.
            InitItem((int)RunObjectiveAutoStigmatorResultsMembers.Astigmatism, DataType.Double, (object)astigmatism, false);
            InitItem((int)RunObjectiveAutoStigmatorResultsMembers.AstigmatismOrientation, DataType.Double, (object)astigmatismOrientation, false);
            InitItem((int)RunObjectiveAutoStigmatorResultsMembers.AstigmatismFitError, DataType.Double, (object)astigmatismFitError, false);
            InitItem((int)RunObjectiveAutoStigmatorResultsMembers.IsReliable, DataType.Bool, (object)isReliable, false);
        }

        public bool HasAstigmatism()
        {
            // Each Has method passes the same enum index its property reads, so presence and value
            // refer to the same slot.
            return HasItem((int)RunObjectiveAutoStigmatorResultsMembers.Astigmatism);
        }

        /// <summary>
        /// Gets the astigmatism.
        /// </summary>
        /// <value>
        /// The astigmatism.
        /// </value>
        public double Astigmatism
        {
            get
            {
                // Unboxing to double needs a boxed double in the slot, matching the
                // DataType.Double declared in InitItem.
                return (double) GetItem((int)RunObjectiveAutoStigmatorResultsMembers.Astigmatism);
            }
        }

        public bool HasAstigmatismOrientation()
        {
            return HasItem((int)RunObjectiveAutoStigmatorResultsMembers.AstigmatismOrientation);
        }

        /// <summary>
        /// Gets the astigmatism orientation.
        /// </summary>
        /// <value>
        /// The astigmatism orientation.
        /// </value>
        public double AstigmatismOrientation
        {
            get
            {
                return (double) GetItem((int)RunObjectiveAutoStigmatorResultsMembers.AstigmatismOrientation);
            }
        }

        public bool HasAstigmatismFitError()
        {
            return HasItem((int)RunObjectiveAutoStigmatorResultsMembers.AstigmatismFitError);
        }

        public double AstigmatismFitError
        {
            get
            {
                // AstigmatismFitError is only reported; nothing in this class derives IsReliable
                // from it.
                return (double) GetItem((int)RunObjectiveAutoStigmatorResultsMembers.AstigmatismFitError);
            }
        }

        public bool HasIsReliable()
        {
            return HasItem((int)RunObjectiveAutoStigmatorResultsMembers.IsReliable);
        }

        /// <summary>
        /// If false the result values may only be used to get an impression of the current alignment.
        /// </summary>
        /// <value>
        ///   <c>true</c> if this instance is reliable; otherwise, <c>false</c>.
        /// </value>
        public bool IsReliable
        {
            get
            {
                // IsReliable is read from its own slot, and a default-constructed instance returns
                // false.
                return (bool) GetItem((int)RunObjectiveAutoStigmatorResultsMembers.IsReliable);
            }
        }
    }
}
