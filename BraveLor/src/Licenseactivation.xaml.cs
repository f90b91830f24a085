/*
 * A borderless window that shows the license's install date, expiry date and days remaining, all
 * read from the HKCU SOFTWARE\BraveLor\Protection registry key. When the window loads, showdate
 * fills the two date labels and then dayleft fills lblday. Each opens the key on its own and
 * swallows any exception, so a missing key or value leaves the labels as they are. getCPUID reads
 * the first processor ID through WMI and caches it in cpuInfo. Clicking the grid closes the
 * window, and dragging the stack panel moves it.
 */
using System;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Input;
using System.Management;
using Microsoft.Win32;
using System.Timers;

namespace BraveLor
{
    /// <summary>
    /// Interaction logic for Licenseactivation.xaml
    /// </summary>
    public partial class licenseactivation : Window
    {
        /// <summary>
        /// Holds the first processor ID once getCPUID has read it; because getCPUID assigns only
        /// while this is empty, later calls return the cached value.
        /// </summary>
        string cpuInfo = "";
        public licenseactivation()
        {
            InitializeComponent();

        }

      
        private void Window_Loaded_1(object sender, RoutedEventArgs e)
        {
            // Runs before dayleft; since each has its own try/catch, a failure in one does not
            // stop the other.
            showdate();
            dayleft();
        }
        public void showdate()
        {


            try
            {
                // If the key or either value is missing, the resulting null reference lands in the
                // empty catch and both labels keep their XAML content.
                RegistryKey key = Registry.CurrentUser.OpenSubKey(@"SOFTWARE\BraveLor\Protection", true);
                string instaldate = key.GetValue("Install").ToString();
                string enddate = key.GetValue("Expire").ToString();
                lblinstalldate.Content = instaldate.ToString();
                lblenddate.Content = enddate.ToString();

            }
            catch
            {

            }
        }
        public void dayleft()
        {
            try
            {
                string name = ("Condition");
                // dayleft only updates lblday when a Condition value exists under the key;
                // otherwise the label is left untouched.
                if ((Registry.CurrentUser.OpenSubKey(@"SOFTWARE\BraveLor\Protection").GetValue(name)) != null)
                {
                    RegistryKey key = Registry.CurrentUser.OpenSubKey(@"SOFTWARE\BraveLor\Protection", true);

                    string endate = key.GetValue("Expire").ToString();
                    // Formatting today and parsing it back drops the time of day, so both dates
                    // are midnights and TotalDays is a whole number whose text Int32.Parse
                    // accepts.
                    string a = DateTime.Now.ToString("dd/MM/yyyy");
                    DateTime enddate = DateTime.ParseExact(endate, "dd/MM/yyyy", null);
                    DateTime startdate = DateTime.ParseExact(a, "dd/MM/yyyy", null);
                    TimeSpan t = enddate - startdate;
                    string dayl = t.TotalDays.ToString();
                    int count = Int32.Parse(dayl);
                    // If Expire is three days ahead, count is 3 and the label reads "You have 3
                    // day left"; on the expiry day count is 0 and still counts as left; a day
                    // later -1 gives the expired text.
                    if (0 <= count)
                    {
                        lblday.Content = "You have " + count + " day left";

                    }
                    else
                    {
                        lblday.Content = "Activated Version Expired";
                    }


                }
            }
            catch (Exception e1)
            {

            }
        }
        private String getCPUID()
        {
            ManagementClass mc = new ManagementClass("win32_processor");

            ManagementObjectCollection moc = mc.GetInstances();

            foreach (ManagementObject mo in moc)
            {
                if (cpuInfo == "")
                {
                    //Get only the first CPU's ID
                    cpuInfo = mo.Properties["processorID"].Value.ToString();
                    break;
                }
            }
            // Returns the cached ID, or an empty string when WMI yields no processor.
            return cpuInfo;
        }



        private void Grid_MouseLeftButtonDown_1(object sender, MouseButtonEventArgs e)
        {
            this.Close();
        }

        private void StackPanel_MouseMove_1(object sender, MouseEventArgs e)
        {
            // DragMove needs the left button to be down, which this check ensures.
            if (e.LeftButton == MouseButtonState.Pressed)
            {
                this.DragMove();
            }
        }


    }
}
