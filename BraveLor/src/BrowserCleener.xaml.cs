using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Diagnostics;
using System.IO;
using System.Linq;
using System.Text;
using System.Text.RegularExpressions;
using System.Threading;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Media;
using System.Windows.Threading;
using Microsoft.Win32;

namespace BraveLor
{
    /// <summary>
    /// Interaction logic for BrowserCleener.xaml
    /// </summary>
    public partial class BrowserCleener : UserControl
    {
        public class Test
        {
            private string l;

            public string Test1
            {
                get { return l; }
                set { l = value; }
            }
        }

        private const double topOffset = 20;
        private const double leftOffset = 380;
        
        private BackgroundWorker MyWorker = new BackgroundWorker();
        private BackgroundWorker InternetexplWorker = new BackgroundWorker();
        private BackgroundWorker OperaWorker = new BackgroundWorker();
        private BackgroundWorker MozillaWorker = new BackgroundWorker();
        private BackgroundWorker lastscan = new BackgroundWorker();
        private BackgroundWorker googleClean = new BackgroundWorker();
        private BackgroundWorker InternetexplWorkerClean = new BackgroundWorker();
        private BackgroundWorker OperaWorkerClean = new BackgroundWorker();
        private BackgroundWorker MozillaWorkerClean = new BackgroundWorker();
        private BackgroundWorker lastclean = new BackgroundWorker();

        public static string GooglePath = Environment.GetEnvironmentVariable("USERPROFILE") + ("\\AppData\\Local\\Google\\Chrome\\User Data\\Default\\Cache");
        public static string GooglePathExt = Environment.GetEnvironmentVariable("USERPROFILE") + ("\\AppData\\Local\\Google\\Chrome\\User Data\\Default\\Extensions");
        public static string GooglePathExtall = Environment.GetEnvironmentVariable("USERPROFILE") + ("\\AppData\\Local\\Google\\Chrome\\User Data\\Default");
        public static string Operacache = Environment.GetEnvironmentVariable("USERPROFILE") + ("\\AppData\\Local\\Opera Software\\Opera Stable\\Cache");
        public static string Operaall = Environment.GetEnvironmentVariable("USERPROFILE") + ("\\AppData\\Roaming\\Opera Software\\Opera Stable");
        public static string Mozillacache = Environment.GetEnvironmentVariable("USERPROFILE") + ("\\AppData\\Local\\Mozilla\\Firefox\\Profiles");
        public static string Mozillaall = Environment.GetEnvironmentVariable("USERPROFILE") + ("\\AppData\\Roaming\\Mozilla\\Firefox\\Profiles");
        public static string InternetEx = Environment.GetEnvironmentVariable("USERPROFILE") + ("\\AppData\\Local\\Microsoft\\Windows\\History");
        
        DispatcherTimer mytimer = new DispatcherTimer();
        string[] theFiles = Directory.GetFiles(Environment.GetFolderPath(Environment.SpecialFolder.History), "*", SearchOption.AllDirectories);
        IEnumerable<string> filesListforBrowserCache;
        
        bool goog = true;
        bool goog1 = false;
        bool goog2 = false;
        bool goog3 = false;
        bool goog4 = false;

        bool Internet1 = true;
        bool Internet2 = false;
        bool Internet3 = false;
        bool Internet4 = false;
        bool Internet5 = false;

        bool Firefox1 = true;
        bool Firefox2 = false;
        bool Firefox3 = false;
        bool Firefox4 = false;
        bool Firefox5 = false;

        bool Opera1 = true;
        bool Opera2 = false;
        bool Opera3 = false;
        bool Opera4 = false;
        bool Opera5 = false;

        bool Google = false;
        bool Internet = false;
        bool Firefox = false;
        bool Opera = false;

        public BrowserCleener()
        {
            InitializeComponent();
        }

        private void UserControl_Loaded_1(object sender, RoutedEventArgs e)
        {
            show();
        }

        public void show()
        {
            int chromeInstalled = getbrowser("Google Chrome");
            if (chromeInstalled == 1)
            {
                chkbox.IsChecked = true;
                Google = true;
            }
            else
            {
                stkChrome.Opacity = 0.3;
                pnlGoogle.Opacity = 0.5;
                pnlGoogle.IsEnabled = true;
                chkbox.IsEnabled = false;
                chkbox1.IsEnabled = false;
                chkbox2.IsEnabled = false;
                chkbox3.IsEnabled = false;
                chkbox4.IsEnabled = false;
            }
            int explorerInstalled = getbrowser("Internet Explorer");
            if (explorerInstalled == 1)
            {
                chkbox5.IsChecked = true;
                Internet = true;
            }
            else
            {
                stkInternetEx.Opacity = 0.3;
                InternetExplorer.Opacity = 0.5;
                InternetExplorer.IsEnabled = true;
                chkbox5.IsEnabled = false;
                chkbox6.IsEnabled = false;
                chkbox7.IsEnabled = false;
                chkbox8.IsEnabled = false;
                chkbox9.IsEnabled = false;
            }
            int firefoxInstalled = getbrowser("Mozilla Firefox");
            if (firefoxInstalled == 1)
            {
                Firefox = true;
                chkbox10.IsChecked = true;
            }
            else
            {
                stkFirefox.Opacity = 0.3;
                MozillaFirefox.Opacity = 0.5;
                MozillaFirefox.IsEnabled = true;
                chkbox10.IsEnabled = false;
                chkbox11.IsEnabled = false;
                chkbox12.IsEnabled = false;
                chkbox13.IsEnabled = false;
                chkbox14.IsEnabled = false;
            } int operaInstalled = getbrowser1("Opera Stable");
            if (operaInstalled == 1)
            {
                chkbox15.IsChecked = true;
                Opera = true;
            }
            else
            {
                stkOpera.Opacity = 0.3;
                OperaStable.Opacity = 0.5;
                OperaStable.IsEnabled = true;
                chkbox15.IsEnabled = false;
                chkbox16.IsEnabled = false;
                chkbox17.IsEnabled = false;
                chkbox18.IsEnabled = false;
                chkbox19.IsEnabled = false;
            }
        }

        public static int getbrowser(string browserName)
        {
            int installed = 0;
            using (RegistryKey localKey = RegistryKey.OpenBaseKey(RegistryHive.LocalMachine, RegistryView.Registry32))
            {
                RegistryKey clients = localKey.OpenSubKey(@"SOFTWARE\Clients\StartMenuInternet");
                if (clients != null)
                {
                    string[] browsers = clients.GetSubKeyNames();
                    foreach (string browser in browsers)
                    {
                        if (clients.OpenSubKey(browser) != null)
                        {
                            if (clients.OpenSubKey(browser).OpenSubKey("shell") != null)
                            {
                                if (clients.OpenSubKey(browser).OpenSubKey("shell").OpenSubKey("open") != null)
                                {
                                    if (clients.OpenSubKey(browser).OpenSubKey("shell").OpenSubKey("open").OpenSubKey("command") != null)
                                    {
                                        var path = (string)clients.OpenSubKey(browser).OpenSubKey("shell").OpenSubKey("open").OpenSubKey("command").GetValue(null);
                                        if (string.IsNullOrEmpty(path))
                                            continue;

                                        var appname = (string)clients.OpenSubKey(browser).GetValue(null);
                                        if (appname == browserName)
                                        {
                                            installed = 1;
                                        }
                                    }
                                }
                            }
                        }
                    }
                }
            }
            return installed;
        }

        public static int getbrowser1(string browserName)
        {
            int installed = 0;
            using (RegistryKey localKey = RegistryKey.OpenBaseKey(RegistryHive.CurrentUser, RegistryView.Registry32))
            {
                RegistryKey clients = localKey.OpenSubKey(@"SOFTWARE\Clients\StartMenuInternet");
                if (clients != null)
                {
                    string[] browsers = clients.GetSubKeyNames();
                    foreach (string browser in browsers)
                    {
                        if (clients.OpenSubKey(browser) != null)
                        {
                            if (clients.OpenSubKey(browser).OpenSubKey("shell") != null)
                            {
                                if (clients.OpenSubKey(browser).OpenSubKey("shell").OpenSubKey("open") != null)
                                {
                                    if (clients.OpenSubKey(browser).OpenSubKey("shell").OpenSubKey("open").OpenSubKey("command") != null)
                                    {
                                        var path = (string)clients.OpenSubKey(browser).OpenSubKey("shell").OpenSubKey("open").OpenSubKey("command").GetValue(null);
                                        if (string.IsNullOrEmpty(path))
                                            continue;

                                        var appname = (string)clients.OpenSubKey(browser).GetValue(null);
                                        if (appname == browserName)
                                        {
                                            installed = 1;
                                        }
                                    }
                                }
                            }
                        }
                    }
                }
            }
            return installed;
        }
        public static string ToFileSize(double value)
        {
            string[] suffixes = { "bytes", "KB", "MB", "GB", "TB", "PB", "EB", "ZB", "YB" };
            for (int i = 0; i < suffixes.Length; i++)
            {
                if (value <= (Math.Pow(1024, i + 1)))
                {
                    return ThreeNonZeroDigits(value / Math.Pow(1024, i)) + " " + suffixes[i];
                }
            }

            return ThreeNonZeroDigits(value / Math.Pow(1024, suffixes.Length - 1)) +
                " " + suffixes[suffixes.Length - 1];
        }

