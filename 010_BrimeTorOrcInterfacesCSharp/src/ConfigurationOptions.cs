/*
 * Client and server configurations are both plain option lists. Each option is a small object
 * carrying one setting fixed at construction, and options are appended to a ConfigurationBase.
 * Nothing here reads, orders or validates them.
 */
using System.Collections.Generic;

namespace BrimeTor.Orc.Interfaces.CSharp
{
    public abstract class ConfigurationBase
    {
        #region Construction
        protected ConfigurationBase()
        {
            this.Options = new List<ConfigurationOption>();
        }
        #endregion
        #region Properties
        /// <summary>
        /// The setter is private, but the list itself is returned, so callers can also add or
        /// remove entries through it directly.
        /// </summary>
        public List<ConfigurationOption> Options { get; private set; }
        #endregion
        #region Public operations
        /// <summary>
        /// Appends in call order with no check, so two options of the same type can both be present
        /// and a null can be added.
        /// </summary>
        public void AddOption(ConfigurationOption option)
        {
            this.Options.Add(option);
        }
        #endregion
    }

    public abstract class ConfigurationOption
    {
        #region Construction
        protected ConfigurationOption()
        {
        }
        #endregion
    }

    public class ClientConfiguration : ConfigurationBase
    {
        #region Construction
        public ClientConfiguration()
        {
        }
        #endregion
    }

    public class ServerConfiguration : ConfigurationBase
    {
        #region Construction
        public ServerConfiguration()
        {
        }
        #endregion
    }

    public class NumberOfProcessingThreadsOption : ConfigurationOption
    {
        #region Construction
        /// <summary>
        /// Any int is stored, including zero or negative counts.
        /// </summary>
        public NumberOfProcessingThreadsOption(int numberOfProcessingThreads)
        {
            this.NumberOfProcessingThreads = numberOfProcessingThreads;
        }
        #endregion
        #region Properties
        public int NumberOfProcessingThreads { get; private set; }
        #endregion
    }

    public class CallFinishNotificationOption : ConfigurationOption
    {
        #region Construction
        public CallFinishNotificationOption(bool sendCallFinishNotifications)
        {
            this.SendCallFinishNotifications = sendCallFinishNotifications;
        }
        #endregion
        #region Properties
        public bool SendCallFinishNotifications { get; private set; }
        #endregion
    }
}
