/*
 * Parses a command's list of pending package changes into per-kind lists for a confirmation view.
 * The constructor drops null and empty lines, then one pass walks the rest in order: a line naming
 * a change kind switches the current section, a line with "Total" sets the download size text, and
 * any other line except the "Do you" prompt is split on whitespace and added to the current
 * section's list.
 */
using BrimeTor.PackageManager.Common;
using System;
using System.Collections.Generic;
using System.Linq;

namespace BrimeTor.PackageManager.ViewModels
{
    public class ConfirmActionViewModel : ViewModel
    {
        public string TotalDownloadSize { get; private set; }
        public string Heading { get; private set; }

        public List<Tuple<string, string>> ToBeInstalled { get; set; }
        public List<Tuple<string, string>> ToBeRemoved { get; set; }
        public List<Tuple<string, string, string, string>> ToBeUpgraded { get; set; }
        public List<Tuple<string, string, string, string>> ToBeDowngraded { get; set; }


        public ConfirmActionViewModel(List<string> commandOutput, string heading=null)
        {
            Heading = heading;
            ToBeInstalled = new List<Tuple<string, string>>();
            ToBeRemoved = new List<Tuple<string, string>>();
            ToBeUpgraded = new List<Tuple<string, string, string, string>>();
            ToBeDowngraded = new List<Tuple<string, string, string, string>>();
            commandOutput = commandOutput.Where(s => !string.IsNullOrEmpty(s)).ToList();
            CreateChangesLists(commandOutput);
        }


        private void CreateChangesLists(List<string> commandOutput)
        {
            // Lines before the first section keyword keep state at -1, match no case, and are
            // dropped.
            int state = -1; //-1- noting. 0 - to be installed,  1 - to be removed, 2-to be upgraded and 3- to be downgraded.
            foreach (string line in commandOutput)
            {
                // Keywords are substring tests tried in this order, so a line holding both
                // "installed" and "removed" is taken as an installed header, and a package line
                // containing a keyword switches the section instead of being listed.
                if (line.Contains("installed"))
                {
                    state = 0;
                }
                else if (line.Contains("removed"))
                {
                    state = 1;
                }
                else if (line.Contains("updated"))
                {
                    state = 2;
                }
                else if (line.Contains("downgraded"))
                {
                    state = 3;
                }
                else if (line.Contains("Total"))
                {
                    // Units are renamed, so a line ending " 12 KiB" ends " 12 kB."; a later Total
                    // line replaces the earlier text.
                    TotalDownloadSize = line.Replace(" KiB", " kB.").Replace(" MiB", " MB.");
                }
                else if (!line.Contains("Do you"))
                {
                    // A null separator array splits on any whitespace, and removing empty entries
                    // makes runs of spaces count as one break.
                    string[] splitLines = line.Split(null as char[], StringSplitOptions.RemoveEmptyEntries);
                    switch (state)
                    {
                        case 0:
                            // Installed and removed rows keep the first two fields; a row with
                            // fewer than two fields throws IndexOutOfRangeException.
                            ToBeInstalled.Add(new Tuple<string, string>(splitLines[0], splitLines[1]));
                            break;
                        case 1:
                            ToBeRemoved.Add(new Tuple<string, string>(splitLines[0], splitLines[1]));
                            break;
                        case 2:
                            // Upgrade and downgrade rows take the first four fields in order and
                            // ignore any extra ones.
                            ToBeUpgraded.Add(new Tuple<string, string, string, string>(splitLines[0], splitLines[1], splitLines[2], splitLines[3]));
                            break;
                        case 3:
                            ToBeDowngraded.Add(new Tuple<string, string, string, string>(splitLines[0], splitLines[1], splitLines[2], splitLines[3]));
                            break;

                    }
                }
            }
        }

    }
}