        private static string ThreeNonZeroDigits(double value)
        {
            if (value >= 100)
            {
                return value.ToString("0,0");
            }
            else if (value >= 10)
            {
                return value.ToString("0.0");
            }
            else
            {
                return value.ToString("0.00");
            }
        }
        void ChromeScanOnFile(int i, string file, int pro)
        {
            var filename = Path.GetFileName(file);

            double total = filename.Length + Convert.ToDouble(Chrometotmb.Text);

            Chrometotmb.Text = total.ToString();

            Chromefilemb.Text = ToFileSize(total);

            Chromefilemb.Foreground = new SolidColorBrush((Color)ColorConverter.ConvertFromString("#FFFFFF"));

            int j = Int32.Parse(Chromefilecount.Text) + 1;

            Chromefilecount.Text = j.ToString();

            Chromefilecount.Foreground = new SolidColorBrush((Color)ColorConverter.ConvertFromString("#FFFFFF"));

            prgChromeScan.Value = pro;

            scanfile.Content = file;

            Test item = new Test();
            item.Test1 = file;
            listbox1.Items.Add(item);
        }
        private void MyWorker_RunWorkerCompleted(object Sender, RunWorkerCompletedEventArgs e)
        {
            if (!e.Cancelled)
            {
                scanfile.Content = "";
                stopbutton.Visibility = Visibility.Hidden;
                if (Google)
                {
                    if (goog || goog1 || goog2 || goog3 || goog4)
                    {
                        prgChromeScan.Value = 100;
                    }
                }
                if (Internet)
                {
                    if (Internet1 || Internet2 || Internet3 || Internet4 || Internet5)
                    {
                        stopbuttoninternet.Visibility = Visibility.Visible;
                        tr.Content = "Scanning -Internet Explorer";
                    }
                    InternetexplWorker.DoWork += InternetexplWorker_DoWork;
                    InternetexplWorker.RunWorkerCompleted += InternetexplWorker_RunWorkerCompleted;
                    InternetexplWorker.WorkerSupportsCancellation = true;
                    InternetexplWorker.RunWorkerAsync();
                }
                else if (Firefox)
                {
                    if (Firefox1 || Firefox2 || Firefox3 || Firefox4 || Firefox5)
                    {
                        tr.Content = "Scanning -Mozilla Firefox";
                        stopbuttonMozilla.Visibility = Visibility.Visible;
                    }
                    MozillaWorker.DoWork += MozillaWorker_DoWork;
                    MozillaWorker.RunWorkerCompleted += MozillaWorker_RunWorkerCompleted;
                    MozillaWorker.WorkerSupportsCancellation = true;
                    MozillaWorker.RunWorkerAsync();
                }
                else if (Opera)
                {
                    if (Opera1 || Opera2 || Opera3 || Opera4 || Opera5)
                    {
                        tr.Content = "Scanning -Opera Stable";
                        stopbuttonopera.Visibility = Visibility.Visible;
                    }
                    OperaWorker.DoWork += OperaWorker_DoWork;
                    OperaWorker.RunWorkerCompleted += OperaWorker_RunWorkerCompleted;
                    OperaWorker.WorkerSupportsCancellation = true;
                    OperaWorker.RunWorkerAsync();
                }
                else
                {
                    lastscan.DoWork += lastscan_DoWork;
                    lastscan.RunWorkerCompleted += lastscan_RunWorkerCompleted;
                    lastscan.WorkerSupportsCancellation = true;
                    lastscan.RunWorkerAsync();
                }
            }
            else
            {
                RegistryKey key7 = Registry.CurrentUser.CreateSubKey(@"SOFTWARE\BraveLor\Protection");
                key7.DeleteValue("Scantimeb", false);
                key7.SetValue("Scantimeb", "off");
                pnlmaincheck.Visibility = Visibility.Visible;
            }
        }
        private void MyWorker_DoWork(object Sender, DoWorkEventArgs e)
        {
            int i = 0;
            int a = 0;
            int b = 0;
         

            if (Directory.Exists(GooglePath))
            {
                if (goog)
                {
                    filesListforBrowserCache = Directory.GetFiles(GooglePath, "*.*", SearchOption.AllDirectories);
                    foreach (string file in filesListforBrowserCache)
                    {
                        var file1 = file;
                        var filename = Path.GetFileNameWithoutExtension(file1);
                        if (filename != "Bookmarks")
                        {
                            if (filename != "Login Data")
                            {
                            Thread.Sleep(10);
                            i++;
                          
                            int count = Enumerable.Count<string>(filesListforBrowserCache);
                            int calc = count / 100;
                            if (calc == i)
                            {
                                b++;
                                a = b;
                                i = 0;
                            }
                            if (count < 100)
                            {
                                int calc1 = 100 / count;
                                b = b+(calc1);
                                a = b;
                            }
                            
                            if (MyWorker.CancellationPending)
                            {
                                e.Cancel = true;
                                return;
                            }
                            FileUpdate up = new FileUpdate(ChromeScanOnFile);
                            listbox1.Dispatcher.BeginInvoke(DispatcherPriority.Normal, up, (object)i, new object[] { file1, (object)a });
                            }
                        }
                    }
                }
            }

            int aa = 0;

            int bb = 0;
          
            if (Directory.Exists(GooglePathExtall))
            {
                if (goog1 && goog2 && goog4)
                {
                    filesListforBrowserCache = Directory.GetFiles(GooglePathExtall, "*.*", SearchOption.AllDirectories);
                    foreach (string file in filesListforBrowserCache)
                    {

                        var file1 = file;
                        var filename = Path.GetFileNameWithoutExtension(file1);
                        if (filename == "History" || filename == "History-journal" || filename == "History Provider Cache" || filename == "Bookmarks" || filename == "Login Data" || filename == "Login Data-journal")
                        {
                            Thread.Sleep(10);
                            aa++;

                            bb = 100;

                            if (MyWorker.CancellationPending)
                            {
                                e.Cancel = true;
                                return;
                            }
                            FileUpdate up = new FileUpdate(ChromeScanOnFile);
                            listbox1.Dispatcher.BeginInvoke(DispatcherPriority.Normal, up, aa, file1, bb);


                        }
                    }


                }

                if (goog1)
                {
                    filesListforBrowserCache = Directory.GetFiles(GooglePathExtall, "*.*", SearchOption.AllDirectories);
                    foreach (string file in filesListforBrowserCache)
                    {

                            var file1 = file;
                            var filename = Path.GetFileNameWithoutExtension(file1);
                            if (filename == "History" || filename == "History-journal" || filename == "History Provider Cache" )
                            {

                                int ii = 1;

                                int bbb = 100;



                                if (MyWorker.CancellationPending)
                                {
                                    e.Cancel = true;
                                    return;
                                }
                                FileUpdate up = new FileUpdate(ChromeScanOnFile);
                                listbox1.Dispatcher.BeginInvoke(DispatcherPriority.Normal, up, ii, file1, bbb);

                            }
                    }
                }

                if (goog2)
                {
                    filesListforBrowserCache = Directory.GetFiles(GooglePathExtall, "*.*", SearchOption.AllDirectories);
                    foreach (string file in filesListforBrowserCache)
                    {

                        var file1 = file;
                        var filename = Path.GetFileNameWithoutExtension(file1);
                        if (filename == "Bookmarks")
                        {

                            int ii = 1;

                            int bbb = 100;



                            if (MyWorker.CancellationPending)
                            {
                                e.Cancel = true;
                                return;
                            }
                            FileUpdate up = new FileUpdate(ChromeScanOnFile);
                            listbox1.Dispatcher.BeginInvoke(DispatcherPriority.Normal, up, ii, file1, bbb);

                        }
                    }
                }

                if (goog4)
                {
                    filesListforBrowserCache = Directory.GetFiles(GooglePathExtall, "*.*", SearchOption.AllDirectories);
                    foreach (string file in filesListforBrowserCache)
                    {

                        var file1 = file;
                        var filename = Path.GetFileNameWithoutExtension(file1);
                        if (filename == "Login Data" || filename == "Login Data-journal")
                        {

                            int ii = 1;

                            int bbb = 100;



                            if (MyWorker.CancellationPending)
                            {
                                e.Cancel = true;
                                return;
                            }
                            FileUpdate up = new FileUpdate(ChromeScanOnFile);
                            listbox1.Dispatcher.BeginInvoke(DispatcherPriority.Normal, up, ii, file1, bbb);

                        }
                    }
                }
            }


            if (Directory.Exists(GooglePathExt))
            {
                if (goog3)
                {
                    filesListforBrowserCache = Directory.GetFiles(GooglePathExt, "*.*", SearchOption.AllDirectories);
                    foreach (string file in filesListforBrowserCache)
                    {

                        var file1 = file;

                            int ii = 1;

                            int bbb = 100;



                            if (MyWorker.CancellationPending)
                            {
                                e.Cancel = true;
                                return;
                            }
                            FileUpdate up = new FileUpdate(ChromeScanOnFile);
                            listbox1.Dispatcher.BeginInvoke(DispatcherPriority.Normal, up, ii, file1, bbb);

                        
                    }
                }
            }
        }
        private void InternetexplWorker_DoWork(object Sender, DoWorkEventArgs e)
        {
            int i = 0;
            int a = 0;
            int b = 0;

            if (Directory.Exists(InternetEx))
            {
                if (Internet1 || Internet2 || Internet3 || Internet4 || Internet5)
                {
                    filesListforBrowserCache = Directory.GetFiles(InternetEx, "*.*", SearchOption.AllDirectories);
                    foreach (string f in filesListforBrowserCache)
                    {
                        Thread.Sleep(50);
                        i++;

                        int count = Enumerable.Count<string>(filesListforBrowserCache);
                        int calc = count / 100;
                        if (calc == i)
                        {
                            b++;
                            a = b;
                            i = 0;
                        }
                        if (count < 100)
                        {
                            int calc1 = 100 / count;
                            b = b + (calc1);
                            a = b;
                        }
                        if (InternetexplWorker.CancellationPending)
                        {
                            e.Cancel = true;
                            return;
                        }

                        FileUpdate up = new FileUpdate(InternetExScanOnFile);
                        listbox1.Dispatcher.BeginInvoke(DispatcherPriority.Normal, up, (object)i, new object[] { f, (object)a });
                    }

                }
            }
            
        } 
        private void InternetexplWorker_RunWorkerCompleted(object Sender, RunWorkerCompletedEventArgs e)
        {
            if (!e.Cancelled)
            {
                if (Internet)
                {
                    if (Internet1 || Internet2 || Internet3 || Internet4 || Internet5)
                    {
                        
                        prgInternetExScan.Value = 100;
                        stopbuttoninternet.Visibility = Visibility.Hidden;
                    }
                }
                if (Firefox)
                {
                    if (Firefox1 || Firefox2 || Firefox3 || Firefox4 || Firefox5)
                    {
                        tr.Content = "Scanning -Mozilla Firefox";
                        stopbuttonMozilla.Visibility = Visibility.Visible;
                    }
                    MozillaWorker.DoWork += MozillaWorker_DoWork;
                    MozillaWorker.RunWorkerCompleted += MozillaWorker_RunWorkerCompleted;
                    MozillaWorker.WorkerSupportsCancellation = true;
                    MozillaWorker.RunWorkerAsync();
                }
                else if (Opera)
                {
                    if (Opera1 || Opera2 || Opera3 || Opera4 || Opera5)
                    {
                        tr.Content = "Scanning -Opera Stable";
                        stopbuttonopera.Visibility = Visibility.Visible;
                    }
                    OperaWorker.DoWork += OperaWorker_DoWork;
                    OperaWorker.RunWorkerCompleted += OperaWorker_RunWorkerCompleted;
                    OperaWorker.WorkerSupportsCancellation = true;
                    OperaWorker.RunWorkerAsync();
                }
                else
                {
                    lastscan.DoWork += lastscan_DoWork;
                    lastscan.RunWorkerCompleted += lastscan_RunWorkerCompleted;
                    lastscan.WorkerSupportsCancellation = true;
                    lastscan.RunWorkerAsync();
                }
            }
            else
            {
                RegistryKey key7 = Registry.CurrentUser.CreateSubKey(@"SOFTWARE\BraveLor\Protection");
                key7.DeleteValue("Scantimeb", false);
                key7.SetValue("Scantimeb", "off");
                pnlmaincheck.Visibility = Visibility.Visible;
            }
            

        } 
        void InternetExScanOnFile(int i, string file, int pro)
        {
            if (goog || goog1 || goog2 || goog3 || goog4)
            {
                prgChromeScan.Value = 100;
            }
            var filename = Path.GetFileName(file);

            double total = filename.Length + Convert.ToDouble(InternetExtotmb.Text);

            InternetExtotmb.Text = total.ToString();

            InternetExfilemb.Text = ToFileSize(total);

            InternetExfilemb.Foreground = new SolidColorBrush((Color)ColorConverter.ConvertFromString("#FFFFFF"));

            int j = Int32.Parse(InternetExfilecount.Text) + 1;

            InternetExfilecount.Text = j.ToString();

            InternetExfilecount.Foreground = new SolidColorBrush((Color)ColorConverter.ConvertFromString("#FFFFFF"));

            scanfile.Content = file;

            prgInternetExScan.Value = pro;

            Test item = new Test();
            item.Test1 = file;
            listbox1.Items.Add(item);
        }
        private void MozillaWorker_RunWorkerCompleted(object sender, RunWorkerCompletedEventArgs e)
        {
            if (!e.Cancelled)
            {
                if (Firefox)
                {
                    if (Firefox1 || Firefox2 || Firefox3 || Firefox4 || Firefox5)
                    {
                       
                        stopbuttonMozilla.Visibility = Visibility.Hidden;
                       
                        prgFirefoxScan.Value = 100;
                    }
                }
                if (Opera)
                {
                    if (Opera1 || Opera2 || Opera3 || Opera4 || Opera5)
                    {
                        
                        tr.Content = "Scanning -Opera Stable";
                        stopbuttonopera.Visibility = Visibility.Visible;
                    }
                    OperaWorker.DoWork += OperaWorker_DoWork;
                    OperaWorker.RunWorkerCompleted += OperaWorker_RunWorkerCompleted;
                    OperaWorker.WorkerSupportsCancellation = true;
                    OperaWorker.RunWorkerAsync();
                }
                else
                {
                    lastscan.DoWork += lastscan_DoWork;
                    lastscan.RunWorkerCompleted += lastscan_RunWorkerCompleted;
                    lastscan.WorkerSupportsCancellation = true;
                    lastscan.RunWorkerAsync();
                }
            }
            else
            {
                RegistryKey key7 = Registry.CurrentUser.CreateSubKey(@"SOFTWARE\BraveLor\Protection");
                key7.DeleteValue("Scantimeb", false);
                key7.SetValue("Scantimeb", "off");
                pnlmaincheck.Visibility = Visibility.Visible;
            }
        }
        private void MozillaWorker_DoWork(object sender, DoWorkEventArgs e)
        {
            int i = 0;
            int a = 0;
            int b = 0;
            if (Directory.Exists(Mozillacache))
            {
                if (Firefox1)
                {
                    filesListforBrowserCache = Directory.GetFiles(Mozillacache, "*.*", SearchOption.AllDirectories);
                    foreach (string file in filesListforBrowserCache)
                    {

                        var file1 = file;
                        Thread.Sleep(10);
                        i++;

                        int count = Enumerable.Count<string>(filesListforBrowserCache);
                        int calc = count / 50;
                        if (calc == i)
                        {
                            b++;
                            a = b;
                            i = 0;
                        }
                        if (count < 100)
                        {
                            int calc1 = 50 / count;
                            b = b + (calc1);
                            a = b;
                        }
                        if (MozillaWorker.CancellationPending)
                        {
                            e.Cancel = true;
                            return;
                        }

                        FileUpdate up = new FileUpdate(FirefoxScanOnFile);
                        listbox1.Dispatcher.BeginInvoke(DispatcherPriority.Normal, up, (object)i, new object[] { file1, (object)a });

                    }
                }
            }
            if (Directory.Exists(Mozillaall))
            {
                if (Firefox2 || Firefox3 || Firefox4 || Firefox5)
                {
            filesListforBrowserCache = Directory.GetFiles(Mozillaall, "*.*", SearchOption.AllDirectories);
            foreach (string file in filesListforBrowserCache)
            {

                var file1 = file;
                Thread.Sleep(10);
                i++;

                int count = Enumerable.Count<string>(filesListforBrowserCache);
                int calc = count / 50;
                if (calc == i)
                {
                    b++;
                    a = b;
                    i = 0;
                }
                if (count < 100)
                {
                    int calc1 = 50 / count;
                    b = b + (calc1);
                    a = b;
                }
                if (MozillaWorker.CancellationPending)
                {
                    e.Cancel = true;
                    return;
                }

                FileUpdate up = new FileUpdate(FirefoxScanOnFile);
                listbox1.Dispatcher.BeginInvoke(DispatcherPriority.Normal, up, (object)i, new object[] { file1, (object)a });


            }
        }
            }
        }
        void FirefoxScanOnFile(int i, string file, int pro)
        {
            if (Internet1 || Internet2 || Internet3 || Internet4 || Internet5)
            {
                prgInternetExScan.Value = 100;
            }
            var filename = Path.GetFileName(file);

            double total = filename.Length + Convert.ToDouble(Firefoxtotmb.Text);

            Firefoxtotmb.Text = total.ToString();

            Firefoxfilemb.Text = ToFileSize(total);

            Firefoxfilemb.Foreground = new SolidColorBrush((Color)ColorConverter.ConvertFromString("#FFFFFF"));

            int j = Int32.Parse(Firefoxfilecount.Text) + 1;

            Firefoxfilecount.Text = j.ToString();

            Firefoxfilecount.Foreground = new SolidColorBrush((Color)ColorConverter.ConvertFromString("#FFFFFF"));

            scanfile.Content = file;

            prgFirefoxScan.Value = pro;

            Test item = new Test();
            item.Test1 = file;
            listbox1.Items.Add(item);
        }
        private void OperaWorker_DoWork(object sender, DoWorkEventArgs e)
        {
            int i = 0;
            int a = 0;
            int b = 0;

            if (Directory.Exists(Operacache))
            {
                if (Opera1)
                {
                    filesListforBrowserCache = Directory.GetFiles(Operacache, "*.*", SearchOption.AllDirectories);
                    foreach (string file in filesListforBrowserCache)
                    {
                        Thread.Sleep(50);
                        i++;

                        int count = Enumerable.Count<string>(filesListforBrowserCache);
                        int calc = count / 60;

                        if (calc == i)
                        {
                            b++;
                            a = b;
                            i = 0;
                        }
                        if (count < 60)
                        {
                            int calc1 = 50 / count;
                            b = b + (calc1);
                            a = b;
                        }

                        if (OperaWorker.CancellationPending)
                        {
                            e.Cancel = true;
                            return;
                        }

                        FileUpdate up = new FileUpdate(OperaScanOnFile);
                        scanfile.Dispatcher.BeginInvoke(DispatcherPriority.Normal, up, (object)i, new object[] { file, (object)a });
                    }
                }
            }
            if (Directory.Exists(Operaall))
            {
                if (Opera2)
                {
                    filesListforBrowserCache = Directory.GetFiles(Operaall, "*.*", SearchOption.AllDirectories);
                    foreach (string file in filesListforBrowserCache)
                    {
                        var file1 = file;
                        var filename = Path.GetFileNameWithoutExtension(file1);
                        if (filename == "History" || filename == "History Provider Cache" || filename == "History-journal")
                        {
                            Thread.Sleep(10);
                            i++;

                            int count = Enumerable.Count<string>(filesListforBrowserCache);
                            int calc = count / 10;
                            if (calc == i)
                            {
                                b++;
                                a = 60+b;
                                i = 0;
                            }
                            if (count < 10)
                            {
                                int calc1 = 10 / count;
                                b = b + (calc1);
                                a = 60 + b;
                            }

                            if (OperaWorker.CancellationPending)
                            {
                                e.Cancel = true;
                                return;
                            }

                            FileUpdate up = new FileUpdate(OperaScanOnFile);
                            scanfile.Dispatcher.BeginInvoke(DispatcherPriority.Normal, up, (object)i, new object[] { file1, (object)a });
                        }
                    }
                }
                if (Opera3)
                {
                    filesListforBrowserCache = Directory.GetFiles(Operaall, "*.*", SearchOption.AllDirectories);
                    foreach (string file in filesListforBrowserCache)
                    {
                        var file1 = file;
                        var filename = Path.GetFileNameWithoutExtension(file1);
                        if (filename == "Bookmarks" || filename == "BookmarksExtras")
                        {
                            Thread.Sleep(10);
                            i++;

                            int count = Enumerable.Count<string>(filesListforBrowserCache);
                            int calc = count / 10;

                            if (calc == i)
                            {
                                b++;
                               a = 70+b;
                                i = 0;
                            }
                            if (count < 10)
                            {
                                int calc1 = 10 / count;
                                b = b + (calc1);
                                a = 70 + b;
                            }

                            if (OperaWorker.CancellationPending)
                            {
                                e.Cancel = true;
                                return;
                            }

                            FileUpdate up = new FileUpdate(OperaScanOnFile);
                            scanfile.Dispatcher.BeginInvoke(DispatcherPriority.Normal, up, (object)i, new object[] { file1, (object)a });
                        }
                    }
                }
                if (Opera4)
                {
                    filesListforBrowserCache = Directory.GetFiles(Operaall, "*.*", SearchOption.AllDirectories);
                    foreach (string file in filesListforBrowserCache)
                    {
                        var file1 = file;
                        var filename = Path.GetFileNameWithoutExtension(file1);
                        if (filename == "Cookies" || filename == "Cookies-journal" || filename == "Current Session")
                        {
                            Thread.Sleep(10);
                            i++;

                            int count = Enumerable.Count<string>(filesListforBrowserCache);
                            int calc = count / 10;

                            if (calc == i)
                            {
                                b++;
                              a = 80+b;
                                i = 0;
                            }
                            if (count < 10)
                            {
                                int calc1 = 10 / count;
                                b = b + (calc1);
                            a = 80 + b;
                        }

                            if (OperaWorker.CancellationPending)
                            {
                                e.Cancel = true;
                                return;
                            }

                            FileUpdate up = new FileUpdate(OperaScanOnFile);
                            scanfile.Dispatcher.BeginInvoke(DispatcherPriority.Normal, up, (object)i, new object[] { file1, (object)a });
                        }
                    }
                }
                if (Opera5)
                {
                    filesListforBrowserCache = Directory.GetFiles(Operaall, "*.*", SearchOption.AllDirectories);
                    foreach (string file in filesListforBrowserCache)
                    {
                        var file1 = file;
                        var filename = Path.GetFileNameWithoutExtension(file1);
                        if (filename == "Login Data" || filename == "Login Data-journal" || filename == "Last Session")
                        {
                            Thread.Sleep(10);
                            i++;

                            int count = Enumerable.Count<string>(filesListforBrowserCache);
                                int calc = count / 10;

                            if (calc == i)
                            {
                                b++;
                               a = 90+b;
                                i = 0;
                            }
                            if (count < 10)
                            {
                                int calc1 = 10 / count;
                                b = b + (calc1);
                                a = 90 + b;
                            }

                            if (OperaWorker.CancellationPending)
                                {
                                    e.Cancel = true;
                                    return;
                                }

                                FileUpdate up = new FileUpdate(OperaScanOnFile);
                                scanfile.Dispatcher.BeginInvoke(DispatcherPriority.Normal, up, (object)i, new object[] { file1, (object)a });
                        }
                    }
                }
            }
        }
        private void OperaWorker_RunWorkerCompleted(object sender, RunWorkerCompletedEventArgs e)
        {
            if (!e.Cancelled)
            {
                lastscan.DoWork += lastscan_DoWork;
                lastscan.RunWorkerCompleted += lastscan_RunWorkerCompleted;
                lastscan.WorkerSupportsCancellation = true;
                lastscan.RunWorkerAsync();
            }
            else
            {
                RegistryKey key7 = Registry.CurrentUser.CreateSubKey(@"SOFTWARE\BraveLor\Protection");
                key7.DeleteValue("Scantimeb", false);
                key7.SetValue("Scantimeb", "off");
                scanfile.Content = "Sorry it's Stop";
                pnlmaincheck.Visibility = Visibility.Visible;
            }

        }

