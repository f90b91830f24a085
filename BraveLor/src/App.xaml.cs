using System.Linq;
using System.Net.NetworkInformation;
using System.Windows;
using Microsoft.Win32;

namespace BraveLor
{
    /// <summary>
    /// Interaction logic for App.xaml
    /// </summary>
    public partial class App : Application
    {
        /// <summary>
        /// Writes the first-start values that the screens read before anything else sets them.
        /// Only missing values are written; Condition, Install and Expire are left to the server
        /// sync and the key entry.
        /// </summary>
        protected override void OnStartup(StartupEventArgs e)
        {
            try
            {
                RegistryKey rk = Registry.CurrentUser.CreateSubKey(@"SOFTWARE\BraveLor\Protection");
                NetworkInterface nic = NetworkInterface.GetAllNetworkInterfaces().FirstOrDefault(n => n.OperationalStatus == OperationalStatus.Up && n.NetworkInterfaceType != NetworkInterfaceType.Loopback);
                string[,] firstvalues =
                {
                    { "Installsend", "off" },
                    { "Mac", nic == null ? "" : nic.GetPhysicalAddress().ToString() },
                    { "Password", "Nemesis" },
                    { "Day", "" },
                    { "SystemFile", "0" },
                    { "WindowsFile", "0" },
                    { "UtilitiesFile", "0" }
                };
                for (int i = 0; i < firstvalues.GetLength(0); i++)
                {
                    if (rk.GetValue(firstvalues[i, 0]) == null)
                    {
                        rk.SetValue(firstvalues[i, 0], firstvalues[i, 1]);
                    }
                }
            }
            catch
            { }
            base.OnStartup(e);
        }
    }
}
