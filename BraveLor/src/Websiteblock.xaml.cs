using System;
using System.IO;
using System.Collections.Generic;
using System.Data;
using System.Linq;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Documents;
using System.Windows.Input;
using Microsoft.Win32;
using System.Security.Principal;
using System.Diagnostics;
using System.Data.SQLite;
using System.Windows.Threading;
using System.Globalization;


namespace BraveLor
{
    /// <summary>
    /// Interaction logic for Websiteblock.xaml
    /// </summary>
    public partial class WebsiteBlock : UserControl
    {

        public class Test
        {
            private string _websitename;
            private string _websitename2;
            private string _websitename3;

            public string Test1
            {
                get { return _websitename; }
                set { _websitename = value; }
            }

            public string Test2
            {
                get { return _websitename2; }
                set { _websitename2 = value; }
            }

            public string Test3
            {
                get { return _websitename3; }
                set { _websitename3 = value; }
            }
        }

        string siteurl;

        public WebsiteBlock()
        {
            this.InitializeComponent();

            this.ModalDialog.SetParent(this.ModalDialogParent);
        }

        private void UserControl_Loaded_1(object sender, RoutedEventArgs e)
        {
            load();

        }


        #region load

        public void load()
        {
            try
            {
                int i = 0;
                
                listbox1.Items.Clear();

                string s = "\\hosts";

                string path = Environment.GetFolderPath(Environment.SpecialFolder.System) + @"\drivers\etc" + s;

                string sourcePath = @"C:\Windows\BraveLor\hosts";

                if (File.Exists(path))
                {
                    IEnumerable<string> entries = File.ReadLines(path).Where(line => line.Contains("www."));

                    foreach (var entry in entries)
                    {
                        string web = entry.Substring(14);

                        Test t = new Test() { Test1 = web, Test2 = web };
                        listbox1.Items.Add(t);
                        i = i + 1;
                    }

                    if (i == 0)
                    {
                        shadow.Visibility = Visibility.Visible;
                    }
                    else
                    {
                        shadow.Visibility = Visibility.Collapsed;
                    }
                }
                else
                {
                    File.Copy(sourcePath, path);
                    shadow.Visibility = Visibility.Visible;
                }


            }
            catch { }
        }
        #endregion


        #region block
        private void btnblock_MouseLeftButtonDown_1(object sender, MouseButtonEventArgs e)
        {
            try
            {
                RegistryKey skey = Registry.CurrentUser.OpenSubKey("SOFTWARE\\BraveLor\\Protection", true);
                String strckunch = skey.GetValue("Condition").ToString();
                if (strckunch == "Trial")
                {
                    string expdate = skey.GetValue("Expire").ToString();
                    string cudate = DateTime.Now.ToString("dd/MM/yyyy");

                    DateTime date1 = DateTime.ParseExact(expdate, "dd/MM/yyyy", null);
                    DateTime date2 = DateTime.ParseExact(cudate, "dd/MM/yyyy", null);

                    TimeSpan date4 = date1 - date2;

                    String ddaate = date4.TotalDays.ToString();

                    if (ddaate == "1" || ddaate == "2" || ddaate == "3" || ddaate == "4" || ddaate == "5" || ddaate == "6" || ddaate == "7" || ddaate == "8" || ddaate == "9" || ddaate == "10" || ddaate == "11" || ddaate == "12" || ddaate == "13" || ddaate == "14" || ddaate == "15" || ddaate == "16" || ddaate == "17" || ddaate == "18" || ddaate == "19" || ddaate == "20" || ddaate == "21" || ddaate == "22" || ddaate == "23" || ddaate == "24" || ddaate == "25" || ddaate == "26" || ddaate == "27" || ddaate == "28" || ddaate == "29" || ddaate == "30")
                    {
                        block();
                    }
                    else
                    {
                        expiredmessage.Visibility = Visibility.Visible;
                    }
                }
                else if (strckunch == "ACTIVATED")
                {
                    string expdate = skey.GetValue("Expire").ToString();
                    string cudate = DateTime.Now.ToString("dd/MM/yyyy");

                    DateTime date1 = DateTime.ParseExact(expdate, "dd/MM/yyyy", null);
                    DateTime date2 = DateTime.ParseExact(cudate, "dd/MM/yyyy", null);

                    TimeSpan date4 = date1 - date2;

                    String ddaate = date4.TotalDays.ToString();

                    int dated = Int32.Parse(ddaate);
                    if (0 > dated)
                    {
                        expiredmessage.Visibility = Visibility.Visible;
                    }
                    else
                    {
                        block();
                    }
                }
            }
            catch { }
        }
        #endregion



