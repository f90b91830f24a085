using System;
using System.IO;
using System.Linq;
using Microsoft.Win32;
using VTRegScan;
using Xunit;

namespace BraveLor.Tests
{
    public class RegScanTests
    {
        // Mono's emulated registry stores key names in lower case, and closing one handle to a
        // key ends every other open handle to it, so keys are opened afresh for each step.
        private readonly string tag = "bravelortest-" + Guid.NewGuid().ToString("N");

        [Fact]
        public void ScanFindsEntriesWithMissingTargetsAndFixDeletesOnlyThose()
        {
            string gone = Path.Combine(Path.GetTempPath(), tag, "gone.exe");
            string present = typeof(RegScanTests).Assembly.Location;
            try
            {
                using (RegistryKey run = Registry.CurrentUser.CreateSubKey(RegScanner.RunKey))
                {
                    run.SetValue(tag + "-gone", "\"" + gone + "\" /min");
                    run.SetValue(tag + "-present", "\"" + present + "\" /min");
                    run.SetValue(tag + "-bare", "MsiExec.exe /x");
                }
                Uninstall(tag + "-gonedir", "InstallLocation", Path.GetDirectoryName(gone));
                Uninstall(tag + "-goneexe", "UninstallString", gone + " /uninstall");
                Uninstall(tag + "-present", "InstallLocation", Path.GetDirectoryName(present));

                RegScanner scanner = new RegScanner();
                var mine = scanner.Scan().Where(f => f.Hive == Registry.CurrentUser && f.ToString().Contains(tag)).ToList();

                Assert.Equal(new[] { tag + "-gone", tag + "-gonedir", tag + "-goneexe" },
                    mine.Select(f => f.Value ?? Path.GetFileName(f.Key.Replace('\\', '/'))).OrderBy(n => n, StringComparer.Ordinal));
                Assert.Equal(gone, mine.Single(f => f.Value == tag + "-gone").MissingPath);

                Assert.Equal(3, scanner.Fix(mine));
                Assert.Equal(0, scanner.Fix(mine));
                Assert.Equal(new[] { tag + "-bare", tag + "-present" }, Left(true));
                Assert.Equal(new[] { tag + "-present" }, Left(false));
            }
            finally
            {
                using (RegistryKey run = Registry.CurrentUser.OpenSubKey(RegScanner.RunKey, true))
                    foreach (string name in Left(true))
                        run.DeleteValue(name);
                foreach (string name in Left(false))
                    Registry.CurrentUser.DeleteSubKeyTree(RegScanner.UninstallKey + "\\" + name);
            }
        }

        private void Uninstall(string name, string value, string data)
        {
            using (RegistryKey key = Registry.CurrentUser.CreateSubKey(RegScanner.UninstallKey + "\\" + name))
                key.SetValue(value, data);
        }

        private string[] Left(bool run)
        {
            using (RegistryKey key = Registry.CurrentUser.OpenSubKey(run ? RegScanner.RunKey : RegScanner.UninstallKey))
                return (run ? key.GetValueNames() : key.GetSubKeyNames())
                    .Where(n => n.StartsWith(tag)).OrderBy(n => n, StringComparer.Ordinal).ToArray();
        }
    }
}
