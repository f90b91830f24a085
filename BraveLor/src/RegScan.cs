using System;
using System.Collections.Generic;
using System.IO;
using Microsoft.Win32;

namespace VTRegScan
{
    /// <summary>
    /// One registry entry that points at a file or folder no longer on disk. Value is the name of
    /// the Run value, or null for an Uninstall subkey, which is deleted whole.
    /// </summary>
    public class RegFinding
    {
        public RegistryKey Hive { get; set; }
        public string Key { get; set; }
        public string Value { get; set; }
        public string MissingPath { get; set; }

        public override string ToString()
        {
            string name = Hive.Name + "\\" + Key;
            if (Value != null)
            {
                name = name + " : " + Value;
            }
            return name + " -> " + MissingPath;
        }
    }

    /// <summary>
    /// Finds startup (Run) values and Uninstall subkeys under HKCU and HKLM whose target is
    /// missing, and deletes the findings it is handed.
    /// </summary>
    public class RegScanner
    {
        public const string RunKey = @"SOFTWARE\Microsoft\Windows\CurrentVersion\Run";
        public const string UninstallKey = @"SOFTWARE\Microsoft\Windows\CurrentVersion\Uninstall";

        public List<RegFinding> Scan()
        {
            List<RegFinding> findings = new List<RegFinding>();
            foreach (RegistryKey hive in new RegistryKey[] { Registry.CurrentUser, Registry.LocalMachine })
            {
                ScanRun(hive, findings);
                ScanUninstall(hive, findings);
            }
            return findings;
        }

        private void ScanRun(RegistryKey hive, List<RegFinding> findings)
        {
            try
            {
                using (RegistryKey key = hive.OpenSubKey(RunKey))
                {
                    if (key == null)
                    {
                        return;
                    }
                    foreach (string name in key.GetValueNames())
                    {
                        object data = key.GetValue(name);
                        string path = ProgramPath(data == null ? null : data.ToString());
                        if (IsMissing(path))
                        {
                            findings.Add(new RegFinding { Hive = hive, Key = RunKey, Value = name, MissingPath = path });
                        }
                    }
                }
            }
            catch
            {
            }
        }

        private void ScanUninstall(RegistryKey hive, List<RegFinding> findings)
        {
            try
            {
                using (RegistryKey key = hive.OpenSubKey(UninstallKey))
                {
                    if (key == null)
                    {
                        return;
                    }
                    foreach (string name in key.GetSubKeyNames())
                    {
                        try
                        {
                            using (RegistryKey sub = key.OpenSubKey(name))
                            {
                                if (sub == null)
                                {
                                    continue;
                                }
                                object location = sub.GetValue("InstallLocation");
                                string path = location == null ? "" : Environment.ExpandEnvironmentVariables(location.ToString().Trim().Trim('"'));
                                if (path == "")
                                {
                                    object uninstall = sub.GetValue("UninstallString");
                                    path = ProgramPath(uninstall == null ? null : uninstall.ToString());
                                }
                                if (IsMissing(path))
                                {
                                    findings.Add(new RegFinding { Hive = hive, Key = UninstallKey + "\\" + name, MissingPath = path });
                                }
                            }
                        }
                        catch
                        {
                        }
                    }
                }
            }
            catch
            {
            }
        }

        /// <summary>
        /// The program file of a command line: the quoted part if it starts with a quote, else
        /// everything up to and including the first ".exe", else the whole line.
        /// </summary>
        public static string ProgramPath(string command)
        {
            if (command == null)
            {
                return "";
            }
            string path = Environment.ExpandEnvironmentVariables(command.Trim());
            if (path.StartsWith("\""))
            {
                int end = path.IndexOf('"', 1);
                return end > 0 ? path.Substring(1, end - 1) : path.Substring(1);
            }
            int exe = path.IndexOf(".exe", StringComparison.OrdinalIgnoreCase);
            if (exe >= 0)
            {
                return path.Substring(0, exe + 4);
            }
            return path;
        }

        /// <summary>
        /// Only a full path can be missing; a bare name such as "MsiExec.exe" is found through
        /// the search path and is left alone.
        /// </summary>
        private static bool IsMissing(string path)
        {
            try
            {
                return path != "" && Path.IsPathRooted(path) && !File.Exists(path) && !Directory.Exists(path);
            }
            catch
            {
                return false;
            }
        }

        /// <summary>
        /// Deletes each finding: the Run value, or the whole Uninstall subkey. A key that cannot be
        /// opened or deleted, or is already gone, is skipped. Returns how many were deleted.
        /// </summary>
        public int Fix(IEnumerable<RegFinding> findings)
        {
            int fixedcount = 0;
            foreach (RegFinding finding in findings)
            {
                try
                {
                    if (finding.Value != null)
                    {
                        using (RegistryKey key = finding.Hive.OpenSubKey(finding.Key, true))
                        {
                            if (key == null)
                            {
                                continue;
                            }
                            key.DeleteValue(finding.Value);
                        }
                    }
                    else
                    {
                        finding.Hive.DeleteSubKeyTree(finding.Key);
                    }
                    fixedcount++;
                }
                catch
                {
                }
            }
            return fixedcount;
        }
    }
}
