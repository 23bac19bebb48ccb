/*
 * Exposes the atom probe tomography experiment state as strings, converting to and from the upc
 * state through EnumConverter.
 */
using System.Collections.Generic;
using BrimeTor.Libraries.TemMicroscope.Enumerations;
using BrimeTor.Servers.Implementation.Converters;
using BrimeTor.Upc.Interface;


namespace BrimeTor.Servers.Implementation.State
{
    public class AptStateController : IAptStateController
    {
        private readonly IAptExperimentState upcAptState;


        public AptStateController(IAptExperimentState upcAptState)
        {
            this.upcAptState = upcAptState;
        }


        public string Value
        {
            get { return EnumConverter.FromUpcAptState(upcAptState.Value); }
            set { upcAptState.Value = EnumConverter.ToUpcAptExperimentState(value); }
        }

        public List<string> AvailableValues
        {
            get
            {
                // Only the list of values checks availability; reading or writing Value goes to
                // the upc state without this check.
                if (!upcAptState.Available)
                {
                    throw new System.NotSupportedException("Atom probe tomography service is not available.");
                }
                // The list is every known state, not filtered by the current one.
                return AptExperimentState.GetAllItems();
            }
        }
    }
}
