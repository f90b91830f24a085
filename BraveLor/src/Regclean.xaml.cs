using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Linq;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Threading;
using VTRegScan;

namespace BraveLor
{
    /// <summary>
    /// Interaction logic for Regclean.xaml
    /// </summary>
    public partial class Regclean : UserControl
    {
        private DBCON conDB;
        private RegScanner scanner = new RegScanner();
        private BackgroundWorker scanwork1 = new BackgroundWorker();
        private BackgroundWorker fixwork1 = new BackgroundWorker();

        public Regclean()
        {
            InitializeComponent();
            string str = DateTime.Now.ToString("dd-MM-yyyy-HH-mm-ss");
            conDB = new DBCON();
            conDB.Path = "C:\\Windows\\BraveLor\\Logfile\\" + str + ".text";
            scanwork1.DoWork += new DoWorkEventHandler(scanwork1_DoWork);
            scanwork1.RunWorkerCompleted += new RunWorkerCompletedEventHandler(scanwork1_RunWorkerCompleted);
            fixwork1.DoWork += new DoWorkEventHandler(fixwork1_DoWork);
            fixwork1.RunWorkerCompleted += new RunWorkerCompletedEventHandler(fixwork1_RunWorkerCompleted);
        }

        private void btnscan_Click_1(object sender, RoutedEventArgs e)
        {
            if (scanwork1.IsBusy != true && fixwork1.IsBusy != true)
            {
                listbox1.Items.Clear();
                scanfile.Content = "Scanning registry...";
                scanwork1.RunWorkerAsync();
            }
        }

        private void scanwork1_DoWork(object sender, DoWorkEventArgs e)
        {
            foreach (RegFinding finding in scanner.Scan())
            {
                listbox1.Dispatcher.BeginInvoke(DispatcherPriority.Normal, new Action(() => listbox1.Items.Add(finding)));
            }
        }

        private void scanwork1_RunWorkerCompleted(object sender, RunWorkerCompletedEventArgs e)
        {
            if (listbox1.Items.Count == 0)
            {
                scanfile.Content = "No registry problems found";
            }
            else
            {
                scanfile.Content = listbox1.Items.Count + " registry problems found";
            }
        }

        /// <summary>
        /// Gated like OptimizePanel's fix on the "Condition" and "Expire" values under
        /// HKCU\SOFTWARE\BraveLor\Protection; a missing key or bad date is swallowed by the catch.
        /// </summary>
        private void btnfix_Click_1(object sender, RoutedEventArgs e)
        {
            try
            {
                Microsoft.Win32.RegistryKey key = Microsoft.Win32.Registry.CurrentUser.OpenSubKey(@"SOFTWARE\BraveLor\Protection", true);
                string Trial = (key.GetValue("Condition").ToString());

                if (Trial == "Trial")
                {
                    string TrialcharDate = (key.GetValue("Expire").ToString());
                    string TodaycharDate = DateTime.Now.ToString("dd/MM/yyyy");
                    DateTime TrialDateVaule = DateTime.ParseExact(TrialcharDate, "dd/MM/yyyy", null);
                    DateTime TodayDateVaule = DateTime.ParseExact(TodaycharDate, "dd/MM/yyyy", null);
                    TimeSpan RemaningDays = TrialDateVaule - TodayDateVaule;
                    string d2 = RemaningDays.TotalDays.ToString();
                    if (d2 == "1" || d2 == "2" || d2 == "3" || d2 == "4" || d2 == "5" || d2 == "6" || d2 == "7" || d2 == "8" || d2 == "9" || d2 == "10"
                              || d2 == "11" || d2 == "12" || d2 == "13" || d2 == "14" || d2 == "15" || d2 == "16" || d2 == "17" || d2 == "18" || d2 == "19" || d2 == "20"
                              || d2 == "21" || d2 == "22" || d2 == "23" || d2 == "24" || d2 == "25" || d2 == "26" || d2 == "27" || d2 == "28" || d2 == "29" || d2 == "30")
                    {
                        startfix();
                    }
                    else
                    {
                        expiredmessage.Visibility = Visibility.Visible;
                    }
                }
                else if (Trial == "ACTIVATED")
                {
                    string activedate = (key.GetValue("Expire").ToString());
                    string Todaydate = DateTime.Now.ToString("dd/MM/yyyy");
                    DateTime activeDateVaule = DateTime.ParseExact(activedate, "dd/MM/yyyy", null);
                    DateTime todayDateValue = DateTime.ParseExact(Todaydate, "dd/MM/yyyy", null);
                    TimeSpan RemaningDays = activeDateVaule - todayDateValue;
                    string day = RemaningDays.TotalDays.ToString();
                    int actual = int.Parse(day.ToString());
                    if (!(0 > actual))
                    {
                        startfix();
                    }
                    else
                    {
                        expiredmessage.Visibility = Visibility.Visible;
                    }
                }
            }
            catch
            {
            }
        }

        private void startfix()
        {
            if (scanwork1.IsBusy != true && fixwork1.IsBusy != true)
            {
                if (listbox1.Items.Count == 0)
                {
                    scanfile.Content = "Nothing to fix";
                    return;
                }
                scanfile.Content = "Fixing registry...";
                fixwork1.RunWorkerAsync(listbox1.Items.Cast<RegFinding>().ToList());
            }
        }

        /// <summary>
        /// Fixes the findings one at a time so each deleted one is logged and dropped from the
        /// list; the ones that could not be deleted stay listed.
        /// </summary>
        private void fixwork1_DoWork(object sender, DoWorkEventArgs e)
        {
            int fixedcount = 0;
            foreach (RegFinding finding in (List<RegFinding>)e.Argument)
            {
                if (scanner.Fix(new RegFinding[] { finding }) == 1)
                {
                    fixedcount++;
                    conDB.InsertEntrie("Registry Fix", "-" + finding.ToString());
                    listbox1.Dispatcher.BeginInvoke(DispatcherPriority.Normal, new Action(() => listbox1.Items.Remove(finding)));
                }
            }
            e.Result = fixedcount;
        }

        private void fixwork1_RunWorkerCompleted(object sender, RunWorkerCompletedEventArgs e)
        {
            scanfile.Content = e.Result + " registry problems fixed";
        }

        private void expirebutton_Click_1(object sender, RoutedEventArgs e)
        {
            try
            {
                expiredmessage.Visibility = Visibility.Hidden;
            }
            catch
            {
            }
        }

        private void buynow_Click_1(object sender, RoutedEventArgs e)
        {
            try
            {
                System.Diagnostics.Process.Start("https://vendor-store.example/");
            }
            catch { }
        }
    }
}
