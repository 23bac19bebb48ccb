namespace Rendario.DataServices
{
    using System;
    using System.Collections.Generic;
    using System.Globalization;
    using System.IO;
    using System.Linq;
    using System.Management;
    using System.Net;
    using System.Net.Sockets;
    using System.Reflection;
    using System.Text.RegularExpressions;

    using Rendario.DataServices.Types;

    /// <summary>
    /// System information helper class.
    /// </summary>
    internal class SystemInfoHelper
    {
        /// <summary>
        /// System info helper processor ID lock.
        /// </summary>
        private static readonly object systemInfoHelperProcessorIDLock = new object();

        /// <summary>
        /// The processor ID.
        /// </summary>
        private static string processorID;

        #region IPInfo Class
        /// <summary>
        /// IP Information containing information about IP Addresses and IP Connection Metric.
        /// </summary>
        internal class IPInfo : IComparable<IPInfo>
        {
            /// <summary>
            /// Holds one adapter's route metric and its address strings, as read from WMI.
            /// </summary>
            private uint _ipConnectionMetric;

            private string[] _ipAddresses;
            /// <summary>
            /// Initializes a new instance of the <see cref="IPInfo"/> class.
            /// </summary>
            /// <param name="ipConnectionMetric">The ip connection metric.</param>
            /// <param name="ipAddresses">The ip addresses.</param>
            public IPInfo(uint ipConnectionMetric, string[] ipAddresses)
            {
                IPConnectionMetric = ipConnectionMetric;
                IPAddresses = ipAddresses;
            }

            public IPInfo()
            {
            }

            public uint IPConnectionMetric
            {
                get { return _ipConnectionMetric; }
                set { _ipConnectionMetric = value; }
            }

            public string[] IPAddresses
            {
                get { return _ipAddresses; }
                set { _ipAddresses = value; }
            }

            /// <summary>
            /// Compares the current object with another object of the same type.
            /// </summary>
            /// <returns>
            /// A value that indicates the relative order of the objects being compared. The return value has the following meanings: Value Meaning Less than zero This object is less than the <paramref name="other"/> parameter.Zero This object is equal to <paramref name="other"/>. Greater than zero This object is greater than <paramref name="other"/>. 
            /// </returns>
            /// <param name="other">An object to compare with this object.</param>
            public int CompareTo(IPInfo other)
            {
                // The order puts more addresses first and null arrays last. Arrays of equal length
                // that differ return 1 whichever way round they are compared.
                var array1 = IPAddresses;
                var array2 = other.IPAddresses;

                // Reference equality, so two nulls or the same array compare as equal.
                if (array1 == array2)
                {
                    return(0);
                }

                if(array1 == null && array2 != null)
                {
                    return(1);
                }

                if(array1 != null && array2 == null)
                {
                    return(-1);
                }

                if(array1 != null)
                {
                    if(array1.Length < array2.Length)
                    {
                        return(1);
                    }
                    else if(array1.Length > array2.Length)
                    {
                        return(-1);
                    }
                    else
                    {
                        for(int i = 0; i < array1.Length; i++)
                        {
                            if(array1[i] != array2[i])
                            {
                                return(1);
                            }
                        }
                    }
                }

                return(0);
            }
        }
        #endregion

        #region Network

        /// <summary>
        /// Gets the first found MAC address.
        /// </summary>
        /// <remarks>
        /// The MAC address returned does not contain the typical delimiters. The acutal MAC address value is ordered lexicographically 
        /// but may not be the MAC address with the lowest value.
        /// </remarks>
        /// <returns>The primary MAC address or String.Empty if it could not be found.</returns>
        public static string GetMACAddress()
        {
            // Only adapters with IP enabled are considered.
            var mo = new ManagementObjectSearcher("SELECT * FROM Win32_NetworkAdapterConfiguration WHERE IPEnabled = 'TRUE'");

            var macAddress = string.Empty;

            var macAddresses = new List<string>();
            try
            {
                var moc = mo.Get();
                foreach (ManagementObject mo1 in moc)
                {
                    // The WMI value is dereferenced without a null check; an exception here ends
                    // the loop and the method returns the last value assigned, unsorted.
                    macAddress = mo1["MacAddress"].ToString();
                    mo1.Dispose();
                    if (!String.IsNullOrWhiteSpace(macAddress))
                    {
                        macAddresses.Add(macAddress);
                    }
                }

                // Sorting makes the choice deterministic across adapter enumeration order: the
                // lexicographically first string wins.
                macAddresses.Sort();
                macAddress = macAddresses.FirstOrDefault();

                if (macAddress != null)
                {
                    // Delimiters are stripped, e.g. "00:1A:2B" becomes "001A2B".
                    macAddress = macAddress.Replace(":", String.Empty).Replace("-", String.Empty);
                }
            }
            catch
            {
                // do nothing
            }


            return macAddress;
        }
        #endregion

        #region Hardware

        /// <summary>
        /// Gets the processor ID.
        /// </summary>
        /// <returns>The processor ID</returns>
        public static string GetProcessorID()
        {
            // Double-checked lock so that WMI is queried at most once per process; the result,
            // including the fallback, is cached in a static field.
            if (processorID == null)
            {
                lock(systemInfoHelperProcessorIDLock)
                {
                    if(processorID == null)
                    {
                        processorID = getProcessorID();
                    }
                }
            }
            return processorID;
        }

        private static string getProcessorID()
        {
            string sProcessorID = null;
            try
            {
                var mc = new ManagementClass("Win32_Processor");
                var moc = mc.GetInstances();
                foreach(ManagementObject mo in moc)
                {
                    // Only the first processor that reports an ID is used.
                    if(sProcessorID != null)
                    {
                        break;
                    }
                    try
                    {
                        sProcessorID = mo["ProcessorId"].ToString();
                    }
                    catch
                    {
                        // do nothing
                    }
                    finally
                    {
                        mo.Dispose();
                    }
                }
            }
            catch
            {
                // do nothing
            }
            // A fixed fallback is returned when WMI yields nothing, so the caller never receives
            // null.
            return sProcessorID ?? "0000000000000000";
        }

        /// <summary>
        /// Gets the system name.
        /// </summary>
        /// <returns>The system name.</returns>
        public static string GetSystemName()
        {
            string sysName = string.Empty;
            try
            {
                // DNS host name is tried first; WMI is used only if that fails or is empty.
                sysName = Dns.GetHostName();
            }
            catch 
            {
                // do nothing
            }

            if (string.IsNullOrEmpty(sysName))
            {
                var mc = new ManagementClass("Win32_ComputerSystem");
                var moc = mc.GetInstances();
                try
                {
                    foreach (ManagementObject mo in moc)
                    {
                        sysName = mo["Name"].ToString();
                        mo.Dispose();

                        if (sysName != string.Empty)
                        {
                            break;
                        }
                    }
                }
                catch
                {
                    // do nothing
                }
            }

            if (string.IsNullOrEmpty(sysName))
            {
                return sysName;
            }

            // Lower-cased so the result can be compared with the lower-cased input in
            // IsLocalIPAddress.
            return sysName.ToLower();
        }

        public static string GetIPAddress()
        {
            IPAddress[] ipAddresses = getIpAddresses();

            string ipaddress = string.Empty;
            if (ipAddresses != null && ipAddresses.Length >= 1)
            {
                foreach (IPAddress ip in ipAddresses)
                {
                    // Only IPv4 addresses are returned; an empty string is returned if none is
                    // found.
                    if (ip.AddressFamily.Equals(AddressFamily.InterNetwork))
                    {
                        ipaddress = ip.ToString();
                        break;
                    }
                }
            }

            return ipaddress;
        }

        /// <summary>
        /// Determines whether the specified string is a local IP address by name, name, any of the 
        /// addresses associated to the user's machine.
        /// </summary>
        /// <param name="address">The IP address to determine if a string.</param>
        /// <returns>
        /// 	<c>true</c> if the specified string is a local IP address; otherwise, <c>false</c>.
        /// </returns>
        public static bool IsLocalIPAddress(string address)
        {
            // Throws on a null address. Name matches are case-insensitive through lower-casing.
            address = address.ToLower();

            if (address == "." || address == "local" || address == "127.0.0.1" ||
                address == "localhost" || address == GetSystemName())
            {
                return true;
            }

            IPAddress ipAddressValue;

            // Any non-IP string that is not one of the names above is treated as not local.
            if (!IPAddress.TryParse(address, out ipAddressValue))
            {
                return false;
            }

            var ipAddresses = getIpAddresses();

            if (ipAddresses != null)
            {
                foreach (IPAddress ipAddress in ipAddresses)
                {
                    if (ipAddress.Equals(ipAddressValue))
                    {
                        return true;
                    }
                }
            }

            return false;
        }

        private static IPAddress[] getIpAddresses()
        {
            IPAddress[] ipAddresses = null;

            // System.Net via Dns method
            try
            {
                // The DNS lookup of the own host name is the primary source of addresses; WMI runs
                // only if it throws.
                IPHostEntry ipHostEntry = Dns.GetHostEntry(Dns.GetHostName());
                ipAddresses = ipHostEntry.AddressList;
            }

            // System.Management via WMI backup
            catch
            {
                var moSearcher = new ManagementObjectSearcher("SELECT * " +
                    "FROM Win32_NetworkAdapterConfiguration " +
                    "WHERE IPEnabled = 'TRUE'");
                var moCollection = moSearcher.Get();

                try
                {
                    var ipAddressesList = new List<IPAddress>();
                    var ipList = new List<IPInfo>();

                    foreach (ManagementObject managementObject in moCollection)
                    {
                        var metric = (uint)managementObject["IPConnectionMetric"];

                        var ipInfo = new IPInfo(metric, (string[])managementObject["IPAddress"]);

                        // Only adapters with a metric above 1 are kept.
                        if (metric > 1)
                        {
                            ipList.Add(ipInfo);
                        }
                        managementObject.Dispose();
                    }


                    // Sort then Reverse inverts CompareTo's order, placing arrays with fewer
                    // addresses first.
                    ipList.Sort();
                    ipList.Reverse();


                    foreach (IPInfo ipInfo in ipList)
                    {
                        foreach (string ipAddress in ipInfo.IPAddresses)
                        {
                            // Duplicate addresses across adapters are added once.
                            if (!ipAddressesList.Contains(IPAddress.Parse(ipAddress)))
                            {
                                ipAddressesList.Add(IPAddress.Parse(ipAddress));
                            }
                        }
                    }


                    ipAddresses = ipAddressesList.ToArray();
                }
                catch
                {
                    // do nothing
                }
            }
            // May be null when both DNS and WMI fail; callers check for null.
            return ipAddresses;
        }

        #endregion

        #region Assembly Methods

        /// <summary>
        /// Gets the name of the assembly.
        /// The method first checks for the entry or calling assembly to determine the assembly name.
        /// </summary>
        /// <returns>The assembly name.</returns>
        public static string GetAssemblyName()
        {
            string assemblyName = string.Empty;
            try
            {
                Assembly asm = Assembly.GetEntryAssembly() ?? Assembly.GetCallingAssembly();

                // When no other assembly is found, the file name of this library is used instead
                // of its assembly name.
                if (asm != Assembly.GetExecutingAssembly())
                {
                    assemblyName = asm.GetName().Name;
                }
                else
                {
                    assemblyName = Path.GetFileName(asm.Location);
                }
            }
            catch
            {
                // do nothing
            }

            return assemblyName;
        }



        /// <summary>
        /// Gets the file path of the assembly.
        /// The method first checks for the entry or calling assembly to determine the assembly file path.
        /// </summary>
        /// <returns>The assembly file path.</returns>
        public static string GetAssemblyFilePath()
        {
            string file = string.Empty;
            try
            {
                Assembly asm = Assembly.GetEntryAssembly() ?? Assembly.GetCallingAssembly();
                file = asm.Location;
            }
            catch
            {
                // do nothing
            }

            return file;
        }

        /// <summary>
        /// Gets the version of the assembly.
        /// The method first checks for the entry or calling assembly to determine the assembly version.
        /// </summary>
        /// <returns>The assembly version.</returns>
        public static string GetAssemblyVersion()
        {
            string version = string.Empty;
            try
            {
                Assembly asm = Assembly.GetEntryAssembly() ?? Assembly.GetCallingAssembly();
                // The version stays empty when only this library itself is found.
                if (asm != Assembly.GetExecutingAssembly())
                {
                    version = asm.GetName().Version.ToString();                    
                }                
            }
            catch
            {
                // do nothing
            }

            return version;
        }


        /// <summary>
        /// Gets the version of the Data Services client library.
        /// </summary>
        /// <returns>The Data Services client library version.</returns>
        public static string GetDSALVersion()
        {
            string version = string.Empty;

            try
            {
                Assembly asm = Assembly.GetExecutingAssembly();

                // The version is reported only when this code runs inside the assembly with that
                // name.
                if(asm.GetName().Name.ToLower() == "rendario.dataservices.client")
                {
                    version = asm.GetName().Version.ToString();
                }
            }
            catch
            {
                // do nothing
            }

            return version;
        }
        #endregion

        #region OS Methods

        /// <summary>
        /// Gets the language used by the OS.
        /// </summary>
        /// <returns>The OS language.</returns>
        public static string GetOSLanguage()
        {
            CultureInfo culture = CultureInfo.InstalledUICulture;
            return culture.Name + " - " + culture.EnglishName;
        }

        /// <summary>
        /// Gets information about the OS.
        /// </summary>
        /// <returns>Information about the OS.</returns>
        public static string GetOSInfo()
        {
            var searcher = new ManagementObjectSearcher("SELECT * FROM  Win32_OperatingSystem");
            var name = string.Empty;
            uint architecture = 0;

            try
            {
                foreach (ManagementObject os in searcher.Get())
                {
                    object tempName = os.GetPropertyValue("Caption");

                    if (tempName != null)
                    {
                        // Non-alphanumeric characters such as the trademark sign are stripped,
                        // then a leading "Microsoft" (9 characters) is removed.
                        var tempName2 = Regex.Replace(tempName.ToString(), "[^A-Za-z0-9 ]", "");

                        if (tempName2.StartsWith("Microsoft"))
                        {
                            tempName2 = tempName2.Substring(9);
                        }
                        name = tempName2.Trim();

                        if (!String.IsNullOrEmpty(name))
                        {
                            try
                            {
                                object sp = os.GetPropertyValue("ServicePackMajorVersion");

                                // A major version of "0" means no service pack, so the Environment
                                // value is tried instead.
                                if (sp != null && sp.ToString() != "0")
                                {
                                    name += " Service Pack " + sp;
                                }
                                else
                                {
                                    name += getOSServicePackLegacy();
                                }
                            }
                            catch (Exception)
                            {
                                name += getOSServicePackLegacy();
                            }
                        }

                        architecture = GetOSArchitecture();
                    }
                }
            }
            catch
            {
                // do nothing
            }

            // Legacy - such as on XP where ManagementObjectSearcher("SELECT * FROM  Win32_OperatingSystem") fails
            if (String.IsNullOrEmpty(name))
            {
                name = getOSLegacy();
            }

            // The architecture stays 0 when WMI yields no caption, so the output ends in "0-bit".
            return name + " " + architecture + "-bit";
        }

        private static string getOSLegacy()
        {
            OperatingSystem os = Environment.OSVersion;
            Version vs = os.Version;
            string name = String.Empty;

            if (os.Platform == PlatformID.Win32Windows)
            {
                switch (vs.Minor)
                {
                    case 0:
                        name = "95";
                        break;
                    case 10:
                        // The Revision is an int, so its string form is compared with "2222A".
                        name = vs.Revision.ToString(DSConstants.DSCultureInfo) == "2222A" ? "98SE" : "98";
                        break;
                    case 90:
                        name = "Me";
                        break;
                }
            }
            else if (os.Platform == PlatformID.Win32NT)
            {
                switch (vs.Major)
                {
                    case 3:
                        name = "NT 3.51";
                        break;
                    case 4:
                        name = "NT 4.0";
                        break;
                    case 5:
                        name = (vs.Minor == 0 ? "2000" : "XP");
                        break;
                    case 6:
                        // Any 6.x minor version other than 0 is named "7".
                        name = (vs.Minor == 0 ? "Vista" : "7");
                        break;
                }
            }

            // This only gets the servie pack.  
            // >= Windows 2003 does not support Environment.OSVersion.ServicePack
            if (name != String.Empty)
            {
                name += getOSServicePackLegacy();
            }

            return name;
        }

        private static string getOSServicePackLegacy()
        {
            string sp = Environment.OSVersion.ServicePack;
            // A blank service pack string adds nothing; otherwise it is prefixed with a space.
            if (!String.IsNullOrEmpty(sp.Trim()))
            {
                return " " + sp;
            }
            return String.Empty;
        }

        /// <summary>
        /// Gets the OS architecture.
        /// </summary>
        /// <returns>The OS architecture.</returns>
        public static uint GetOSArchitecture()
        {
            uint architecture = 0;

            try
            {
                var searcher = new ManagementObjectSearcher("SELECT * FROM  Win32_OperatingSystem");

                foreach (ManagementObject os in searcher.Get())
                {
                    object osInfo = os.GetPropertyValue("OSArchitecture");

                    if (osInfo != null)
                    {
                        // Any OSArchitecture text containing "64" counts as 64-bit; anything else
                        // counts as 32.
                        architecture = (uint)(osInfo.ToString().Contains("64") ? 64 : 32);
                    }
                }
            }
            catch
            {
                // do nothing
            }

            if (architecture == 0)
            {
                architecture = getOSArchitectureLegacy();
            }

            return architecture;
        }

        private static uint getOSArchitectureLegacy()
        {
            uint architecture = 32;
            string processorInfo = Environment.GetEnvironmentVariable("PROCESSOR_ARCHITECTURE");

            if (!String.IsNullOrEmpty(processorInfo))
            {
                // Case-insensitive prefix match on "x86". Any other value counts as 64-bit, and a
                // missing variable defaults to 32.
                if (String.Compare(processorInfo, 0, "x86", 0, 3, true) == 0)
                {
                    architecture = 32;
                }
                else
                {
                    architecture = 64;
                }
            }

            return architecture;
        }

        /// <summary>
        /// Determines whether the version of the OS is Windows 7.
        /// </summary>
        /// <returns><c>True</c> if the version of the OS is Windows 7; otherwise, <c>false</c>.</returns>
        public static bool IsWin7()
        {
            Version ver = Environment.OSVersion.Version;
            // True for any 6.x version above 6.0, not only 7.
            return (ver.Major == 6) && (ver.Minor > 0);
        }
        #endregion

        #region RAM

        /// <summary>
        /// Gets the physical memeory size in MB.
        /// </summary>
        /// <returns>The physical memeory size in MB.</returns>
        public static int GetPhysicalMemeorySizeinMB()
        {
            ulong memSizeinKB = 0;
            var objWMIService = new
                ManagementObjectSearcher("SELECT Capacity FROM Win32_PhysicalMemory");

            foreach (ManagementObject result in objWMIService.Get())
            {
                // Each module's Capacity is in bytes; the modules are summed in KB.
                memSizeinKB += Convert.ToUInt64(result.Properties["Capacity"].Value) / 1024;
            }
            //conversion to MB
            ulong sizeInMB = memSizeinKB / 1024;
            
            return (int)sizeInMB;
        }
        #endregion
    }
}
