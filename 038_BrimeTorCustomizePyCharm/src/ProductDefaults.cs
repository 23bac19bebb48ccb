/*
 * Maps the selected product to the paths, names and text fragments that the steps and the
 * configuration file need. Every member reads Program.Params.Product on each access, so Params
 * must be set before any of them is used. Most getters return one value for BrimeTorSem and
 * another for BrimeTorTem, and throw for any other product. OldPythonInstallDirectories instead
 * yields nothing in that case. ReplacePlaceholders combines the lookups to fill a text template.
 */
using System.IO;

namespace BrimeTor.CustomizePyCharm
{
    public static class ProductDefaults
    {
        /// <summary>
        /// This reads the shared parameters live instead of caching them, so a change to
        /// Program.Params takes effect on the next lookup.
        /// </summary>
        private static Product Product => Program.Params.Product;

        /// <summary>
        /// This is a product subfolder of Program Files as the running process sees it. For a
        /// 32-bit process on 64-bit Windows that is the x86 Program Files folder.
        /// </summary>
        public static string InstallDirectoryDefault
        {
            get
            {
                if (Product == Product.BrimeTorSem)
                {
                    return Path.Combine(
                        System.Environment.GetFolderPath(System.Environment.SpecialFolder.ProgramFiles),
                        "Brimerel Scientific BrimeTor");
                }
                if (Product == Product.BrimeTorTem)
                {
                    return Path.Combine(
                        System.Environment.GetFolderPath(System.Environment.SpecialFolder.ProgramFiles),
                        "Brimerel Scientific BrimeTor TEM");
                }
                throw new System.Exception("Product type was not specified.");
            }
        }

        /// <summary>
        /// Prefers the directory given with -binaries, which ParseParameters has already made
        /// absolute. Otherwise it falls back to the product default, which throws only when no
        /// directory was given and the product is unknown.
        /// </summary>
        public static string InstallDirectorySpecified
        {
            get
            {
                if (Program.Params.InstallDirectory != null) { return Program.Params.InstallDirectory; }
                return InstallDirectoryDefault;
            }
        }

        /// <summary>
        /// This is a product folder under the machine-wide application data location. The template
        /// step reads UserTemplates from it, and Program writes PyCharmConfiguration.xml into it.
        /// </summary>
        public static string DataDirectory
        {
            get
            {
                if (Product == Product.BrimeTorSem)
                {
                    return Path.Combine(System.Environment.GetFolderPath(System.Environment.SpecialFolder.CommonApplicationData),
                                        "Brimerel Scientific BrimeTor");
                }
                if (Product == Product.BrimeTorTem)
                {
                    return Path.Combine(System.Environment.GetFolderPath(System.Environment.SpecialFolder.CommonApplicationData),
                                        "Brimerel Scientific BrimeTor TEM");
                }
                throw new System.Exception("Product type was not specified.");
            }
        }
        
        public static string PythonClientPackageName
        {
            get
            {
                if (Product == Product.BrimeTorSem)
                {
                    return "brimetor_sdb_microscope_client";
                }
                if (Product == Product.BrimeTorTem)
                {
                    return "brimetor_tem_microscope_client";
                }
                throw new System.Exception("Product type was not specified.");
            }
        }

        /// <summary>
        /// These are fixed absolute paths. They are not derived from the install directory or from
        /// -binaries, so a Python environment elsewhere is not reached through this value.
        /// </summary>
        public static string PythonInstallDirectory
        {
            get
            {
                if (Product == Product.BrimeTorSem)
                {
                    return @"C:\Program Files\Enthought\Python\envs\BrimeTor";
                }
                if (Product == Product.BrimeTorTem)
                {
                    return @"C:\RENDARIO\Python\EDM\envs\BrimeTor";
                }
                throw new System.Exception("Product type was not specified.");
            }
        }

        /// <summary>
        /// A lazy iterator that yields one path for SEM and nothing for any other product, and it
        /// does not throw for an unknown product.
        /// </summary>
        public static System.Collections.Generic.IEnumerable<string> OldPythonInstallDirectories
        {
            get
            {
                if (Product == Product.BrimeTorSem)
                {
                    yield return @"C:\Program Files\Python36\envs\BrimeTor";
                }
            }
        }