        #region MsgBox
        public void block()
        {
            try
            {

                String siteText = txturl.Text;
                if (siteText.StartsWith("http://") || siteText.StartsWith("https://"))
                {

                    string error = "Put URL in this format(www.xyz.com)";
                    this.ModalDialog.ShowHandlerDialog(error);
                    return;
                }
                string s = "\\hosts";

                string path = Environment.GetFolderPath(Environment.SpecialFolder.System) + @"\drivers\etc" + s;


                listbox1.Items.Clear();

                if (txturl.Text == null || txturl.Text == "")
                {
                    string error = "Website URL Can't be balnk";
                    this.ModalDialog.ShowHandlerDialog(error);
                    show();
                }
                else
                {
                    int i = 0;

                    // Open the file to read from.

                    IEnumerable<string> matches = File.ReadLines(path).Where(line => line.Contains(txturl.Text));
                    foreach (var match in matches)
                    {
                        i = i + 1;
                    }

                    if (i == 0)
                    {

                        if (txturl.Text[0] == 'w' && txturl.Text[1] == 'w' && txturl.Text[2] == 'w' && txturl.Text[3] == '.')
                        {
                            siteurl = "\n 127.0.0.1    " + txturl.Text;
                        }
                        else
                        {
                            siteurl = "\n 127.0.0.1    " + "www." + txturl.Text;
                        }
                        StreamWriter sw = new StreamWriter(@path, true);
                        sw.Write(siteurl);
                        sw.Close();

                        string error = txturl.Text + " is Blocked";
                        this.ModalDialog.ShowHandlerDialog(error);
                        txturl.Text = "";
                        show();
                    }
                    else
                    {
                        string error = txturl.Text + " Is Already Exist";
                        this.ModalDialog.ShowHandlerDialog(error);
                        txturl.Text = "";
                        show();
                    }



                }
            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.Message);
            }
        }

        #endregion





        void KillProcess(string ProcessName)
        {
            ProcessName = ProcessName.ToLower();
            Process[] procs = Process.GetProcesses();
            for (int i = 0; i < procs.Length; i++)
            {
                Process proc = procs[i];
                if (proc.ProcessName.ToLower().StartsWith(ProcessName)) proc.Kill();
            }
        }

        public void show()
        {
            try
            {

                int i = 0;

                listbox1.Items.Clear();

                string s = "\\hosts";

                string path = Environment.GetFolderPath(Environment.SpecialFolder.System) + @"\drivers\etc" + s;

                IEnumerable<string> entries = File.ReadLines(path).Where(line => line.Contains("www."));

                foreach (var entry in entries)
                {
                    string web = entry.Substring(14);

                    Test t = new Test() { Test1 = web, Test2 = web };
                    listbox1.Items.Add(t);
                    i = i + 1;
                }

                if (i == 0)
                {
                    shadow.Visibility = Visibility.Visible;
                }
                else
                {
                    shadow.Visibility = Visibility.Collapsed;
                }


            }
            catch { }
        }




        private void CheckBoxZone_Checked_1(object sender, RoutedEventArgs e)
        {
            CheckBox cbx = (CheckBox)sender;
            String content = cbx.Content.ToString();

            String status = "Yes";

            Mainclass.insertwebsite(content, status);
        }

        private void CheckBoxZone_Unchecked_1(object sender, RoutedEventArgs e)
        {
            CheckBox cbx = (CheckBox)sender;
            String content = cbx.Content.ToString();

            Mainclass.deletewebsite(content);
        }

