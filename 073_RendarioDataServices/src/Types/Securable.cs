using System.Collections.Generic;
using System.Runtime.Serialization;

namespace Rendario.DataServices.Types
{
	/// <summary>
	/// A DataServices.Securable represents a securable item within the security structure of
	/// a DataServices system.  An instance of this class can be obtained by way of an API
	/// call.
	/// The values of the properties of this class reflect the values stored in the backend
	/// storage mechanism.
	/// </summary>
	[DataContract]
	public class Securable
    {
        #region Private Members
        /// <summary>
        /// Backing field.  Backs the public SecurableID.
        /// </summary>
        [DataMember]
        private long _securableID = UnsavedID;
        #endregion

	    /// <summary>
	    /// New instances start at -1 until a stored ID is assigned through the internal setter.
	    /// </summary>
	    private const long UnsavedID = -1;

		/// <summary>
		/// Gets an identifier indicating the ID of the Securable within the database.
		/// </summary>
		public long SecurableID
		{
			get => _securableID;
		    internal set => _securableID = value;
		}

		/// <summary>
		/// Represents the SecurableType containing how this Securable should be interpreted/handled.
		/// </summary>
		[DataMember]
		public SecurableType Type { get; set; }

		/// <summary>
		/// References the SecurableScopeType of this Securable.
		/// </summary>
		[DataMember]
		public SoftwareType ApplicationScope { get; set; }


		private string _identifyingName;
		private const int IdentifyingNameMaxLength = 100;
		/// <summary>
		/// Represents a short string containing a distinguishing name for this Securable.
		/// </summary>
		[DataMember]
		public string IdentifyingName
		{
			get => _identifyingName;
		    set
			{
				// Null is allowed; only strings longer than 100 characters are rejected.
				if (value != null && value.Length > IdentifyingNameMaxLength)
				{
					throw new DSArgumentException(string.Format("{0} must be no longer than {1} characters.", "IdentifyingName", IdentifyingNameMaxLength));
				}
				_identifyingName = value;
			}
		}


		private string _label;
		private const int LabelMaxLength = 100;
		/// <summary>
		/// Gets a string containing a label, suitable for display, of the corresponding GenericType.
		/// </summary>
		[DataMember]
		public string Label
		{
			get => _label;
		    set
			{
				// This applies the same 100-character rule as IdentifyingName, and null is also
				// allowed.
				if (value != null && value.Length > LabelMaxLength)
				{
					throw new DSArgumentException(string.Format("{0} must be no longer than {1} characters.", "Label", LabelMaxLength));
				}
				_label = value;
			}
		}

		/// <summary>
		/// Provides additional information regarding how the SecurableType should be applied.
		/// </summary>
		[DataMember]
		public string Definition { get; set; }

		/// <summary>
		/// Represents a flag indicating whether the Securable is active in the system and able to be 
		/// applied in access-control enforcement.
		/// </summary>
		[DataMember]
		public bool IsActive { get; set; }

		/// <summary>
		/// Gets/Sets the list of agents to which this Securable is assigned.  OBSOLETE.
		/// </summary>
		[DataMember]
		public List<Agent> Agents { get; set; }

		/// <summary>
		/// Gets/Sets the list of agent-permissions assignments for this Securable.
		/// </summary>
		[DataMember]
		public List<AgentPermission> AssignedPermissions { get; set; }
	}
}
