/*
 * Exposes the experiment state for reading and writing, plus an availability flag.
 */
using BrimeTor.Upc.Interface.Enumerations;

namespace BrimeTor.Upc.Interface
{
    public interface IAptExperimentState
    {
        bool Available { get; }
        UpcAptExperimentState Value { get; set; }
    }
}