        private void btnunblock_MouseLeftButtonDown_1(object sender, MouseButtonEventArgs e)
        {
            try
            {

                RegistryKey skey = Registry.CurrentUser.OpenSubKey("SOFTWARE\\BraveLor\\Protection", true);
                String strckunch = skey.GetValue("Condition").ToString();
                if (strckunch == "Trial")
                {
                    string expdate = skey.GetValue("Expire").ToString();
                    string cudate = DateTime.Now.ToString("dd/MM/yyyy");

                    DateTime date1 = DateTime.ParseExact(expdate, "dd/MM/yyyy", null);
                    DateTime date2 = DateTime.ParseExact(cudate, "dd/MM/yyyy", null);

                    TimeSpan date4 = date1 - date2;

                    String ddaate = date4.TotalDays.ToString();

                    if (ddaate == "1" || ddaate == "2" || ddaate == "3" || ddaate == "4" || ddaate == "5" || ddaate == "6" || ddaate == "7" || ddaate == "8" || ddaate == "9" || ddaate == "10" || ddaate == "11" || ddaate == "12" || ddaate == "13" || ddaate == "14" || ddaate == "15" || ddaate == "16" || ddaate == "17" || ddaate == "18" || ddaate == "19" || ddaate == "20" || ddaate == "21" || ddaate == "22" || ddaate == "23" || ddaate == "24" || ddaate == "25" || ddaate == "26" || ddaate == "27" || ddaate == "28" || ddaate == "29" || ddaate == "30")
                    {
                        string Webname = "Yes";
                        DataTable getweb = Mainclass.getwebsite(Webname);

                        if (getweb.Rows.Count > 0)
                        {
                            foreach (DataRow row in getweb.Rows)
                            {
                                string site = row["Websitename"].ToString();
                                unblock(site);

                            }
                            string error = "Website is Unblock";
                            this.ModalDialog.ShowHandlerDialog(error);
                            show();
                        }
                        else
                        {
                            string error = "Please Select Checkbox";
                            this.ModalDialog.ShowHandlerDialog(error);
                            show();
                        }
                    }
                    else
                    {
                        expiredmessage.Visibility = Visibility.Visible;
                    }
                }
                else if (strckunch == "ACTIVATED")
                {
                    string expdate = skey.GetValue("Expire").ToString();
                    string cudate = DateTime.Now.ToString("dd/MM/yyyy");

                    DateTime date1 = DateTime.ParseExact(expdate, "dd/MM/yyyy", null);
                    DateTime date2 = DateTime.ParseExact(cudate, "dd/MM/yyyy", null);

                    TimeSpan date4 = date1 - date2;

                    String ddaate = date4.TotalDays.ToString();

                    int dated = Int32.Parse(ddaate);
                    if (0 > dated)
                    {
                        expiredmessage.Visibility = Visibility.Visible;
                    }
                    else
                    {
                        string Webname = "Yes";
                        DataTable getweb = Mainclass.getwebsite(Webname);

                        if (getweb.Rows.Count > 0)
                        {
                            foreach (DataRow row in getweb.Rows)
                            {
                                string site = row["Websitename"].ToString();
                                unblock(site);

                            }
                            string error = "Website is Unblock";
                            this.ModalDialog.ShowHandlerDialog(error);
                            show();
                        }
                        else
                        {
                            string error = "Please Select Checkbox";
                            this.ModalDialog.ShowHandlerDialog(error);
                            show();
                        }
                    }
                }
            }
            catch { }
        }




