/*
 * An item describing an instrument: its class, model, configuration, computer names, manufacturer
 * and active state, all serialized by the data contract. New instances start typed as
 * UnspecifiedInstrument. Save stores the instrument through the service's SystemMethods, takes the
 * returned DSID and clears IsDirty.
 */
#region Imports
using System;
using System.Runtime.Serialization;
#pragma warning disable 618  // Disable warning for using obsolete property
#endregion

namespace Rendario.DataServices.Types
{
    [DataContract]
    public class Instrument : Item
    {
        [DataMember]
        bool _isActive;

        public void Save()
        {
            DSID = this.Service.SystemMethods.SaveInstrument(this, null);
            this.IsDirty = false;
        }

        public Instrument()
        {
            this.Type = ItemType.UnspecifiedInstrument;
        }

        [DataMember]
        public string InstrumentClass { get; set; }

        [DataMember]
        public string InstrumentModel { get; set; }

        [DataMember]
        public string InstrumentID { get; set; }

        [DataMember]
        public string ConfigurationName { get; set; }

        [DataMember]
        public string ComputerName { get; set; }

        [DataMember]
        public string SupportComputerName { get; set; }

        [DataMember]
        public string Manufacturer { get; set; }

        [DataMember]
        internal bool IsActiveIsSet { get; set; }
        [DataMember]
        public bool IsActive
        {
            get { return _isActive; }
            set
            {
                _isActive = value;
                // The flag is raised even for false, so an explicit inactive setting can be told
                // apart from an unset default. Unlike the visibility flags on the activity
                // executions, this flag is internal.
                IsActiveIsSet = true;
            }
        }

        /// <summary>
        /// A commercial ID description 
        /// </summary>
        [DataMember]
        public string CommercialIDDescription { get; set; }
    }
}