        /// <summary>
        /// Same path with forward slashes, e.g. C:/RENDARIO/Python/EDM/envs/BrimeTor for TEM.
        /// </summary>
        public static string PythonInstallDirectoryUnix
        {
            get
            {
                // Only backslashes are swapped, and spaces are kept: C:\Program
                // Files\Enthought\Python\envs\BrimeTor becomes C:/Program
                // Files/Enthought/Python/envs/BrimeTor.
                return PythonInstallDirectory.Replace(@"\", @"/");
            }
        }

        public static string PythonInterpreterName
        {
            get
            {
                if (Product == Product.BrimeTorSem)
                {
                    return "Python 3.8 (BrimeTor)";
                }
                if (Product == Product.BrimeTorTem)
                {
                    return "Python 3.11 (BrimeTor TEM)";
                }
                throw new System.Exception("Product type was not specified.");
            }
        }

        /// <summary>
        /// Because this is an iterator, the unknown-product exception is raised only when
        /// enumeration starts, not when the property is read.
        /// </summary>
        public static System.Collections.Generic.IEnumerable<string> OldPythonInterpreterNames
        {
            get
            {
                if (Product == Product.BrimeTorSem)
                {
                    yield return "Python 3.6 (BrimeTor)";
                }
                else if (Product == Product.BrimeTorTem)
                {
                    yield return "Python 3.6 (BrimeTor TEM)";
                    yield return "Python 3.8 (BrimeTor TEM)";
                }
                else
                {
                    throw new System.Exception("Product type was not specified.");
                }
            }
        }

        /// <summary>
        /// SEM takes the version at run time from the shared infrastructure configuration, while
        /// TEM uses a fixed string.
        /// </summary>
        public static string PythonVersion
        {
            get
            {
                if (Product == Product.BrimeTorSem)
                {
                    var pythonVersion = Common.CSharp.Utilities.InfraConfiguration.PythonVersion;
                    // Keeps the part before the first plus sign, so 3.8.10+abc gives 3.8.10. A
                    // value without a plus is returned whole.
                    var shortVersion = pythonVersion.Split('+')[0];
                    return shortVersion;
                }
                else if (Product == Product.BrimeTorTem)
                {
                    return "3.11.10";
                }
                throw new System.Exception("Product type was not specified.");
            }
        }

        /// <summary>
        /// Returns one XML entry element as text, which ReplacePlaceholders splices into the
        /// template at $(ToolkitDocumentationDefinition). The path is hard-coded under
        /// C:/ProgramData rather than built from DataDirectory, and {element.qname.slashes} is left
        /// literal.
        /// </summary>
        public static string ToolkitDocumentationDefinition
        {
            get
            {
                if (Product == Product.BrimeTorSem)
                {
                    return "<entry key=\"brimetor_toolkit\" value=\"file:///C:/ProgramData/Brimerel Scientific BrimeTor/ReferenceManual/{element.qname.slashes}.html\"/>";
                }
                if (Product == Product.BrimeTorTem)
                {
                    return "<entry key=\"brimetor_tem_toolkit\" value=\"file:///C:/ProgramData/Brimerel Scientific BrimeTor TEM/ReferenceManual/{element.qname.slashes}.html\"/>";
                }
                throw new System.Exception("Product type was not specified.");
            }
        }

        /// <summary>
        /// A new array is built on every read. Each name serves as both the source file name under
        /// UserTemplates and the target file name.
        /// </summary>
        public static string[] PyCharmTemplateNames
        {
            get
            {
                if (Product == Product.BrimeTorSem)
                {
                    return new string[] { "BrimeTor File.py", "BrimeTor File With Examples.py" };
                }

                if (Product == Product.BrimeTorTem)
                {
                    return new string[] { "BrimeTor TEM File.py", "BrimeTor TEM File With Examples.py" };
                }
                throw new System.Exception("Product type was not specified.");
            }
        }
                
        /// <summary>
        /// Every property is evaluated before any replacement runs, so this throws for an unknown
        /// product even when the text has no placeholders. The replacements run one after another
        /// on the growing result. Because of that, a substituted value that itself contained a
        /// later placeholder would be replaced as well.
        /// </summary>
        public static string ReplacePlaceholders(string text)
        {
            return text.Replace("$(PythonInterpreterName)", PythonInterpreterName)
                    .Replace("$(PythonVersion)", PythonVersion)
                    .Replace("$(PythonInstallDirectoryUnix)", PythonInstallDirectoryUnix)
                    .Replace("$(PythonInstallDirectory)", PythonInstallDirectory)
                    .Replace("$(PythonClientPackageName)", PythonClientPackageName)
                    .Replace("$(ProductDataDirectory)", DataDirectory)
                    .Replace("$(ToolkitDocumentationDefinition)", ToolkitDocumentationDefinition)
                    .Replace("$(ProductInstallDirectory)", InstallDirectorySpecified);
        }
    }
}