        #region unblock
        public void unblock(string site)
        {
            try
            {


                listbox1.Items.Clear();



                int i = 0;


                string s = "\\hosts";

                string path = Environment.GetFolderPath(Environment.SpecialFolder.System) + @"\drivers\etc" + s;

                // Open the file to read from.

                IEnumerable<string> matches = File.ReadLines(path).Where(line => line.Contains(site));
                foreach (var match in matches)
                {
                    i = i + 1;
                }

                if (i == 0)
                {
                    string error = site + "  Is Not In Reject List";
                    this.ModalDialog.ShowHandlerDialog(error);
                    show();
                }
                else
                {

                    siteurl = "\n 127.0.0.1    " + site;

                    StreamReader streamReader = new StreamReader("C:\\Windows\\System32\\drivers\\etc\\hosts");
                    string text = streamReader.ReadToEnd().Replace(siteurl, "");
                    streamReader.Close();
                    StreamWriter streamWriter = new StreamWriter("C:\\Windows\\System32\\drivers\\etc\\hosts");
                    streamWriter.Write(text);
                    streamWriter.Close();

                    show();
                }
            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.Message);
            }
        }
        #endregion

        private void btnunblockall_MouseLeftButtonDown_1(object sender, MouseButtonEventArgs e)
        {
            try
            {
                RegistryKey skey = Registry.CurrentUser.OpenSubKey("SOFTWARE\\BraveLor\\Protection", true);
                String strckunch = skey.GetValue("Condition").ToString();
                if (strckunch == "Trial")
                {
                    string expdate = skey.GetValue("Expire").ToString();
                    string cudate = DateTime.Now.ToString("dd/MM/yyyy");

                    DateTime date1 = DateTime.ParseExact(expdate, "dd/MM/yyyy", null);
                    DateTime date2 = DateTime.ParseExact(cudate, "dd/MM/yyyy", null);

                    TimeSpan date4 = date1 - date2;

                    String ddaate = date4.TotalDays.ToString();

                    if (ddaate == "1" || ddaate == "2" || ddaate == "3" || ddaate == "4" || ddaate == "5" || ddaate == "6" || ddaate == "7" || ddaate == "8" || ddaate == "9" || ddaate == "10" || ddaate == "11" || ddaate == "12" || ddaate == "13" || ddaate == "14" || ddaate == "15" || ddaate == "16" || ddaate == "17" || ddaate == "18" || ddaate == "19" || ddaate == "20" || ddaate == "21" || ddaate == "22" || ddaate == "23" || ddaate == "24" || ddaate == "25" || ddaate == "26" || ddaate == "27" || ddaate == "28" || ddaate == "29" || ddaate == "30")
                    {
                        unbolckall();
                    }
                    else
                    {
                        expiredmessage.Visibility = Visibility.Visible;
                    }
                }
                else if (strckunch == "ACTIVATED")
                {
                    string expdate = skey.GetValue("Expire").ToString();
                    string cudate = DateTime.Now.ToString("dd/MM/yyyy");

                    DateTime date2 = DateTime.ParseExact(cudate, "dd/MM/yyyy", null);
                    DateTime date1 = DateTime.ParseExact(expdate, "dd/MM/yyyy", System.Globalization.CultureInfo.InvariantCulture);
                    TimeSpan date4 = date1 - date2;

                    String ddaate = date4.TotalDays.ToString();

                    int dated = Int32.Parse(ddaate);
                    if (0 > dated)
                    {
                        expiredmessage.Visibility = Visibility.Visible;
                    }
                    else
                    {
                        unbolckall();
                    }
                }
            }
            catch { }
        }


        #region unblockAll

        public void unbolckall()
        {
            try
            {
                string s = "\\hosts";

                string path = Environment.GetFolderPath(Environment.SpecialFolder.System) + @"\drivers\etc" + s;

                listbox1.Items.Clear();

                string error = "Are you sure unblock all website?";
                bool confirmed = this.ModalDialog.ShowHandlerDialog(error);

                if (confirmed == true)
                {

                    using (StreamWriter sw = new StreamWriter(@path))
                    {
                        sw.WriteLine("# Copyright (c) 1993-1999 Microsoft Corp.");
                        sw.WriteLine("#");
                        sw.WriteLine("# This is a sample HOSTS file used by Microsoft TCP/IP for Windows.");
                        sw.WriteLine("#");
                        sw.WriteLine("# This file contains the mappings of IP addresses to host names. Each");
                        sw.WriteLine("# entry should be kept on an individual line. The IP address should");
                        sw.WriteLine("# be placed in the first column followed by the corresponding host name.");
                        sw.WriteLine("# The IP address and the host name should be separated by at least one");
                        sw.WriteLine("# space.");
                        sw.WriteLine("#");
                        sw.WriteLine("# Additionally, comments (such as these) may be inserted on individual");
                        sw.WriteLine("# lines or following the machine name denoted by a '#' symbol.");
                        sw.WriteLine("#");
                        sw.WriteLine("# For example:");
                        sw.WriteLine("#");
                        sw.WriteLine("#      102.54.94.97     rhino.acme.com          # source server");
                        sw.WriteLine("#       38.25.63.10     x.acme.com              # x client host");
                        sw.WriteLine("");
                        sw.WriteLine("127.0.0.1       localhost");
                    }
                }
                show();
            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.Message);
            }
        }

        #endregion


        #region delete
        private void btndelete_MouseLeftButtonDown_1(object sender, MouseButtonEventArgs e)
        {
            try
            {
                // The mark's handler runs before its row is selected, and deleteitem reads the selection.
                listbox1.SelectedItem = ((FrameworkElement)sender).DataContext;
                RegistryKey skey = Registry.CurrentUser.OpenSubKey("SOFTWARE\\BraveLor\\Protection", true);
                String strckunch = skey.GetValue("Condition").ToString();
                if (strckunch == "Trial")
                {
                    string expdate = skey.GetValue("Expire").ToString();
                    string cudate = DateTime.Now.ToString("dd/MM/yyyy");

                    DateTime date1 = DateTime.ParseExact(expdate, "dd/MM/yyyy", null);
                    DateTime date2 = DateTime.ParseExact(cudate, "dd/MM/yyyy", null);

                    TimeSpan date4 = date1 - date2;

                    String ddaate = date4.TotalDays.ToString();

                    if (ddaate == "1" || ddaate == "2" || ddaate == "3" || ddaate == "4" || ddaate == "5" || ddaate == "6" || ddaate == "7" || ddaate == "8" || ddaate == "9" || ddaate == "10" || ddaate == "11" || ddaate == "12" || ddaate == "13" || ddaate == "14" || ddaate == "15" || ddaate == "16" || ddaate == "17" || ddaate == "18" || ddaate == "19" || ddaate == "20" || ddaate == "21" || ddaate == "22" || ddaate == "23" || ddaate == "24" || ddaate == "25" || ddaate == "26" || ddaate == "27" || ddaate == "28" || ddaate == "29" || ddaate == "30")
                    {
                        deleteitem();
                    }
                    else
                    {
                        expiredmessage.Visibility = Visibility.Visible;
                    }
                }
                else if (strckunch == "ACTIVATED")
                {
                    string expdate = skey.GetValue("Expire").ToString();
                    string cudate = DateTime.Now.ToString("dd/MM/yyyy");

                    DateTime date2 = DateTime.ParseExact(cudate, "dd/MM/yyyy", null);
                    DateTime date1 = DateTime.ParseExact(expdate, "dd/MM/yyyy", System.Globalization.CultureInfo.InvariantCulture);

                    TimeSpan date4 = date1 - date2;

                    String ddaate = date4.TotalDays.ToString();

                    int dated = Int32.Parse(ddaate);
                    if (0 > dated)
                    {
                        expiredmessage.Visibility = Visibility.Visible;
                    }
                    else
                    {
                        deleteitem();
                    }
                }
            }
            catch { }
        }

        #endregion


        public void deleteitem()
        {
            try
            {
                if (listbox1.SelectedItem != null)
                {
                    String sitewebsite;
                    Test websiteRecord = (Test)listbox1.SelectedItem;

                    sitewebsite = websiteRecord.Test2.ToString();

                    int result1 = Mainclass.deletewebsite(sitewebsite);
                    if (result1 != 0)
                    {
                        unblock(sitewebsite);
                        show();
                    }
                }
                else
                {
                    string error = ("Please Select Checkbox");
                    this.ModalDialog.ShowHandlerDialog(error);
                    show();
                }
            }
            catch { }
        }

        private void expirebutton_Click_1(object sender, RoutedEventArgs e)
        {
            try
            {
                expiredmessage.Visibility = Visibility.Hidden;
            }
            catch { }
        }

        private void buynow_Click_1(object sender, RoutedEventArgs e)
        {
            try
            {
                Process.Start("https://www.vendor.example/");
            }
            catch { }
        }
    }
}
