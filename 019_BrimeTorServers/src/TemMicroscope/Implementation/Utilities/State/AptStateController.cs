/*
 * Exposes the atom probe tomography experiment state as strings, converting to and from the
 * underlying state object on every get and set.
 */
using System.Collections.Generic;

using BrimeTor.Libraries.TemMicroscope.Enumerations;
using BrimeTor.Servers.TemMicroscope.Implementation.Utilities.Converters;
using BrimeTor.Upc.Interfaces;

namespace BrimeTor.Servers.TemMicroscope.Implementation.Utilities.State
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
			get => EnumConverter.FromUpcAptState(upcAptState.Value);
			set => upcAptState.Value = EnumConverter.ToUpcAptExperimentState(value);
		}

		public List<string> AvailableValues
		{
			get
			{
				// Only the list of values checks availability; reading or writing Value does not.
				// The list comes from AptExperimentState, not from the underlying object.
				if (!upcAptState.Available)
				{
					throw new System.NotSupportedException("Atom probe tomography service is not available.");
				}

				return AptExperimentState.GetAllItems();
			}
		}
	}
}