        void OperaScanOnFile(int i, string file, int pro)
        {
            
            var filename = Path.GetFileName(file);

            double total = filename.Length + Convert.ToDouble(Operatotmb.Text);

            Operatotmb.Text = total.ToString();

            Operafilemb.Text = ToFileSize(total);

            Operafilemb.Foreground = new SolidColorBrush((Color)ColorConverter.ConvertFromString("#F3DB15"));

            int j = Int32.Parse(Operafilecount.Text) + 1;

            Operafilecount.Text = j.ToString();

            Operafilecount.Foreground = new SolidColorBrush((Color)ColorConverter.ConvertFromString("#F3DB15"));

            scanfile.Content = file;

            prgOperaScan.Value = pro;

            Test item = new Test();
            item.Test1 = file;
            listbox1.Items.Add(item);
        }
        private void lastscan_RunWorkerCompleted(object sender, RunWorkerCompletedEventArgs e)
        {
            try
            {
                RegistryKey key = Registry.CurrentUser.CreateSubKey(@"SOFTWARE\BraveLor\Protection");
                key.DeleteValue("Scantimeb", false);
                key.SetValue("Scantimeb", "off");
                wornfile.Content = "Total File: " + listbox1.Items.Count;
                wornfile.Foreground = new SolidColorBrush((Color)ColorConverter.ConvertFromString("#FFFFFF"));
                double totalSize = Convert.ToDouble(Chrometotmb.Text) + Convert.ToDouble(InternetExtotmb.Text) + Convert.ToDouble(Firefoxtotmb.Text) + Convert.ToDouble(Operatotmb.Text);

                wornfile.Content = wornfile.Content + " Size: " + ToFileSize(totalSize);

                wornfile.Foreground = new SolidColorBrush((Color)ColorConverter.ConvertFromString("#FFFFFF"));
            }
            catch (Exception)
            {
            }
         }
        private void lastscan_DoWork(object sender, DoWorkEventArgs e)
        {
            int ii = 1;

            StepUpdate up = new StepUpdate(ShowScanDone);
            scanfile.Dispatcher.BeginInvoke(DispatcherPriority.Normal, up, (object)ii);
        }
        private void ShowScanDone(int i)
        {
            if (Google)
            {
                if (goog || goog1 || goog2 || goog3 || goog4)
                {
                    prgChromeScan.Value = 100;
                }
            }
            if (Internet)
            {
                if (Internet1 || Internet2 || Internet3 || Internet4 || Internet5)
                {
                    prgInternetExScan.Value = 100;
                }
            }
            if (Firefox)
            {
                if (Firefox1 || Firefox2 || Firefox3 || Firefox4 || Firefox5)
                {
                    prgFirefoxScan.Value = 100;
                }
            }
            if (Opera)
            {
                if (Opera1 || Opera2 || Opera3 || Opera4 || Opera5)
                {
                    prgOperaScan.Value = 100;
                }
            }
            stopbuttonopera.Visibility = Visibility.Hidden;
            wornfile.Visibility = Visibility.Visible;

            worningimg2.Visibility = Visibility.Visible;


            tr.Content = "";

            tr.Margin = new Thickness(86, 16, 6, 400);
            scanfile.Visibility = Visibility.Collapsed;

            scanfile.Foreground = Brushes.Green;
            CleanButton.Visibility = Visibility.Visible;
            
        }

