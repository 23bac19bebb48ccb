using System.Collections.Generic;

namespace BrimeTor.Servers.Implementation.State
{
    public interface IAptStateController
    {
        /// <summary>
        /// Gets or sets the current value of the state.
        /// </summary>
        /// <value>
        /// The current value of the APT state.
        /// </value>
        string Value { get; set; }

        /// <summary>
        /// Gets the available values of the APT state.
        /// </summary>
        /// <value>
        /// The available values of the APT state.
        /// </value>
        List<string> AvailableValues { get; }
    }
}
