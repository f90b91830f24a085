using System.Windows;
using Microsoft.Win32;

namespace BraveLor
{
    /// <summary>
    /// Interaction logic for ToolReset.xaml
    /// </summary>
    public partial class ToolReset : Window
    {
        public ToolReset()
        {
            InitializeComponent();
        }

        /// <summary>
        /// Puts the Optimize toggles back to their defaults and clears the scan record. The
        /// licence values (Condition, Install, Expire, Installsend, Mac) and the folder Password
        /// are left as they are.
        /// </summary>
        private void btnyes_Click_1(object sender, RoutedEventArgs e)
        {
            try
            {
                Properties.Settings.Default.Reset();
                Properties.Settings.Default.Save();

                RegistryKey rkr = Registry.CurrentUser.CreateSubKey(@"SOFTWARE\BraveLor\Protection");
                rkr.DeleteValue("LastScan", false);
                rkr.DeleteValue("Scan", false);
                rkr.SetValue("Day", "");
                rkr.SetValue("SystemFile", "0");
                rkr.SetValue("WindowsFile", "0");
                rkr.SetValue("UtilitiesFile", "0");
            }
            catch
            { }
            Close();
        }

        private void btnno_Click_1(object sender, RoutedEventArgs e)
        {
            Close();
        }
    }
}