        private void stopbutton_Click_1(object sender, RoutedEventArgs e)
        {
            MyWorker.CancelAsync();
        }

        private void stopbuttoninternet_Click_1(object sender, RoutedEventArgs e)
        {
            InternetexplWorker.CancelAsync();
        }

        private void Cancle_Click_1(object sender, RoutedEventArgs e)
        {
            messageclose.Visibility = Visibility.Hidden;
        }

        private void Ok_Click_1(object sender, RoutedEventArgs e)
        {
            messageclose.Visibility = Visibility.Hidden;
            cleen();
        }

        private void CleanButton_Click_1(object sender, RoutedEventArgs e)
        {
            messageclose.Visibility = Visibility.Visible;
        }
        public void cleen()
        {
            RegistryKey key9 = Registry.CurrentUser.CreateSubKey(@"SOFTWARE\BraveLor\Protection");

            string registryName1 = "Scantimecleanb";
            if (Registry.CurrentUser.OpenSubKey(@"SOFTWARE\BraveLor\Protection").GetValue(registryName1) == null)
            {
                key9.SetValue("Scantimecleanb", "on");
            }
            else
            {
                key9.DeleteValue("Scantimecleanb", false);
                key9.SetValue("Scantimecleanb", "on");
            }

            RegistryKey rKey12 = Registry.CurrentUser.OpenSubKey(@"SOFTWARE\BraveLor\Protection", true);
            object hwid = rKey12.GetValue("Condition");
            string Condition = hwid.ToString();
            if (Condition == "Trial")
            {
                object hwidd = rKey12.GetValue("Expire");
                string Expired = hwidd.ToString();
                
                string Datenow1 = DateTime.Now.ToString("dd/MM/yyyy");

                DateTime dt1 = DateTime.ParseExact(Expired, "dd/MM/yyyy", null);
                DateTime dt2 = DateTime.ParseExact(Datenow1, "dd/MM/yyyy", null);

                TimeSpan timeSpan = dt1 - dt2;

                string Remainingdays = timeSpan.TotalDays.ToString();


                if (Remainingdays == "1" || Remainingdays == "2" || Remainingdays == "3" || Remainingdays == "4" || Remainingdays == "5" || Remainingdays == "6" || Remainingdays == "7" || Remainingdays == "8" || Remainingdays == "9" || Remainingdays == "10" || Remainingdays == "11" || Remainingdays == "12" || Remainingdays == "13" || Remainingdays == "14" || Remainingdays == "15" || Remainingdays == "16" || Remainingdays == "17" || Remainingdays == "18" || Remainingdays == "19" || Remainingdays == "20" || Remainingdays == "21" || Remainingdays == "22" || Remainingdays == "23" || Remainingdays == "24" || Remainingdays == "25" || Remainingdays == "26" || Remainingdays == "27" || Remainingdays == "28" || Remainingdays == "29" || Remainingdays == "30")
                {
                    KillProcess("FireFox");
                    KillProcess("Chrome");
                    KillProcess("iexplore");
                    KillProcess("Opera");

                    CleanButton.Visibility = Visibility.Hidden;
                    ViewList1.Visibility = Visibility.Hidden;
                    worningimg2.Visibility = Visibility.Hidden;

                    if (Google)
                    {
                        item.Content = "Fixed File";
                        iy.Content = "Space Released";
                        Chromefilecount.Text = "0";
                        Chromefilemb.Text = "0";
                        Chrometotmb1.Text = "0";
                        prgChromeScan.Value = 0;
                    }
                    if (Internet)
                    {
                        item1.Content = "Fixed File";
                        InternetExiy.Content = "Space Released";
                        InternetExfilecount.Text = "0";
                        InternetExfilemb.Text = "0";
                        InternetExtotmb12.Text = "0";
                        prgInternetExScan.Value = 0;
                    }
                    if (Firefox)
                    {
                        item1Firefox.Content = "Fixed File";
                        Firefoxiy.Content = "Space Released";
                        Firefoxfilecount.Text = "0";
                        Firefoxfilemb.Text = "0";
                        Firefoxtotmb12.Text = "0";
                        prgFirefoxScan.Value = 0;
                    }
                    if (Opera)
                    {
                        item1Opera.Content = "Fixed File";
                        Operaiy.Content = "Space Released";
                        Operafilecount.Text = "0";
                        Operafilemb.Text = "0";
                        Operatotmb12.Text = "0";
                        prgOperaScan.Value = 0;
                    }
                    if (Google)
                    {
                        if (goog || goog1 || goog2 || goog3 || goog4)
                        {
                            Chromefileleft.Visibility = Visibility.Visible;
                        }
                    }

                    googleClean.DoWork += googleClean_DoWork;
                    googleClean.RunWorkerCompleted += googleClean_RunWorkerCompleted;
                    googleClean.WorkerSupportsCancellation = true;
                    googleClean.RunWorkerAsync();
                }
                else
                {
                    expiredmessage.Visibility = Visibility.Visible;
                }

           }
            else if (Condition == "ACTIVATED")
            {
                object hwidd = rKey12.GetValue("Expire");
                string Expired = hwidd.ToString();

                string Datenow1 = DateTime.Now.ToString("dd/MM/yyyy");

                DateTime dt1 = DateTime.ParseExact(Expired, "dd/MM/yyyy", null);
                DateTime dt2 = DateTime.ParseExact(Datenow1, "dd/MM/yyyy", null);

                TimeSpan timeSpan = dt1 - dt2;

                string Remainingdays = timeSpan.TotalDays.ToString();
                int x = int.Parse(Remainingdays);
                if (0 <= x)
                {
                    KillProcess("FireFox");
                    KillProcess("Chrome");
                    KillProcess("iexplore");
                    KillProcess("Opera");

                    CleanButton.Visibility = Visibility.Hidden;
                    ViewList1.Visibility = Visibility.Hidden;
                    worningimg2.Visibility = Visibility.Hidden;

                    if (Google)
                    {
                        item.Content = "Fixed File";
                        iy.Content = "Space Released";
                        Chromefilecount.Text = "0";
                        Chromefilemb.Text = "0";
                        Chrometotmb1.Text = "0";
                        prgChromeScan.Value = 0;
                    }
                    if (Internet)
                    {
                        item1.Content = "Fixed File";
                        InternetExiy.Content = "Space Released";
                        InternetExfilecount.Text = "0";
                        InternetExfilemb.Text = "0";
                        InternetExtotmb12.Text = "0";
                        prgInternetExScan.Value = 0;
                    }
                    if (Firefox)
                    {
                        item1Firefox.Content = "Fixed File";
                        Firefoxiy.Content = "Space Released";
                        Firefoxfilecount.Text = "0";
                        Firefoxfilemb.Text = "0";
                        Firefoxtotmb12.Text = "0";
                        prgFirefoxScan.Value = 0;
                    }
                    if (Opera)
                    {
                        item1Opera.Content = "Fixed File";
                        Operaiy.Content = "Space Released";
                        Operafilecount.Text = "0";
                        Operafilemb.Text = "0";
                        Operatotmb12.Text = "0";
                        prgOperaScan.Value = 0;
                    }
                    if (Google)
                    {
                        if (goog || goog1 || goog2 || goog3 || goog4)
                        {
                            Chromefileleft.Visibility = Visibility.Visible;
                        }
                    }

                    googleClean.DoWork += googleClean_DoWork;
                    googleClean.RunWorkerCompleted += googleClean_RunWorkerCompleted;
                    googleClean.WorkerSupportsCancellation = true;
                    googleClean.RunWorkerAsync();
                }
                else
                {
                    expiredmessage.Visibility = Visibility.Visible;
                }

            }
        }
        private void googleClean_RunWorkerCompleted(object sender, RunWorkerCompletedEventArgs e)
        {
            if (Google)
            {
                if (goog || goog1 || goog2 || goog3 || goog4)
                {
                    prgChromeScan.Value = 100;
                    prgChromeScan.BarColor = new SolidColorBrush((Color)ColorConverter.ConvertFromString("#25EC11"));
                }
            }
            if (Internet)
            {
                if (Internet1 || Internet2 || Internet3 || Internet4 || Internet5)
                {
                    InternetExfileleft.Visibility = Visibility.Visible;
                }
                InternetexplWorkerClean.DoWork += InternetexplWorkerClean_DoWork;
                InternetexplWorkerClean.RunWorkerCompleted += InternetexplWorkerClean_RunWorkerCompleted;
                InternetexplWorkerClean.WorkerSupportsCancellation = true;
                InternetexplWorkerClean.RunWorkerAsync();
            }
            else if (Firefox)
            {
                if (Firefox1 || Firefox2 || Firefox3 || Firefox4 || Firefox5)
                {
                    Firefoxfileleft.Visibility = Visibility.Visible;
                }
                MozillaWorkerClean.DoWork += MozillaWorkerClean_DoWork;
                MozillaWorkerClean.RunWorkerCompleted += MozillaWorkerClean_RunWorkerCompleted;
                MozillaWorkerClean.WorkerSupportsCancellation = true;
                MozillaWorkerClean.RunWorkerAsync();
            }
            else if (Opera)
            {
                if (Opera1 || Opera2 || Opera3 || Opera4 || Opera5)
                {
                    Operafileleft.Visibility = Visibility.Visible;
                }
                OperaWorkerClean.DoWork += OperaWorkerClean_DoWork;
                OperaWorkerClean.RunWorkerCompleted += OperaWorkerClean_RunWorkerCompleted;
                OperaWorkerClean.WorkerSupportsCancellation = true;
                OperaWorkerClean.RunWorkerAsync();
            }
            else
            {
                RegistryKey key11 = Registry.CurrentUser.CreateSubKey(@"SOFTWARE\BraveLor\Protection");
                key11.DeleteValue("Scantimecleanb", false);
                key11.SetValue("Scantimecleanb", "off");

                Worningpanel.Background = new SolidColorBrush((Color)ColorConverter.ConvertFromString("#25EC11"));
                wornfile.Visibility = Visibility.Hidden;

                worningimg1.Visibility = Visibility.Visible;

                tr.Content = "Your system is optimized";
                tr.Foreground = new SolidColorBrush((Color)ColorConverter.ConvertFromString("#fff"));
                tr.Margin = new Thickness(80, 13, 12, 400);

            }
               
           
        }

