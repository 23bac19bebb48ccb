/*
 * Helpers for picking which user folders to customize. One lists profile folders from the Windows
 * registry. The other asks whether code access permissions allow writing to a path.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Security;
using System.Security.Permissions;

namespace BrimeTor.CustomizePyCharm.Tools
{
    public static class CommonTools
    {
        /// <summary>
        /// Reads ProfileImagePath from each SID key under ProfileList and keeps only paths that
        /// contain Users, matched case-sensitively. Keys that cannot be opened or have no such
        /// value are skipped.
        /// </summary>
        public static List<string> GetUserFolderPathForAllUsers()
        {
            var result = new List<string>();
            // Get all Users
            string[] allUserSids;
            var key = Microsoft.Win32.Registry.LocalMachine.OpenSubKey(@"SOFTWARE\Microsoft\Windows NT\CurrentVersion\ProfileList\");
            allUserSids = key.GetSubKeyNames();
            foreach (var sid in allUserSids)
            {
                using (var userkey = Microsoft.Win32.Registry.LocalMachine.OpenSubKey(@"SOFTWARE\Microsoft\Windows NT\CurrentVersion\ProfileList\" + sid + "\\"))
                {
                    if (userkey != null)
                    {
                        var value = userkey.GetValue("ProfileImagePath");
                        if (value != null && value.ToString().Contains("Users"))
                        {
                            result.Add(value.ToString());
                        }
                    }
                }
            }
            return result;
        }


        /// <summary>
        /// The argument is treated as a file system path. The result compares a write permission on
        /// that path with the current AppDomain's permission set, and it does not inspect the
        /// folder's access rules.
        /// </summary>
        public static bool HasWriteAccess(string user)
        {
            PermissionSet permSet = new PermissionSet(PermissionState.None);
            FileIOPermission writePermission = new
            FileIOPermission(FileIOPermissionAccess.Write, user);
            permSet.AddPermission(writePermission);

            return permSet.IsSubsetOf(AppDomain.CurrentDomain.PermissionSet);
        }
    }
}
