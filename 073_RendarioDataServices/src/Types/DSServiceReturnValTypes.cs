/*
 * Defines data-contract types for settings and system configuration, plus web settings written
 * with XmlSerializer. SettingCollection fills itself from a DataTable, and the columns present
 * decide which Setting constructor is used for every row; it also looks settings up by name.
 * SystemConfig holds instruments, each with a list of computers, while SystemConfigItem carries a
 * SystemConfigPropertyList; each of these levels overrides Equals and GetHashCode so
 * configurations can be compared by value. WebSettings pairs each property with a ShouldSerialize
 * method that XmlSerializer consults per property, and ShouldSerializeClass asks the same methods,
 * through reflection, whether anything at all should be written.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Diagnostics.CodeAnalysis;
using System.Linq;
using System.Runtime.Serialization;
using System.Xml.Serialization;


namespace Rendario.DataServices.Types
{
    /// <summary>
    /// The KnownType list lets DataContractSerializer resolve these exception subclasses wherever
    /// this contract is serialized.
    /// </summary>
    [DataContract]
    [KnownType(typeof(DSException))]
    [KnownType(typeof(DSIOException))]
    [KnownType(typeof(DSDataReadException))]
    [KnownType(typeof(DSUnexpectedNumberOfRecordsException))]
    [KnownType(typeof(DSDataNotFoundException))]
    [KnownType(typeof(DSDataWriteException))]
    [KnownType(typeof(DSUniquenessViolationException))]
    [KnownType(typeof(DSConstraintViolationException))]
    [KnownType(typeof(DSReadOnlyViolationException))]
    [KnownType(typeof(DSDataDeleteException))]
    [KnownType(typeof(DSDependentRecordsExistException))]
    [KnownType(typeof(DSDeleteDisallowedException))]
    [KnownType(typeof(DSDeleteDisallowedForStateException))]
    [KnownType(typeof(DSArgumentException))]
    [KnownType(typeof(DSConversionException))]
    [KnownType(typeof(DSInfrastructureException))]
    [KnownType(typeof(DSCommunicationException))]
    [KnownType(typeof(DSInvalidStateException))]
    [KnownType(typeof(DSNotImplementedException))]
    [KnownType(typeof(DSSecurityException))]
    [KnownType(typeof(DSUnAuthorizedAccess))]
    [KnownType(typeof(DSTimeoutException))]
    public class SaveDbResult
    {
        [DataMember]
        public int    Dbid    { get; set; }
        [DataMember]
        public Guid   DbGuid  { get; set; }
    }

    /// <summary>
    /// A setting takes one of two shapes: a name and value, optionally tagged with a SoftwareType,
    /// or a name with display formatting (visibility, format string, SI prefix, override unit).
    /// Members not set by the chosen constructor keep their defaults.
    /// </summary>
    [DataContract]
    public class Setting
    {
        public Setting()
        {
        }

        public Setting(string name, string value)
        {
            this.Name  = name;
            this.Value = value;
        }

        public Setting(string name, string value, SoftwareType softwareType)
        {
            this.Name         = name;
            this.Value        = value;
            this.SoftwareType = softwareType;
        }

        /// <summary>
        /// This constructor leaves Value null and SoftwareType at its default; SetFromDataTable
        /// uses it for rows without a Value column.
        /// </summary>
        public Setting(string name, bool? isVisible, string formatString, string displaySiPrefix, string displayOverrideUnit)
        {
            Name                = name;
            IsVisible           = isVisible;
            FormatString        = formatString;
            DisplaySiPrefix     = displaySiPrefix;
            DisplayOverrideUnit = displayOverrideUnit;
        }

        [DataMember]
        public string         Name                { get; set; }
        [DataMember]
        public string         Value               { get; set; }
        [DataMember]
        public bool?          IsVisible           { get; set; }
        [DataMember]
        public string         FormatString        { get; set; }
        [DataMember]
        public string         DisplaySiPrefix     { get; set; }
        [DataMember]
        public string         DisplayOverrideUnit { get; set; }
        [DataMember]
        public SoftwareType   SoftwareType        { get; set; }
    }

    /// <summary>
    /// A list of settings that adds lookup by name and can be filled from a query result table.
    /// </summary>
    public class SettingCollection : List<Setting>
    {
        /// <summary>
        /// Scans in list order with ordinal, case-sensitive string equality and returns the first
        /// match; with duplicate names the later entries are never reached, and an unknown name
        /// returns null rather than throwing.
        /// </summary>
        public Setting this[string name]
        {
            get
            {
                Setting found = null;
                foreach (Setting i in this)
                {
                    if (i.Name == name)
                    {
                        found = i;
                        break;
                    }
                }
                return found;
            }
        }

        /// <summary>
        /// Appends one Setting per row without clearing existing entries, so calling it twice on
        /// the same table duplicates every setting.
        /// </summary>
        internal void SetFromDataTable(DataTable dataTable)
        {
            // An empty table adds nothing, and the column check below is skipped.
            if (dataTable.Rows.Count <= 0) return;

            // The presence of a Value column picks the row shape: name and value rows use
            // IdentifyingName, Value and SoftwareTypeID, while the other branch reads
            // IdentifyingName, IsVisible, FormatString, DisplaySiPrefix and DisplayOverrideUnit.
            if (dataTable.Columns.Contains("Value"))
            {
                foreach (DataRow r in dataTable.Rows)
                {
                    // Any failure to parse SoftwareTypeID is swallowed, leaving Unknown.
                    // Enum.Parse accepts both member names and numeric strings, and a number with
                    // no defined member is still cast through unchanged.
                    var st = SoftwareType.Unknown;
                    try
                    {
                        st = (SoftwareType)Enum.Parse(typeof(SoftwareType), r["SoftwareTypeID"].ToString());
                    }
                    catch { }
                    // Every occurrence of "ADPM" is replaced with "APM" in both the name and the
                    // value before the setting is stored.
                    Add(new Setting(r["IdentifyingName"].ToString().Replace("ADPM","APM"), r["Value"].ToString().Replace("ADPM", "APM"), st));
                }
            }
            else
            {
                foreach (DataRow r in dataTable.Rows)
                {
                    bool? notNullableBool = null;
                    // A database null leaves IsVisible null; any other value goes through
                    // Boolean.Parse on its string form, which accepts only "True" or "False"
                    // (case-insensitive, surrounding whitespace allowed) and throws otherwise.
                    if (r["IsVisible"] != DBNull.Value) notNullableBool = Boolean.Parse(r["IsVisible"].ToString());
                    // DBNull.ToString returns an empty string, so a null format, prefix or unit
                    // becomes "" rather than null.
                    Add(new Setting(r["IdentifyingName"].ToString(), notNullableBool, r["FormatString"].ToString(), r["DisplaySiPrefix"].ToString(), r["DisplayOverrideUnit"].ToString()));
                }
            }
        }

        /// <summary>
        /// Copies the item references into a new collection. A null list makes the foreach throw
        /// NullReferenceException.
        /// </summary>
        public static SettingCollection FromList(List<Setting> list)
        {
            var res = new SettingCollection();
            foreach (var item in list) res.Add(item);
            return res;
        }
    }

    /// <summary>
    /// Root of a system configuration: an ordered list of instruments that is compared by value.
    /// </summary>
    [DataContract]
    public class SystemConfig : IEquatable<SystemConfig>
    {
        [DataMember]
        [SuppressMessage("Microsoft.Usage", "CA2214:DoNotCallOverridableMethodsInConstructors")]
        public List<SystemConfigInstrument> Instruments { get; set; }

        [SuppressMessage("Microsoft.Usage", "CA2214:DoNotCallOverridableMethodsInConstructors")]
        public SystemConfig()
        {
            // Instruments starts empty so callers can add to it without a null check.
            Instruments = new List<SystemConfigInstrument>();
        }

        /// <summary>
        /// Equality depends only on the Instruments lists, which are compared through
        /// TypeUtils.ListEquals.
        /// </summary>
        public bool Equals(SystemConfig other)
        {
            if (ReferenceEquals(this, other)) return true;

            if (other == null) return false;

            return TypeUtils.ListEquals(Instruments, other.Instruments);
        }

        public override bool Equals(object obj)
        {
            if (ReferenceEquals(this, obj)) return true;
            if (obj == null) return false;
            // Requires an exact runtime type match, so a subclass instance never equals a base
            // SystemConfig, even when the lists match.
            return obj.GetType() == GetType() && Equals((SystemConfig) obj);
        }

        public override int GetHashCode()
        {
            // Mixes the instrument hashes in list order, matching the ordered comparison in Equals.
            if (Instruments == null) return 0;
            // Each step multiplies by 397 and XORs in the next instrument hash, with overflow
            // wrapping under unchecked. For example, hashes 2 and 3 give 2 after the first step,
            // then 2*397 = 794 and 794 ^ 3 = 793.
            unchecked
            {
                int hashCode = 0;
                foreach (SystemConfigInstrument item in Instruments)
                    hashCode = (hashCode*397) ^ (item != null ? item.GetHashCode() : 0);

                return hashCode;
            }
        }
    }
    
    /// <summary>
    /// Equality considers only the Computers list; the inherited instrument fields take no part in
    /// Equals or GetHashCode.
    /// </summary>
    [DataContract]
    public class SystemConfigInstrument : Instrument, IEquatable<SystemConfigInstrument>
    {
        [DataMember]
        public List<SystemConfigComputer> Computers { get; set; }

        public bool Equals(SystemConfigInstrument other)
        {
            if (ReferenceEquals(this, other)) return true;

            if (other == null) return false;
            
            return TypeUtils.ListEquals(Computers, other.Computers);
        }

        public override bool Equals(object obj)
        {
            if (obj == null) return false;
            if (ReferenceEquals(this, obj)) return true;
            return obj.GetType() == GetType() && Equals((SystemConfigInstrument) obj);
        }

        public override int GetHashCode()
        {
            // Uses the number of computers, so instruments with equal computer lists hash the same.
            return Computers == null ? 0 : Computers.Count;
        }

        /// <summary>
        /// Formats the ID followed by model, class and configuration name in parentheses, with each
        /// value passed through TypeUtils.Coalesce first.
        /// </summary>
        public override string ToString()
        {
            return string.Format("{0} ({1},{2},{3})", TypeUtils.Coalesce(InstrumentID), TypeUtils.Coalesce(InstrumentModel), TypeUtils.Coalesce(InstrumentClass), TypeUtils.Coalesce(ConfigurationName));
        }
    }

    /// <summary>
    /// One configuration entry, compared by value across its type, identifying strings, timestamp
    /// and property list.
    /// </summary>
    [DataContract]
    public class SystemConfigItem : IEquatable<SystemConfigItem>
    {
        [DataMember]
        public SystemConfigItemType Type { get; set; }
        [DataMember]
        public string HardwareID { get; set; }
        [DataMember]
        public string Name { get; set; }
        [DataMember]
        public string Version { get; set; }
        [DataMember]
        public string OnHardwareID { get; set; }
        [DataMember]
        public string Category { get; set; }
        [DataMember]
        public DateTimeOffset LastModifiedDateTime { get; set; }
        [DataMember]
        [SuppressMessage("Microsoft.Usage", "CA2214:DoNotCallOverridableMethodsInConstructors")]
        public SystemConfigPropertyList Properties { get; set; }

        [SuppressMessage("Microsoft.Usage", "CA2214:DoNotCallOverridableMethodsInConstructors")]
        public SystemConfigItem()
        {
            Properties = new SystemConfigPropertyList();
        }

        public bool Equals(SystemConfigItem other)
        {
            if (other == null) return false;

            if (ReferenceEquals(this, other)) return true;

            // String fields compare with invariant-culture case-insensitivity, so "Abc" matches
            // "ABC". Type must match exactly. DateTimeOffset.Equals compares the instants, so
            // 10:00 at +02:00 equals 08:00 at +00:00.
            if (Type != other.Type || !String.Equals(HardwareID, other.HardwareID, StringComparison.InvariantCultureIgnoreCase) || !String.Equals(Name, other.Name, StringComparison.InvariantCultureIgnoreCase)
                || !String.Equals(Version, other.Version, StringComparison.InvariantCultureIgnoreCase) || !String.Equals(OnHardwareID, other.OnHardwareID, StringComparison.InvariantCultureIgnoreCase)
                || !String.Equals(Category, other.Category, StringComparison.InvariantCultureIgnoreCase) || !LastModifiedDateTime.Equals(other.LastModifiedDateTime))
                return false;

            return TypeUtils.ListEquals(Properties, other.Properties);
        }

        public override bool Equals(object obj)
        {
            if (obj == null) return false;
            if (ReferenceEquals(this, obj)) return true;
            return obj.GetType() == GetType() && Equals((SystemConfigItem) obj);
        }

        /// <summary>
        /// Strings are hashed with the same invariant ignore-case comparer that Equals uses, so
        /// items that differ only in letter case hash alike. Null fields contribute 0.
        /// </summary>
        public override int GetHashCode()
        {
            unchecked
            {
                int hashCode = (int) Type;
                hashCode = (hashCode * 397) ^ (HardwareID != null ? StringComparer.InvariantCultureIgnoreCase.GetHashCode(HardwareID) : 0);
                hashCode = (hashCode * 397) ^ (Name != null ? StringComparer.InvariantCultureIgnoreCase.GetHashCode(Name) : 0);
                hashCode = (hashCode * 397) ^ (Version != null ? StringComparer.InvariantCultureIgnoreCase.GetHashCode(Version) : 0);
                hashCode = (hashCode * 397) ^ (OnHardwareID != null ? StringComparer.InvariantCultureIgnoreCase.GetHashCode(OnHardwareID) : 0);
                hashCode = (hashCode * 397) ^ (Category != null ? StringComparer.InvariantCultureIgnoreCase.GetHashCode(Category) : 0);
                hashCode = (hashCode * 397) ^ LastModifiedDateTime.GetHashCode();
                // The property list contributes its own combined hash, which depends on the order
                // of the entries.
                hashCode = (hashCode * 397) ^ (Properties != null ? Properties.GetHashCode() : 0);
                return hashCode;
            }
        }

        /// <summary>
        /// Intended to be usable in debugger windows.
        /// </summary>
        public override string ToString()
        {
            return String.Format("N:{0}, HID:{1}, V:{2}", TypeUtils.Coalesce(Name), TypeUtils.Coalesce(HardwareID), TypeUtils.Coalesce(Version));
        }
    }

    /// <summary>
    /// A list of named properties that adds lookup by name and compares by value.
    /// </summary>
    public class SystemConfigPropertyList : List<SystemConfigProperty>, IEquatable<SystemConfigPropertyList>
    {
        [DataMember]
        [SuppressMessage("Microsoft.Performance", "CA1819:PropertiesShouldNotReturnArrays", Justification = "Property could be called at high volume.")]
        public SystemConfigProperty this[string name]
        {
            get
            {
                // Lookup by name uses ordinal, case-sensitive ==, whereas Equals compares names
                // case-insensitively. It returns the first match, or null when none is found.
                foreach(SystemConfigProperty item in this)
                    if(item.Name == name)
                        return item;

                return null;
            }
        }

        /// <summary>
        /// Delegates entirely to TypeUtils.ListEquals, passing this list and the other one.
        /// </summary>
        public bool Equals(SystemConfigPropertyList other)
        {
            return TypeUtils.ListEquals(this, other);
        }

        public override bool Equals(object obj)
        {
            if (obj == null) return false;
            if (ReferenceEquals(this, obj)) return true;
            return obj.GetType() == GetType() && Equals((SystemConfigPropertyList) obj);
        }

        /// <summary>
        /// Combines the entry hashes in list order using the same multiply-by-397 and XOR scheme as
        /// SystemConfig.
        /// </summary>
        public override int GetHashCode()
        {
            unchecked
            {
                int hashCode = 0;
                foreach (SystemConfigProperty item in this)
                    hashCode = (hashCode*397) ^ item.GetHashCode();

                return hashCode;
            }
        }
    }

    /// <summary>
    /// A named, typed string value with a modification time; Name, Value and TypeName all compare
    /// case-insensitively.
    /// </summary>
    public class SystemConfigProperty : IEquatable<SystemConfigProperty>
    {
        [DataMember]
        public string Name { get; set; }
        [DataMember]
        public string Value { get; set; }
        [DataMember]
        public string TypeName { get; set; }
        [DataMember]
        public DateTimeOffset LastModifiedDateTime { get; set; }

        public bool Equals(SystemConfigProperty other)
        {
            if (other == null) return false;

            if (ReferenceEquals(this, other)) return true;

            // All four fields must match: the three strings under invariant ignore-case comparison
            // and the timestamp as an instant.
            if (String.Equals(Name, other.Name, StringComparison.InvariantCultureIgnoreCase) && String.Equals(Value, other.Value, StringComparison.InvariantCultureIgnoreCase)
                && String.Equals(TypeName, other.TypeName, StringComparison.InvariantCultureIgnoreCase) && LastModifiedDateTime.Equals(other.LastModifiedDateTime)) return true;
            
            return false;
        }

        public override bool Equals(object obj)
        {
            if (obj == null) return false;
            if (ReferenceEquals(this, obj)) return true;
            return obj.GetType() == GetType() && Equals((SystemConfigProperty) obj);
        }

        public override int GetHashCode()
        {
            unchecked
            {
                // The hash is built from the same four fields that Equals checks, with the strings
                // hashed case-insensitively, so equal properties get equal hashes.
                int hashCode = (Name != null ? StringComparer.InvariantCultureIgnoreCase.GetHashCode(Name) : 0);
                hashCode = (hashCode*397) ^ (Value != null ? StringComparer.InvariantCultureIgnoreCase.GetHashCode(Value) : 0);
                hashCode = (hashCode*397) ^ (TypeName != null ? StringComparer.InvariantCultureIgnoreCase.GetHashCode(TypeName) : 0);
                hashCode = (hashCode*397) ^ LastModifiedDateTime.GetHashCode();
                return hashCode;
            }
        }

        /// <summary>
        /// Intended for use in debugger windows.
        /// </summary>
        public override string ToString()
        {
            return String.Format("{0}: {1} ({2})", TypeUtils.Coalesce(Name), TypeUtils.Coalesce(Value), TypeUtils.Coalesce(TypeName));
        }
    }

    /// <summary>
    /// Web display options serialized by XmlSerializer. Each property has a public ShouldSerialize
    /// method named after it, which the serializer calls to decide whether to write that element.
    /// </summary>
    [Serializable]
    public class WebSettings
	{
        /// <summary>
        /// The explicit values 0 to 3 are what the enum writes and reads.
        /// </summary>
        [Serializable]
        public enum SupportedThumbnailClickAction
        {
            Preview = 0,
            Metrology = 1,
            DialogWindow = 2,
            Download = 3
        }

        /// <summary>
        /// Returns the action that should be performed when a user clicks an image's thumbnail on report.aspx  
        /// </summary>
        [XmlElement]
        public SupportedThumbnailClickAction ThumbnailClickAction { get; set; }
        /// <summary>
        /// if this property is true, XmlSerializer will use ShouldSerializeThumbnailClickAction to determine
        /// whether this property should be serialized.
        /// </summary>
        /// <returns></returns>
        [System.ComponentModel.EditorBrowsable(System.ComponentModel.EditorBrowsableState.Never)]
        public virtual bool ShouldSerializeThumbnailClickAction()
        {
            // Only defined enum values are written; for example, a value cast from 7 is left out.
            return Enum.IsDefined(ThumbnailClickAction.GetType(), ThumbnailClickAction);
        }



        /// <summary>
        /// Returns the number of points to plot in an APM chart.
        /// </summary>
		[XmlElement]
		public int DefaultAPMChartPoints { get; set; }
        /// <summary>
        /// if this property is true, XmlSerializer will use ShouldSerializeDefaultAPMChartPoints to determine
        /// whether this property should be serialized.
        /// </summary>
        /// <returns></returns>
        [System.ComponentModel.EditorBrowsable(System.ComponentModel.EditorBrowsableState.Never)]
        public virtual bool ShouldSerializeDefaultAPMChartPoints()
        {
            // Written only when positive: 0 and negative counts are left out and 500 is written.
            // The Int32.MinValue test is already covered by the > 0 test.
            return !(this.DefaultAPMChartPoints.Equals(Int32.MinValue)) && this.DefaultAPMChartPoints > 0;
        }



        /// <summary>
        /// Returns the number of days to be displayed in the HomePage's DateRange default
        /// </summary>
		[XmlElement]
		public int DefaultDaysToDisplayOnHomePage { get; set; }
        /// <summary>
        /// if this property is true, XmlSerializer will use ShouldSerializeDefaultDaysToDisplayOnHomePage to determine
        /// whether this property should be serialized.
        /// </summary>
        /// <returns></returns>
        [System.ComponentModel.EditorBrowsable(System.ComponentModel.EditorBrowsableState.Never)]
        public virtual bool ShouldSerializeDefaultDaysToDisplayOnHomePage()
        {
            // Only Int32.MinValue is left out; zero and other negative values are still written.
            return !(this.DefaultDaysToDisplayOnHomePage.Equals(Int32.MinValue));
        }



        /// <summary>
        /// Returns true if the image groups should be expanded by default.
        /// </summary>
        [XmlElement]
		public bool ExpandImageGroupsByDefault { get; set; }
        /// <summary>
        /// if this property is true, XmlSerializer will use ShouldSerializeExpandImageGroupsByDefault to determine
        /// whether this property should be serialized.
        /// </summary>
        /// <returns></returns>
        [System.ComponentModel.EditorBrowsable(System.ComponentModel.EditorBrowsableState.Never)]
        public virtual bool ShouldSerializeExpandImageGroupsByDefault()
        {
            // Always written, so false appears in the output as well as true.
            return true;
        }



        /// <summary>
        /// Gets or sets to show or hide the APM data details.
        /// </summary>
        [XmlElement]
        public bool APMDetailsRequiresAdmin { get; set; }
        /// <summary>
        /// if this property is true, XmlSerializer will use ShouldSerializeAPMDetailsRequiresAdmin to determine
        /// whether this property should be serialized.
        /// </summary>
        /// <returns></returns>
        [System.ComponentModel.EditorBrowsable(System.ComponentModel.EditorBrowsableState.Never)]
        public virtual bool ShouldSerializeAPMDetailsRequiresAdmin()
        {
            // Always written, whatever the value.
            return true;
        }



        /// <summary>
        /// Gets or sets whether or not to use default settings for this site.
        /// </summary>
        [XmlElement]
        public bool UseDefaultSettings { get; set; }
        /// <summary>
        /// if this property is true, XmlSerializer will use ShouldSerializeUseDefaultSettings to determine
        /// whether this property should be serialized.
        /// </summary>
        /// <returns></returns>
        [System.ComponentModel.EditorBrowsable(System.ComponentModel.EditorBrowsableState.Never)]
        public virtual bool ShouldSerializeUseDefaultSettings()
        {
            // Always written, whatever the value.
            return true;
        }


        /// <summary>
        /// Goes through each class property in the WebSettings class and determines whether it should be serialized based off the propert's ShouldSerialize method.
        /// </summary>
        /// <returns></returns>
        internal bool ShouldSerializeClass()
        {
            // GetMethods returns only public methods, inherited ones included, so the
            // ShouldSerialize methods above are found while this internal method is not.
            var classMethods = this.GetType().GetMethods();
            var shouldSerialize = false;
            foreach (var method in classMethods)
            {
                // Any public method whose name contains "ShouldSerialize" is invoked with no
                // arguments, so such a method that takes parameters would make Invoke throw.
                if (method.Name.Contains("ShouldSerialize") && method.Name != System.Reflection.MethodBase.GetCurrentMethod().Name)
                {
                    // Stops at the first true result. With the methods shown, three return true
                    // unconditionally, so the result is true unless a subclass overrides those
                    // virtual methods.
                    shouldSerialize = (bool)method.Invoke(this, null);
                    if (shouldSerialize == true)
                    {
                        break;
                    }
                }
            }
            return shouldSerialize;
        }

	}	// class
}
