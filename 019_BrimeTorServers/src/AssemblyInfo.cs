using System.Reflection;
using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;

// General Information about an assembly is controlled through the following
// set of attributes. Change these attribute values to modify the information
// associated with an assembly.
[assembly: AssemblyTitle("BrimeTor.Servers.TemMicroscope")]
[assembly: AssemblyDescription("")]
[assembly: AssemblyConfiguration("")]
[assembly: AssemblyCompany("")]
[assembly: AssemblyProduct("BrimeTor.Servers.TemMicroscope")]
[assembly: AssemblyCopyright("Copyright ©  2023")]
[assembly: AssemblyTrademark("")]
[assembly: AssemblyCulture("")]

// Setting ComVisible to false makes the types in this assembly not visible
// to COM components.  If you need to access a type in this assembly from
// COM, set the ComVisible attribute to true on that type.
[assembly: ComVisible(false)]

// The following GUID is for the ID of the typelib if this project is exposed to COM
[assembly: Guid("19f884ac-3d6e-4540-82c0-c71b86dd69be")]

// Version information for an assembly consists of the following four values:
//
//      Major Version
//      Minor Version
//      Build Number
//      Revision
//
[assembly: AssemblyVersion("1.12.0.217")]
[assembly: AssemblyInformationalVersion("1.12.0.217 (master/f289e338)")]
[assembly: AssemblyFileVersion("1.12.0.217")]

// The tests reach the internal call handlers; NSubstitute proxies their internal interfaces.
[assembly: InternalsVisibleTo("BrimeTor.Servers.TemMicroscope.Tests")]
[assembly: InternalsVisibleTo("DynamicProxyGenAssembly2")]