        private void googleClean_DoWork(object sender, DoWorkEventArgs e)
        {
            int i = 0;
            int a = 0;
            int b = 0;

            if (Directory.Exists(GooglePath))
            {
                if (goog)
                {
                    filesListforBrowserCache = Directory.GetFiles(GooglePath, "*.*", SearchOption.AllDirectories);
                    foreach (string file in filesListforBrowserCache)
                    {
                        string file1 = file;
                        var filename = Path.GetFileNameWithoutExtension(file1);
                        if (filename != "Bookmarks")
                        {
                            if (filename != "Login Data")
                            {
                                Thread.Sleep(10);
                                i++;

                                int count = Enumerable.Count<string>(filesListforBrowserCache);
                                int calc = count / 100;
                                if (calc == i)
                                {
                                    b++;
                                    a = b;
                                    i = 0;
                                }
                                if (count < 100)
                                {
                                    int calc1 = 100 / count;
                                    b = b + (calc1);
                                    a = b;
                                }
                                if (MyWorker.CancellationPending)
                                {
                                    e.Cancel = true;
                                    return;
                                }
                                FileUpdate up = new FileUpdate(ChromeCleanOnFile);
                                listbox1.Dispatcher.BeginInvoke(DispatcherPriority.Normal, up, (object)i, new object[] { file1, (object)a });
                            }
                        }
                    }



                }
            }

            if (Directory.Exists(GooglePathExtall))
            {
                if (goog1 && goog2 && goog4)
                {
                    filesListforBrowserCache = Directory.GetFiles(GooglePathExtall, "*.*", SearchOption.AllDirectories);
                    foreach (string file in filesListforBrowserCache)
                    {

                        var file1 = file;
                        var filename = Path.GetFileNameWithoutExtension(file1);
                        if (filename == "History" || filename == "History-journal" || filename == "History Provider Cache" || filename == "Bookmarks" || filename == "Login Data" || filename == "Login Data-journal")
                        {
                            Thread.Sleep(10);

                            b = 100;



                            if (MyWorker.CancellationPending)
                            {
                                e.Cancel = true;
                                return;
                            }
                            FileUpdate up = new FileUpdate(ChromeCleanOnFile);
                            listbox1.Dispatcher.BeginInvoke(DispatcherPriority.Normal, up, (object)i, new object[] {file1, (object)b });
                        }
                    }
                }

                if (goog1)
                {
                    filesListforBrowserCache = Directory.GetFiles(GooglePathExtall, "*.*", SearchOption.AllDirectories);
                    foreach (string file in filesListforBrowserCache)
                    {

                        var file1 = file;
                        var filename = Path.GetFileNameWithoutExtension(file1);
                        if (filename == "History" || filename == "History-journal" || filename == "History Provider Cache")
                        {

                            int bbb = 100;



                            if (MyWorker.CancellationPending)
                            {
                                e.Cancel = true;
                                return;
                            }
                            FileUpdate up = new FileUpdate(ChromeCleanOnFile);
                            listbox1.Dispatcher.BeginInvoke(DispatcherPriority.Normal, up, (object)i, new object[] {file1, (object) bbb });

                        }
                    }
                }

                if (goog2)
                {
                    filesListforBrowserCache = Directory.GetFiles(GooglePathExtall, "*.*", SearchOption.AllDirectories);
                    foreach (string file in filesListforBrowserCache)
                    {

                        var file1 = file;
                        var filename = Path.GetFileNameWithoutExtension(file1);
                        if (filename == "Bookmarks")
                        {

                            int bbb = 100;



                            if (MyWorker.CancellationPending)
                            {
                                e.Cancel = true;
                                return;
                            }
                            FileUpdate up = new FileUpdate(ChromeCleanOnFile);
                            listbox1.Dispatcher.BeginInvoke(DispatcherPriority.Normal, up, (object)i, new object[] { file1, (object)bbb });

                        }
                    }
                }

                if (goog4)
                {
                    filesListforBrowserCache = Directory.GetFiles(GooglePathExtall, "*.*", SearchOption.AllDirectories);
                    foreach (string file in filesListforBrowserCache)
                    {

                        var file1 = file;
                        var filename = Path.GetFileNameWithoutExtension(file1);
                        if (filename == "Login Data" || filename == "Login Data-journal")
                        {

                            int bbb = 100;



                            if (MyWorker.CancellationPending)
                            {
                                e.Cancel = true;
                                return;
                            }
                            FileUpdate up = new FileUpdate(ChromeCleanOnFile);
                            listbox1.Dispatcher.BeginInvoke(DispatcherPriority.Normal, up, (object)i, new object[] { file1, (object)bbb });

                        }
                    }
                }
            }


            if (Directory.Exists(GooglePathExt))
            {
                if (goog3)
                {
                    filesListforBrowserCache = Directory.GetFiles(GooglePathExt, "*.*", SearchOption.AllDirectories);
                    foreach (string file in filesListforBrowserCache)
                    {

                        var file1 = file;

                        int bbb = 100;



                        if (MyWorker.CancellationPending)
                        {
                            e.Cancel = true;
                            return;
                        }
                        FileUpdate up = new FileUpdate(ChromeCleanOnFile);
                        listbox1.Dispatcher.BeginInvoke(DispatcherPriority.Normal, up, (object)i, new object[] { file1, (object)bbb });


                    }
                }
            }
        }
        private void ChromeCleanOnFile(int i, string file, int pro)
        {
            string foldername = Path.GetDirectoryName(file);
            var filename = Path.GetFileName(file);

            int total = filename.Length + Int32.Parse(Chrometotmb1.Text);

            Chrometotmb1.Text = total.ToString();

            int status = Quickscan.Filedelete(filename, foldername);

            if (status == 0)
            {
                string digits = Regex.Replace(Chromefileleft.Text, "[^0-9]+", string.Empty);
                int inUse = Int32.Parse(digits) + 1;
                Chromefileleft.Text = "File in use: " + inUse;
                Chromefileleft.Foreground = new SolidColorBrush((Color)ColorConverter.ConvertFromString("#FFFFFF"));
            }
            else
            {
                iy.Content = "Space Released";
                Chromefilemb.Text = ToFileSize(Convert.ToDouble(Chrometotmb1.Text));
                Chromefilemb.Foreground = new SolidColorBrush((Color)ColorConverter.ConvertFromString("#FFFFFF"));
                item.Content = "Fixed File";
                int j = Int32.Parse(Chromefilecount.Text) + 1;
                Chromefilecount.Text = j.ToString();
                Chromefilecount.Foreground = new SolidColorBrush((Color)ColorConverter.ConvertFromString("#FFFFFF"));
            }
            prgChromeScan.BarColor = new SolidColorBrush((Color)ColorConverter.ConvertFromString("#25EC11"));

            prgChromeScan.Value = pro;
        }
        private void InternetexplWorkerClean_RunWorkerCompleted(object sender, RunWorkerCompletedEventArgs e)
        {
            if (Internet)
            {
                if (Internet1 || Internet2 || Internet3 || Internet4 || Internet5)
                {

                    prgInternetExScan.Value = 100;
                    prgInternetExScan.BarColor = new SolidColorBrush((Color)ColorConverter.ConvertFromString("#25EC11"));
                }
            }
            if (Firefox)
            {
                if (Firefox1 || Firefox2 || Firefox3 || Firefox4 || Firefox5)
                {
                    Firefoxfileleft.Visibility = Visibility.Visible;
                }
                MozillaWorkerClean.DoWork += MozillaWorkerClean_DoWork;
                MozillaWorkerClean.RunWorkerCompleted += MozillaWorkerClean_RunWorkerCompleted;
                MozillaWorkerClean.WorkerSupportsCancellation = true;
                MozillaWorkerClean.RunWorkerAsync();
            }
            else if (Opera)
            {
                if (Opera1 || Opera2 || Opera3 || Opera4 || Opera5)
                {
                    Operafileleft.Visibility = Visibility.Visible;
                }
                OperaWorkerClean.DoWork += OperaWorkerClean_DoWork;
                OperaWorkerClean.RunWorkerCompleted += OperaWorkerClean_RunWorkerCompleted;
                OperaWorkerClean.WorkerSupportsCancellation = true;
                OperaWorkerClean.RunWorkerAsync();
            }
            else
            {
                RegistryKey key11 = Registry.CurrentUser.CreateSubKey(@"SOFTWARE\BraveLor\Protection");
                key11.DeleteValue("Scantimecleanb", false);
                key11.SetValue("Scantimecleanb", "off");

                Worningpanel.Background = new SolidColorBrush((Color)ColorConverter.ConvertFromString("#25EC11"));
                wornfile.Visibility = Visibility.Hidden;

                worningimg1.Visibility = Visibility.Visible;

                tr.Content = "Your system is optimized";
                tr.Foreground = new SolidColorBrush((Color)ColorConverter.ConvertFromString("#fff"));

                tr.Margin = new Thickness(80, 13, 12, 400);
            }
        }
        private void InternetexplWorkerClean_DoWork(object sender, DoWorkEventArgs e)
        {
            int i = 0;
            int a = 0;
            int b = 0;

            if (Directory.Exists(InternetEx))
            {
                if (Internet1 || Internet2 || Internet3 || Internet4 || Internet5)
                {
                    filesListforBrowserCache = Directory.GetFiles(InternetEx, "*.*", SearchOption.AllDirectories);
                    foreach (string f in filesListforBrowserCache)
                    {
                        Thread.Sleep(50);
                        i++;

                        int count = Enumerable.Count<string>(filesListforBrowserCache);
                        int calc = count / 100;
                        if (calc == i)
                        {
                            b++;
                            a = b;
                            i = 0;
                        }
                        if (count < 100)
                        {
                            int calc1 = 100 / count;
                            b = b + (calc1);
                            a = b;
                        }
                        if (InternetexplWorker.CancellationPending)
                        {
                            e.Cancel = true;
                            return;
                        }

                        FileUpdate up = new FileUpdate(InternetExCleanOnFile);
                        listbox1.Dispatcher.BeginInvoke(DispatcherPriority.Normal, up, (object)i, new object[] { f, (object)b });
                    }

                }
            }

        }
        private void InternetExCleanOnFile(int i, string file, int pro)
        {
            if (Google)
            {
                if (goog || goog1 || goog2 || goog3 || goog4)
                {
                    prgChromeScan.Value = 100;
                    prgChromeScan.BarColor = new SolidColorBrush((Color)ColorConverter.ConvertFromString("#25EC11"));
                }
            }
            string foldername = Path.GetDirectoryName(file);
            var filename = Path.GetFileName(file);

            int total = filename.Length + Int32.Parse(InternetExtotmb12.Text);

            InternetExtotmb12.Text = total.ToString();

            int status = Quickscan.Filedelete(filename, foldername);
            if (status == 0)
            {
                string digits = Regex.Replace(InternetExfileleft.Text, "[^0-9]+", string.Empty);
                int inUse = Int32.Parse(digits) + 1;
                InternetExfileleft.Text = "File in use: " + inUse;
                InternetExfileleft.Foreground = new SolidColorBrush((Color)ColorConverter.ConvertFromString("#FFFFFF"));
            }
            else
            {
                InternetExiy.Content = "Space Released";
                InternetExfilemb.Text = ToFileSize(Convert.ToDouble(InternetExtotmb12.Text));
                InternetExfilemb.Foreground = new SolidColorBrush((Color)ColorConverter.ConvertFromString("#FFFFFF"));
                item1.Content = "Fixed File";
                int j = Int32.Parse(InternetExfilecount.Text) + 1;
                InternetExfilecount.Text = j.ToString();
                InternetExfilecount.Foreground = new SolidColorBrush((Color)ColorConverter.ConvertFromString("#FFFFFF"));
            }
            prgInternetExScan.BarColor = new SolidColorBrush((Color)ColorConverter.ConvertFromString("#25EC11"));
            prgInternetExScan.Value = pro;
        }
        private void MozillaWorkerClean_RunWorkerCompleted(object sender, RunWorkerCompletedEventArgs e)
        {
            if (Firefox)
            {
                if (Firefox1 || Firefox2 || Firefox3 || Firefox4 || Firefox5)
                {
                    prgFirefoxScan.Value = 100;
                    prgFirefoxScan.BarColor = new SolidColorBrush((Color)ColorConverter.ConvertFromString("#25EC11"));
                }
            }
            if (Opera)
            {
                if (Opera1 || Opera2 || Opera3 || Opera4 || Opera5)
                {
                    Operafileleft.Visibility = Visibility.Visible;
                }
                OperaWorkerClean.DoWork += OperaWorkerClean_DoWork;
                OperaWorkerClean.RunWorkerCompleted += OperaWorkerClean_RunWorkerCompleted;
                OperaWorkerClean.WorkerSupportsCancellation = true;
                OperaWorkerClean.RunWorkerAsync();
            }
            else
            {
                RegistryKey key11 = Registry.CurrentUser.CreateSubKey(@"SOFTWARE\BraveLor\Protection");
                key11.DeleteValue("Scantimecleanb", false);
                key11.SetValue("Scantimecleanb", "off");

                Worningpanel.Background = new SolidColorBrush((Color)ColorConverter.ConvertFromString("#25EC11"));
                wornfile.Visibility = Visibility.Hidden;

                worningimg1.Visibility = Visibility.Visible;

                tr.Content = "Your system is optimized";
                tr.Foreground = new SolidColorBrush((Color)ColorConverter.ConvertFromString("#fff"));

                tr.Margin = new Thickness(80, 13, 12, 400);
            }
        }
        private void MozillaWorkerClean_DoWork(object sender, DoWorkEventArgs e)
        {
            int i = 0;
            int a = 0;
            int b = 0;
            if (Directory.Exists(Mozillacache))
            {
                if (Firefox1)
                {
                    filesListforBrowserCache = Directory.GetFiles(Mozillacache, "*.*", SearchOption.AllDirectories);
                    foreach (string file in filesListforBrowserCache)
                    {

                        var file1 = file;
                        Thread.Sleep(50);
                        i++;

                        int count = Enumerable.Count<string>(filesListforBrowserCache);
                        int calc = count / 100;
                        if (calc == i)
                        {
                            b++;
                            a = b;
                            i = 0;
                        }
                        if (count < 100)
                        {
                            int calc1 = 100 / count;
                            b = b + (calc1);
                            a = b;
                        }
                        if (MozillaWorker.CancellationPending)
                        {
                            e.Cancel = true;
                            return;
                        }

                        FileUpdate up = new FileUpdate(FirefoxCleanOnFile);
                        listbox1.Dispatcher.BeginInvoke(DispatcherPriority.Normal, up, (object)i, new object[] { file1, (object)b });

                    }
                }
            }
            if (Directory.Exists(Mozillaall))
            {
                if (Firefox2 || Firefox3 || Firefox4 || Firefox5)
                {
                    filesListforBrowserCache = Directory.GetFiles(Mozillaall, "*.*", SearchOption.AllDirectories);
                    foreach (string file in filesListforBrowserCache)
                    {

                        var file1 = file;
                        Thread.Sleep(10);
                        i++;

                        int count = Enumerable.Count<string>(filesListforBrowserCache);
                        int calc = count / 50;
                        if (calc == i)
                        {
                            b++;
                            a = b;
                            i = 0;
                        }
                        if (count < 100)
                        {
                            int calc1 = 50 / count;
                            b = b + (calc1);
                            a = b;
                        }
                        if (MozillaWorker.CancellationPending)
                        {
                            e.Cancel = true;
                            return;
                        }

                        FileUpdate up = new FileUpdate(FirefoxCleanOnFile);
                        listbox1.Dispatcher.BeginInvoke(DispatcherPriority.Normal, up, (object)i, new object[] { file1, (object)b });


                    }
                }
            }
        }
        private void FirefoxCleanOnFile(int i, string file, int pro)
        {
            if (Internet)
            {
                if (Internet1 || Internet2 || Internet3 || Internet4 || Internet5)
                {

                    prgInternetExScan.Value = 100;
                    prgInternetExScan.BarColor = new SolidColorBrush((Color)ColorConverter.ConvertFromString("#25EC11"));
                }
            }
            string foldername = Path.GetDirectoryName(file);
            var filename = Path.GetFileName(file);

            int total = filename.Length + Int32.Parse(Firefoxtotmb12.Text);

            Firefoxtotmb12.Text = total.ToString();

            int status = Quickscan.Filedelete(filename, foldername);
            if (status == 0)
            {
                string digits = Regex.Replace(Firefoxfileleft.Text, "[^0-9]+", string.Empty);
                int inUse = Int32.Parse(digits) + 1;
                Firefoxfileleft.Text = "File in use: " + inUse;
                Firefoxfileleft.Foreground = new SolidColorBrush((Color)ColorConverter.ConvertFromString("#FFFFFF"));
            }
            else
            {
                Firefoxiy.Content = "Space Released";
                Firefoxfilemb.Text = ToFileSize(Convert.ToDouble(Firefoxtotmb12.Text));
                Firefoxfilemb.Foreground = new SolidColorBrush((Color)ColorConverter.ConvertFromString("#FFFFFF"));
                item1Firefox.Content = "Fixed File";
                int j = Int32.Parse(Firefoxfilecount.Text) + 1;
                Firefoxfilecount.Text = j.ToString();
                Firefoxfilecount.Foreground = new SolidColorBrush((Color)ColorConverter.ConvertFromString("#FFFFFF"));

            }
            prgFirefoxScan.BarColor = new SolidColorBrush((Color)ColorConverter.ConvertFromString("#25EC11"));
            prgFirefoxScan.Value = pro;
        }
        private void OperaWorkerClean_RunWorkerCompleted(object sender, RunWorkerCompletedEventArgs e)
        {
            if (Opera)
            {
                if (Opera1 || Opera2 || Opera3 || Opera4 || Opera5)
                {
                    prgOperaScan.Value = 100;
                    prgOperaScan.BarColor = new SolidColorBrush((Color)ColorConverter.ConvertFromString("#25EC11"));
                }
                RegistryKey key11 = Registry.CurrentUser.CreateSubKey(@"SOFTWARE\BraveLor\Protection");
                key11.DeleteValue("Scantimecleanb", false);
                key11.SetValue("Scantimecleanb", "off");

                Worningpanel.Background = new SolidColorBrush((Color)ColorConverter.ConvertFromString("#25EC11"));
                wornfile.Visibility = Visibility.Hidden;

                worningimg1.Visibility = Visibility.Visible;

                tr.Content = "Your system is optimized";
                tr.Foreground = new SolidColorBrush((Color)ColorConverter.ConvertFromString("#fff"));

                tr.Margin = new Thickness(80, 13, 12, 400);
            }
            lastclean.DoWork += lastclean_DoWork;
            lastclean.RunWorkerCompleted += lastclean_RunWorkerCompleted;
            lastclean.WorkerSupportsCancellation = true;
            lastclean.RunWorkerAsync();
        }
        private void OperaWorkerClean_DoWork(object sender, DoWorkEventArgs e)
        {
            int i = 0;
            int a = 0;
            int b = 0;
            if (Directory.Exists(Operacache))
            {
                if (Opera1)
                {
                    filesListforBrowserCache = Directory.GetFiles(Operacache, "*.*", SearchOption.AllDirectories);
                    foreach (string file in filesListforBrowserCache)
                    {
                        Thread.Sleep(50);
                        i++;

                        int count = Enumerable.Count<string>(filesListforBrowserCache);
                        int calc = count / 60;

                        if (calc == i)
                        {
                            b++;
                            a = b;
                            i = 0;
                        }
                        if (count < 60)
                        {
                            int calc1 = 50 / count;
                            b = b + (calc1);
                            a = b;
                        }

                        if (OperaWorker.CancellationPending)
                        {
                            e.Cancel = true;
                            return;
                        }

                        FileUpdate up = new FileUpdate(OperaCleanOnFile);
                        scanfile.Dispatcher.BeginInvoke(DispatcherPriority.Normal, up, (object)i, new object[] { file, (object)b });
                    }
                }
            }
            if (Directory.Exists(Operaall))
            {
                if (Opera2)
                {
                    filesListforBrowserCache = Directory.GetFiles(Operaall, "*.*", SearchOption.AllDirectories);
                    foreach (string file in filesListforBrowserCache)
                    {
                        var file1 = file;
                        var filename = Path.GetFileNameWithoutExtension(file1);
                        if (filename == "History" || filename == "History Provider Cache" || filename == "History-journal")
                        {
                            Thread.Sleep(10);
                            i++;

                            int count = Enumerable.Count<string>(filesListforBrowserCache);
                            int calc = count / 10;
                            if (calc == i)
                            {
                                b++;
                                a = 60 + b;
                                i = 0;
                            }
                            if (count < 10)
                            {
                                int calc1 = 10 / count;
                                b = b + (calc1);
                                a = 60 + b;
                            }

                            if (OperaWorker.CancellationPending)
                            {
                                e.Cancel = true;
                                return;
                            }

                            FileUpdate up = new FileUpdate(OperaCleanOnFile);
                            scanfile.Dispatcher.BeginInvoke(DispatcherPriority.Normal, up, (object)i, new object[] { file1, (object)b });
                        }
                    }
                }
                if (Opera3)
                {
                    filesListforBrowserCache = Directory.GetFiles(Operaall, "*.*", SearchOption.AllDirectories);
                    foreach (string file in filesListforBrowserCache)
                    {
                        var file1 = file;
                        var filename = Path.GetFileNameWithoutExtension(file1);
                        if (filename == "Bookmarks" || filename == "BookmarksExtras")
                        {
                            Thread.Sleep(10);
                            i++;

                            int count = Enumerable.Count<string>(filesListforBrowserCache);
                            int calc = count / 10;

                            if (calc == i)
                            {
                                b++;
                                a = 70 + b;
                                i = 0;
                            }
                            if (count < 10)
                            {
                                int calc1 = 10 / count;
                                b = b + (calc1);
                                a = 70 + b;
                            }

                            if (OperaWorker.CancellationPending)
                            {
                                e.Cancel = true;
                                return;
                            }

                            FileUpdate up = new FileUpdate(OperaCleanOnFile);
                            scanfile.Dispatcher.BeginInvoke(DispatcherPriority.Normal, up, (object)i, new object[] { file1, (object)b });
                        }
                    }
                }
                if (Opera4)
                {
                    filesListforBrowserCache = Directory.GetFiles(Operaall, "*.*", SearchOption.AllDirectories);
                    foreach (string file in filesListforBrowserCache)
                    {
                        var file1 = file;
                        var filename = Path.GetFileNameWithoutExtension(file1);
                        if (filename == "Cookies" || filename == "Cookies-journal" || filename == "Current Session")
                        {
                            Thread.Sleep(10);
                            i++;

                            int count = Enumerable.Count<string>(filesListforBrowserCache);
                            int calc = count / 10;

                            if (calc == i)
                            {
                                b++;
                                a = 80 + b;
                                i = 0;
                            }
                            if (count < 10)
                            {
                                int calc1 = 10 / count;
                                b = b + (calc1);
                                a = 80 + b;
                            }

                            if (OperaWorker.CancellationPending)
                            {
                                e.Cancel = true;
                                return;
                            }

                            FileUpdate up = new FileUpdate(OperaCleanOnFile);
                            scanfile.Dispatcher.BeginInvoke(DispatcherPriority.Normal, up, (object)i, new object[] { file1, (object)b });
                        }
                    }
                }
                if (Opera5)
                {
                    filesListforBrowserCache = Directory.GetFiles(Operaall, "*.*", SearchOption.AllDirectories);
                    foreach (string file in filesListforBrowserCache)
                    {
                        var file1 = file;
                        var filename = Path.GetFileNameWithoutExtension(file1);
                        if (filename == "Login Data" || filename == "Login Data-journal" || filename == "Last Session")
                        {
                            Thread.Sleep(10);
                            i++;

                            int count = Enumerable.Count<string>(filesListforBrowserCache);
                            int calc = count / 10;

                            if (calc == i)
                            {
                                b++;
                                a = 90 + b;
                                i = 0;
                            }
                            if (count < 10)
                            {
                                int calc1 = 10 / count;
                                b = b + (calc1);
                                a = 90 + b;
                            }

                            if (OperaWorker.CancellationPending)
                            {
                                e.Cancel = true;
                                return;
                            }

                            FileUpdate up = new FileUpdate(OperaCleanOnFile);
                            scanfile.Dispatcher.BeginInvoke(DispatcherPriority.Normal, up, (object)i, new object[] { file1, (object)b });
                        }
                    }
                }
            }
        }
        private void OperaCleanOnFile(int i, string file, int pro)
        {
            if (Firefox)
            {
                if (Firefox1 || Firefox2 || Firefox3 || Firefox4 || Firefox5)
                {

                    prgFirefoxScan.Value = 100;
                    prgFirefoxScan.BarColor = new SolidColorBrush((Color)ColorConverter.ConvertFromString("#25EC11"));
                }
            }
            string foldername = Path.GetDirectoryName(file);
            var filename = Path.GetFileName(file);

            int total = filename.Length + Int32.Parse(Operatotmb12.Text);

            Operatotmb12.Text = total.ToString();

            int status = Quickscan.Filedelete(filename, foldername);
            if (status == 0)
            {
                string digits = Regex.Replace(Operafileleft.Text, "[^0-9]+", string.Empty);
                int inUse = Int32.Parse(digits) + 1;
                Operafileleft.Text = "File in use: " + inUse;
                Operafileleft.Foreground = new SolidColorBrush((Color)ColorConverter.ConvertFromString("#FFFFFF"));
            }
            else
            {
                Operaiy.Content = "Space Released";
                Operafilemb.Text = ToFileSize(Convert.ToDouble(Operatotmb12.Text));
                Operafilemb.Foreground = new SolidColorBrush((Color)ColorConverter.ConvertFromString("#FFFFFF"));
                item1Opera.Content = "Fixed File";
                int j = Int32.Parse(Operafilecount.Text) + 1;
                Operafilecount.Text = j.ToString();
                Operafilecount.Foreground = new SolidColorBrush((Color)ColorConverter.ConvertFromString("#FFFFFF"));
                
            }
            prgOperaScan.Value = pro;
            prgOperaScan.BarColor = new SolidColorBrush((Color)ColorConverter.ConvertFromString("#25EC11"));
        }
        private void lastclean_RunWorkerCompleted(object sender, RunWorkerCompletedEventArgs e)
        {
            RegistryKey key11 = Registry.CurrentUser.CreateSubKey(@"SOFTWARE\BraveLor\Protection");
            key11.DeleteValue("Scantimecleanb", false);
            key11.SetValue("Scantimecleanb", "off");
                     
        }
        private void lastclean_DoWork(object sender, DoWorkEventArgs e)
        {
            int ii = 1;

            StepUpdate up = new StepUpdate(ShowCleanDone);
            scanfile.Dispatcher.BeginInvoke(DispatcherPriority.Normal, up, (object)ii);
        }
        private void ShowCleanDone(int i)
        {
            if (Google)
            {
                if (goog || goog1 || goog2 || goog3 || goog4)
                {
                    prgChromeScan.Value = 100;
                    prgChromeScan.BarColor = new SolidColorBrush((Color)ColorConverter.ConvertFromString("#25EC11"));
                }
            }
            if (Internet)
            {
                if (Internet1 || Internet2 || Internet3 || Internet4 || Internet5)
                {
                    prgInternetExScan.Value = 100;
                    prgInternetExScan.BarColor = new SolidColorBrush((Color)ColorConverter.ConvertFromString("#25EC11"));
                }
            }
            if (Firefox)
            {
                if (Firefox1 || Firefox2 || Firefox3 || Firefox4 || Firefox5)
                {
                    prgFirefoxScan.Value = 100;
                    prgFirefoxScan.BarColor = new SolidColorBrush((Color)ColorConverter.ConvertFromString("#25EC11"));
                }
            }
            if (Opera)
            {
                if (Opera1 || Opera2 || Opera3 || Opera4 || Opera5)
                {
                    prgOperaScan.Value = 100;
                    prgOperaScan.BarColor = new SolidColorBrush((Color)ColorConverter.ConvertFromString("#25EC11"));
                }
            }
        }
        delegate void FileUpdate(int i, string file, int pro);
        delegate void StepUpdate(int i);
        private void KillProcess(string ProcessName)
        {
            ProcessName = ProcessName.ToLower();
            Process[] proc = Process.GetProcesses();
            foreach (Process p in proc)
            {
                if (p.ProcessName.ToLower().StartsWith(ProcessName)) p.Kill();
            }
        }
        private void stopbuttonopera_Click_1(object sender, RoutedEventArgs e)
        {
            OperaWorker.CancelAsync();
        }

