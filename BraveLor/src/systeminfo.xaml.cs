using System;
using System.Management;
using System.Windows;

namespace BraveLor
{
    /// <summary>
    /// Interaction logic for systeminfo.xaml
    /// </summary>
    public partial class systeminfo : Window
    {
        public systeminfo()
        {
            InitializeComponent();
        }

        private void Window_Loaded_1(object sender, RoutedEventArgs e)
        {
            try
            {
                foreach (ManagementObject mo in new ManagementObjectSearcher("SELECT Caption, Version FROM Win32_OperatingSystem").Get())
                {
                    lblos.Content = "Operating System: " + mo["Caption"];
                    lblversion.Content = "Version: " + mo["Version"];
                }
                foreach (ManagementObject mo in new ManagementObjectSearcher("SELECT Name FROM Win32_Processor").Get())
                {
                    lblprocessor.Content = "Processor: " + mo["Name"];
                }
                foreach (ManagementObject mo in new ManagementObjectSearcher("SELECT Name, UserName, TotalPhysicalMemory FROM Win32_ComputerSystem").Get())
                {
                    // TotalPhysicalMemory is in bytes.
                    double gb = Convert.ToDouble(mo["TotalPhysicalMemory"]) / (1024 * 1024 * 1024);
                    lblmemory.Content = "Installed Memory: " + gb.ToString("0.0") + " GB";
                    lblcomputer.Content = "Computer Name: " + mo["Name"];
                    lbluser.Content = "User: " + mo["UserName"];
                }
            }
            catch
            { }
        }

        private void btnclose_Click_1(object sender, RoutedEventArgs e)
        {
            Close();
        }
    }
}
