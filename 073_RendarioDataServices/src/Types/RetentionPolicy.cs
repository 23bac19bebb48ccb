/*
 * Plain holder of retention days for instrument data and optional CDS data, plus its ID.
 */
namespace Rendario.DataServices.Types
{
    #region Retention Policy class

    public class RetentionPolicy
    {
        public RetentionPolicy() { }
        /// <summary>
        /// Leaving cdsRetainDays out stores null; neither constructor sets RetentionPolicyID.
        /// </summary>
        public RetentionPolicy(int instrumentRetainDays, int? cdsRetainDays = null)
        {
            InstrumentRetainDays = instrumentRetainDays;
            CdsRetainDays = cdsRetainDays; 

        }
        public DSID RetentionPolicyID { get; set; }
        public int InstrumentRetainDays { get; set; }
        public int? CdsRetainDays { get; set; }
    }

    #endregion
}