        private void stopbuttonMozilla_Click_1(object sender, RoutedEventArgs e)
        {
            MozillaWorker.CancelAsync();
        }

    private void startScan_Click_1(object sender, RoutedEventArgs e)
    {
        // The scan attaches its handlers with +=, so each scan gets new workers and
        // each handler runs once; the counters start again so it counts only its own files.
        MyWorker = new BackgroundWorker();
        InternetexplWorker = new BackgroundWorker();
        MozillaWorker = new BackgroundWorker();
        OperaWorker = new BackgroundWorker();
        lastscan = new BackgroundWorker();
        Chromefilecount.Text = "0";
        Chrometotmb.Text = "0";
        InternetExfilecount.Text = "0";
        InternetExtotmb.Text = "0";
        Firefoxfilecount.Text = "0";
        Firefoxtotmb.Text = "0";
        Operafilecount.Text = "0";
        Operatotmb.Text = "0";
        RegistryKey key12 = Registry.CurrentUser.OpenSubKey(@"SOFTWARE\BraveLor\Protection", true);
        object hwid = key12.GetValue("Condition");
        string Condition = hwid.ToString();
        if (Condition == "Trial")
        {
            object hwidd = key12.GetValue("Expire");
            string Expired = hwidd.ToString();

            string Datenow1 = DateTime.Now.ToString("dd/MM/yyyy");

            DateTime dt1 = DateTime.ParseExact(Expired, "dd/MM/yyyy", null);
            DateTime dt2 = DateTime.ParseExact(Datenow1, "dd/MM/yyyy", null);

            TimeSpan timeSpan = dt1 - dt2;

            string Remainingdays = timeSpan.TotalDays.ToString();
            if (Remainingdays == "1" || Remainingdays == "2" || Remainingdays == "3" || Remainingdays == "4" || Remainingdays == "5" || Remainingdays == "6" || Remainingdays == "7" || Remainingdays == "8" || Remainingdays == "9" || Remainingdays == "10" || Remainingdays == "11" || Remainingdays == "12" || Remainingdays == "13" || Remainingdays == "14" || Remainingdays == "15" || Remainingdays == "16" || Remainingdays == "17" || Remainingdays == "18" || Remainingdays == "19" || Remainingdays == "20" || Remainingdays == "21" || Remainingdays == "22" || Remainingdays == "23" || Remainingdays == "24" || Remainingdays == "25" || Remainingdays == "26" || Remainingdays == "27" || Remainingdays == "28" || Remainingdays == "29" || Remainingdays == "30")
            {
                RegistryKey key9 = Registry.CurrentUser.CreateSubKey(@"SOFTWARE\BraveLor\Protection");

                string registryName1 = "Scantimeb";
                if (Registry.CurrentUser.OpenSubKey(@"SOFTWARE\BraveLor\Protection").GetValue(registryName1) == null)
                {
                    key9.SetValue("Scantimeb", "on");
                }
                else
                {
                    key9.DeleteValue("Scantimeb", false);
                    key9.SetValue("Scantimeb", "on");
                }
                if (goog || goog1 || goog2 || goog3 || goog4 || Internet1 || Internet2 || Internet3 || Internet4 || Internet5 || Firefox1 || Firefox2 || Firefox3 || Firefox4 || Firefox5 || Opera1 || Opera2 || Opera3 || Opera4 || Opera5)
                {
                    pnlmaincheck.Visibility = Visibility.Hidden;
                    listbox1.Items.Clear();
                    if (Google)
                    {
                        if (goog || goog1 || goog2 || goog3 || goog4)
                        {
                            tr.Content = "Scanning - Google Chrome";
                            stopbutton.Visibility = Visibility.Visible;
                        }
                    }
                    MyWorker.DoWork += MyWorker_DoWork;
                    MyWorker.RunWorkerCompleted += MyWorker_RunWorkerCompleted;
                    MyWorker.WorkerSupportsCancellation = true;
                    MyWorker.RunWorkerAsync();
                }
            }
            else
            {
                expiredmessage.Visibility = Visibility.Visible;
            }

        }
        else if (Condition == "ACTIVATED")
        {
            object hwidd = key12.GetValue("Expire");
            string Expired = hwidd.ToString();

            string Datenow1 = DateTime.Now.ToString("dd/MM/yyyy");

            DateTime dt1 = DateTime.ParseExact(Expired, "dd/MM/yyyy", null);
            DateTime dt2 = DateTime.ParseExact(Datenow1, "dd/MM/yyyy", null);

            TimeSpan timeSpan = dt1 - dt2;

            string Remainingdays = timeSpan.TotalDays.ToString();
            int x = int.Parse(Remainingdays);
            if (0 <= x)
            {
                RegistryKey key9 = Registry.CurrentUser.CreateSubKey(@"SOFTWARE\BraveLor\Protection");

                string registryName1 = "Scantimeb";
                if (Registry.CurrentUser.OpenSubKey(@"SOFTWARE\BraveLor\Protection").GetValue(registryName1) == null)
                {
                    key9.SetValue("Scantimeb", "on");
                }
                else
                {
                    key9.DeleteValue("Scantimeb", false);
                    key9.SetValue("Scantimeb", "on");
                }
                if (goog || goog1 || goog2 || goog3 || goog4 || Internet1 || Internet2 || Internet3 || Internet4 || Internet5 || Firefox1 || Firefox2 || Firefox3 || Firefox4 || Firefox5 || Opera1 || Opera2 || Opera3 || Opera4 || Opera5)
                {
                    pnlmaincheck.Visibility = Visibility.Hidden;
                    listbox1.Items.Clear();
                    if (Google)
                    {
                        if (goog || goog1 || goog2 || goog3 || goog4)
                        {
                            tr.Content = "Scanning - Google Chrome";
                            stopbutton.Visibility = Visibility.Visible;
                        }
                    }
                    MyWorker.DoWork += MyWorker_DoWork;
                    MyWorker.RunWorkerCompleted += MyWorker_RunWorkerCompleted;
                    MyWorker.WorkerSupportsCancellation = true;
                    MyWorker.RunWorkerAsync();
                }
            }
            else
            {
                expiredmessage.Visibility = Visibility.Visible;
            }

        }
    }

    private void chkbox_Unchecked_1(object sender, RoutedEventArgs e)
    {
            goog = false;
    }

    private void chkbox_Checked_1(object sender, RoutedEventArgs e)
    {
            goog = true;
    }

    private void chkbox1_Checked_1(object sender, RoutedEventArgs e)
    {
            goog1 = true;
    }

    private void chkbox1_Unchecked_1(object sender, RoutedEventArgs e)
    {
            goog1 = false;
    }

    private void chkbox2_Checked_1(object sender, RoutedEventArgs e)
    {
            goog2 = true;
    }

    private void chkbox2_Unchecked_1(object sender, RoutedEventArgs e)
    {
            goog2 = false;
    }

    private void chkbox3_Checked_1(object sender, RoutedEventArgs e)
    {
            goog3 = true;
    }

    private void chkbox3_Unchecked_1(object sender, RoutedEventArgs e)
    {
            goog3 = false;
    }

    private void chkbox4_Checked_1(object sender, RoutedEventArgs e)
    {
            goog4 = true;
    }

    private void chkbox4_Unchecked_1(object sender, RoutedEventArgs e)
    {
            goog4 = false;
    }

    private void ViewList1_MouseLeftButtonDown_1(object sender, System.Windows.Input.MouseButtonEventArgs e)
    {
            shadow.Visibility = Visibility.Visible;
            back.Visibility = Visibility.Visible;
            Popup.Visibility = Visibility.Visible;
    }

    private void back_MouseLeftButtonDown_2(object sender, System.Windows.Input.MouseButtonEventArgs e)
    {
            shadow.Visibility = Visibility.Hidden;
            back.Visibility = Visibility.Hidden;
            Popup.Visibility = Visibility.Hidden;
    }

    private void chkbox5_Checked_1(object sender, RoutedEventArgs e)
    {
            Internet1 = true;
    }

    private void chkbox5_Unchecked_1(object sender, RoutedEventArgs e)
    {
            Internet1 = false;
    }

    private void chkbox6_Checked_1(object sender, RoutedEventArgs e)
    {
            Internet2 = true;
    }

    private void chkbox6_Unchecked_1(object sender, RoutedEventArgs e)
    {
            Internet2 = false;
    }

    private void chkbox7_Checked_1(object sender, RoutedEventArgs e)
    {
            Internet3 = true;
    }

    private void chkbox7_Unchecked_1(object sender, RoutedEventArgs e)
    {
            Internet3 = false;
    }

    private void chkbox8_Checked_1(object sender, RoutedEventArgs e)
    {
            Internet4 = true;
    }

    private void chkbox8_Unchecked_1(object sender, RoutedEventArgs e)
    {
            Internet4 = false;
    }

    private void chkbox9_Checked_1(object sender, RoutedEventArgs e)
    {
            Internet5 = true;
    }

    private void chkbox9_Unchecked_1(object sender, RoutedEventArgs e)
    {
            Internet5 = false;
    }

    private void chkbox10_Checked_1(object sender, RoutedEventArgs e)
    {
            Firefox1 = true;
    }

    private void chkbox10_Unchecked_1(object sender, RoutedEventArgs e)
    {
            Firefox1 = false;
    }

    private void chkbox11_Checked_1(object sender, RoutedEventArgs e)
    {
            Firefox2 = true;
    }

    private void chkbox11_Unchecked_1(object sender, RoutedEventArgs e)
    {
            Firefox2 = false;
    }

    private void chkbox12_Checked_1(object sender, RoutedEventArgs e)
    {
            Firefox3 = true;
    }

    private void chkbox12_Unchecked_1(object sender, RoutedEventArgs e)
    {
            Firefox3 = false;
    }

    private void chkbox13_Checked_1(object sender, RoutedEventArgs e)
    {
            Firefox4 = true;
    }

    private void chkbox13_Unchecked_1(object sender, RoutedEventArgs e)
    {
            Firefox4 = false;
    }

    private void chkbox14_Checked_1(object sender, RoutedEventArgs e)
    {
            Firefox5 = true;
    }

    private void chkbox14_Unchecked_1(object sender, RoutedEventArgs e)
    {
            Firefox5 = false;
    }

    private void chkbox15_Checked_1(object sender, RoutedEventArgs e)
    {
            Opera1 = true;
    }

    private void chkbox15_Unchecked_1(object sender, RoutedEventArgs e)
    {
            Opera1 = false;
    }

    private void chkbox16_Checked_1(object sender, RoutedEventArgs e)
    {
            Opera2 = true;
    }

    private void chkbox16_Unchecked_1(object sender, RoutedEventArgs e)
    {
            Opera2 = false;
    }

    private void chkbox17_Checked_1(object sender, RoutedEventArgs e)
    {
            Opera3 = true;
    }

    private void chkbox17_Unchecked_1(object sender, RoutedEventArgs e)
    {
            Opera3 = false;
    }

    private void chkbox18_Checked_1(object sender, RoutedEventArgs e)
    {
            Opera4 = true;
    }

    private void chkbox18_Unchecked_1(object sender, RoutedEventArgs e)
    {
            Opera4 = false;
    }

    private void chkbox19_Checked_1(object sender, RoutedEventArgs e)
    {
            Opera5 = true;
    }

    private void chkbox19_Unchecked_1(object sender, RoutedEventArgs e)
    {
            Opera5 = false;
    }

    private void expirebutton_Click_1(object sender, RoutedEventArgs e)
    {
        expiredmessage.Visibility = Visibility.Hidden;
    }

    private void buynow_Click_1(object sender, RoutedEventArgs e)
    {
        System.Diagnostics.Process.Start("https://www.vendor.example/");
    }
}
}
