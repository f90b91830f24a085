using System;
using System.Linq;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Input;
using System.Windows.Media;
using System.Windows.Media.Animation;
using System.Windows.Media.Imaging;
using System.Windows.Shapes;
using System.Windows.Threading;
using System.IO;
using System.Diagnostics;
using System.ServiceProcess;
using Microsoft.Win32;
using System.Net.NetworkInformation;
using System.Threading;
using System.Data;
using System.Data.SqlClient;
using System.Management;
using VTRegScan;
using System.Windows.Controls.Primitives;
using System.Data.SQLite;
using System.Security.Principal;
using System.ComponentModel;
using System.Globalization;
using Microsoft.Expression.Shapes;


namespace BraveLor
{
    /// <summary>
    /// Interaction logic for MainWindow.xaml
    /// </summary>
    public partial class MainWindow : Window
    {
        BackgroundWorker notificationWorker = new BackgroundWorker();

        private DispatcherTimer timer = new DispatcherTimer();
        private const double topOffset = 20;
        private const double leftOffset = 380;
        private System.Windows.Forms.NotifyIcon _notifyIcon;
        private bool _isExit;
        /// <summary>
        /// MAC string that Work reads from the Protection key on the background thread; message()
        /// uses it as the receiver filter, sending an empty string while it is still null.
        /// </summary>
        private string macAdd;


        /// <summary>
        /// The menu StackPanel that currently shows the hover image as the active item. The
        /// constructor, ActivatePanel and starscan_Click_1 move it, and each keeps active_menu in
        /// step so the hover handlers leave this panel alone.
        /// </summary>
        private StackPanel activePanel;
        public static int a = 0;


        /// <summary>
        /// Starts with the Home item (Dashboardhome, index 1) highlighted, then makes sure the log
        /// folder exists.
        /// </summary>
        public MainWindow()
        {
            InitializeComponent();
            string logfolder = "Logfile";

            activePanel = Dashboardhome;
            active_menu = 1;
            SetActivePanelBackground(activePanel);

            try
            {
                // Logs and the SQLite database both live under C:\Windows\BraveLor. Creating the
                // folder needs write rights there; a failure is swallowed and later writes then
                // fail on their own.
                if (!Directory.Exists(@"C:\Windows\BraveLor\" + logfolder))
                {
                    Directory.CreateDirectory(@"C:\Windows\BraveLor\" + logfolder);
                }
            }
            catch
            { }
        }


        #region page buttons

        /// <summary>
        /// The close button ends every process named BraveLor, this one included. Kill skips
        /// Closing and Closed handlers, so nothing runs after this.
        /// </summary>
        private void Grid_MouseLeftButtonDown_1(object sender, MouseButtonEventArgs e)
        {
            try
            {
                Process[] processlist = Process.GetProcesses();
                foreach (Process theprocess in processlist)
                {
                    if (!string.IsNullOrEmpty(theprocess.ProcessName))
                    {
                        string appnam = theprocess.ProcessName;
                        if (appnam == ("BraveLor"))
                        {
                            try
                            {
                                // Each matching entry of the outer loop kills the whole same-named
                                // set again; a Kill on a process that has already ended throws,
                                // and the empty catch lets the loop go on.
                                Process[] sameNamed = Process.GetProcessesByName(appnam);
                                foreach (Process instance in sameNamed)
                                {
                                    instance.Kill();
                                }
                            }
                            catch
                            {
                            }

                        }
                        else
                        {
                        }
                    }
                }   
            }
            catch
            { }
        }
        /// <summary>
        /// Only minimizes; the window and its background thread keep running.
        /// </summary>
        private void Grid_MouseLeftButtonDown_2(object sender, MouseButtonEventArgs e)
        {
            WindowState = WindowState.Minimized;
        }

        /// <summary>
        /// A click on the header folds the side menu if it was left open (see slideclose).
        /// </summary>
        private void StackPanel_MouseLeftButtonDown_1(object sender, MouseButtonEventArgs e)
        {
            slideclose();
        }

        /// <summary>
        /// As with the header, any click on the main area folds an open side menu.
        /// </summary>
        private void main_MouseLeftButtonDown_1(object sender, MouseButtonEventArgs e)
        {
            slideclose();
        }


        /// <summary>
        /// DragMove moves the window while the left button is held; it may only be called while
        /// that button is down, which is why the state is checked first.
        /// </summary>
        private void StackPanel_MouseMove_1(object sender, MouseEventArgs e)
        {
            if (e.LeftButton == MouseButtonState.Pressed)
            {
                this.DragMove();
            }
        }




        /// <summary>
        /// Hides the side menu and clears the Slide flag, so slideclose does not try to hide it a
        /// second time.
        /// </summary>
        private void btnLeftMenuHide_Click_1(object sender, RoutedEventArgs e)
        {
            try
            {
                ShowHideMenu("sbHideLeftMenu", btnLeftMenuHide, btnLeftMenuShow, pnlLeftMenu);

                RegistryKey rk6 = Registry.CurrentUser.OpenSubKey(@"SOFTWARE\BraveLor\Protection", true);
                // If the Protection key does not exist yet, OpenSubKey returns null and there is
                // no flag to clear.
                if (rk6 != null)
                {
                    rk6.DeleteValue("Slide", false);
                }
                
            }
            catch
            { }

        }
        /// <summary>
        /// Opens the side menu after refreshing the last-scan label, and records Slide = On so that
        /// the next click elsewhere folds it back through slideclose.
        /// </summary>
        private void btnLeftMenuShow_Click_1(object sender, RoutedEventArgs e)
        {
            try
            {
                lastscaning();
                var softwareKey = Registry.CurrentUser.OpenSubKey("Software");
                foreach (var subKeyName in softwareKey.GetSubKeyNames())
                {

                }


                ShowHideMenu("sbShowLeftMenu", btnLeftMenuHide, btnLeftMenuShow, pnlLeftMenu);
                // Any old Slide value is removed first; CreateSubKey then opens the key for
                // writing, creating it if it is missing, and writes the flag afresh.
                RegistryKey rkc = Registry.CurrentUser.OpenSubKey(@"SOFTWARE\BraveLor\Protection", true);
                if (rkc != null)
                {
                    rkc.DeleteValue("Slide", false);
                }
                RegistryKey rk6 = Registry.CurrentUser.CreateSubKey(@"SOFTWARE\BraveLor\Protection");
                rk6.SetValue("Slide", "On");
            }
            catch
            { }
        }
        /// <summary>
        /// Runs the named storyboard from the window resources against the panel and swaps which
        /// toggle button is visible: a key containing Show leaves the hide button visible, a key
        /// containing Hide leaves the show button visible, and any other key only runs the
        /// storyboard. A key that is not in Resources yields null, Begin throws, and the catch
        /// leaves both buttons as they were.
        /// </summary>
        private void ShowHideMenu(string storyboardKey, Button btnHide, Button btnShow, StackPanel pnl)
        {
            try
            {
                Storyboard sb = this.Resources[storyboardKey] as Storyboard;
                sb.Begin(pnl);

                if (storyboardKey.Contains("Show"))
                {
                    btnHide.Visibility = Visibility.Visible;
                    btnShow.Visibility = Visibility.Collapsed;
                }
                else if (storyboardKey.Contains("Hide"))
                {
                    btnHide.Visibility = Visibility.Collapsed;
                    btnShow.Visibility = Visibility.Visible;
                }
            }
            catch
            { }
        }

        private void Notificationhide_Click_1(object sender, RoutedEventArgs e)
        {

        }
        /// <summary>
        /// Shows the message list in place of the dashboard, then recounts unread notifications on
        /// the UI thread; the count comes from the local SQLite table, not from the server.
        /// </summary>
        private void NotificationShow_Click_1(object sender, RoutedEventArgs e)
        {
            try
            {
                lastscaning();
                slideclose();
               
                // The dashboard grid is hidden whenever a control is put into Mainload; the home
                // handlers clear Mainload and make it visible again.
                defaltgrid.Visibility = Visibility.Hidden;
                MessagePanel messagePanel = new MessagePanel();
                Mainload.Children.Clear();
                Mainload.Children.Add(messagePanel);
                notification();
            }
            catch
            { }
        }


        #endregion  // page buttons



        #region timebaseJob

        public class TodoItem
        {
            public string Title { get; set; }
            public string Message { get; set; }
            public string Link { get; set; }
        }

        /// <summary>
        /// Makes sure the local SQLite database has a Notification table. It probes with a SELECT;
        /// if that throws, for example because the table does not exist, the catch opens the
        /// connection if needed and creates the table with the five VARCHAR columns that message()
        /// inserts into. Any failure in the create step is swallowed by the outer catch.
        /// </summary>
        public void createTable()
        {
            try
            {

                SQLiteConnection cnsqlite = new SQLiteConnection("Data Source=C:\\Windows\\BraveLor\\Database.sqlite;Version=3;New=True;Compress=True;");

                try
                {
                    ConnectionState cst;
                    cst = cnsqlite.State;

                    if (cst == ConnectionState.Open)
                    {

                    }
                    else
                    {
                        cnsqlite.Open();
                    }

                    // ExecuteNonQuery on a SELECT is used only to see whether the statement runs;
                    // no rows are read.
                    string probeSql = "SELECT * FROM Notification";
                    SQLiteCommand probeCmd = new SQLiteCommand(probeSql, cnsqlite);
                    probeCmd.ExecuteNonQuery();


                    cnsqlite.Close();

                }
                catch
                {
                    // If the probe failed after Open, the connection is still open here and is
                    // reused; otherwise it is opened now.
                    ConnectionState cst;
                    cst = cnsqlite.State;
                    if (cst == ConnectionState.Open)
                    {

                    }
                    else
                    {
                        cnsqlite.Open();
                    }
                    string createSql = "create table  Notification(Slno VARCHAR(255),Title VARCHAR(255),Message VARCHAR(255),Url VARCHAR(255),Status VARCHAR(255))";
                    SQLiteCommand createCmd = new SQLiteCommand(createSql, cnsqlite);
                    createCmd.ExecuteNonQuery();
                    cnsqlite.Close();
                }


            }
            catch
            { }
        }
        /// <summary>
        /// Copies this machine's pending notifications from the SQL Server database into the local
        /// SQLite table. Rows for macAdd with Service '0' are read; each one is inserted locally,
        /// and only when the insert reports a row written is the server row set to Service '1', so
        /// a row is copied once. An exception at any row stops the loop and is swallowed; rows
        /// copied before it stay marked, and the rest wait for the next run.
        /// </summary>
        public void message()
        {
            try
            {
                using (SqlConnection cn = ClassDB.Connection())
                {

                    cn.Open();


                    SqlCommand cmd = new SqlCommand("Select Slno,Title,Message,Url,Status from Notification where Receiver_Mac=@Receiver_Mac and Service='0'", cn);
                    // A null macAdd is sent as an empty string, which only matches rows whose
                    // receiver is empty.
                    cmd.Parameters.AddWithValue("@Receiver_Mac", macAdd ?? "");
                    SqlDataAdapter da = new SqlDataAdapter(cmd);
                    DataTable dt = new DataTable();
                    da.Fill(dt);
                    if (dt.Rows.Count > 0)
                    {
                        foreach (DataRow dr in dt.Rows)
                        {
                            string Slno = dr["Slno"].ToString();
                            string Title = dr["Title"].ToString();
                            string Message = dr["Message"].ToString();
                            string Url = dr["Url"].ToString();
                            string Status = dr["Status"].ToString();
                            // A fresh SQLite connection for each row; the using block closes it
                            // even when the insert throws.
                            using (SQLiteConnection cnw = new SQLiteConnection("Data Source=C:\\Windows\\BraveLor\\Database.sqlite;Version=3;New=True;Compress=True;"))
                            {
                                ConnectionState cstw;
                                cstw = cnw.State;
                                cnw.Open();
                                string syswrenew = "insert into Notification(Slno,Title,Message,Url,Status) values(@Slno,@Title,@Message,@Url,@Status)";
                                SQLiteCommand cmnewwr = new SQLiteCommand(syswrenew, cnw);
                                cmnewwr.Parameters.AddWithValue("@Slno", Slno);
                                cmnewwr.Parameters.AddWithValue("@Title", Title);
                                cmnewwr.Parameters.AddWithValue("@Message", Message);
                                cmnewwr.Parameters.AddWithValue("@Url", Url);
                                cmnewwr.Parameters.AddWithValue("@Status", Status);
                                if (cmnewwr.ExecuteNonQuery() > 0)
                                {
                                    using (SqlConnection cnew = ClassDB.Connection())
                                    {

                                        ConnectionState cs;
                                        cs = cnew.State;
                                        cnew.Open();
                                        // The server row is matched on Slno alone, not on
                                        // Receiver_Mac as well.
                                        SqlCommand cmdeg = new SqlCommand("Update Notification set Service=@Service where Slno=@Slno", cnew);
                                        cmdeg.Parameters.AddWithValue("@Service", "1");
                                        cmdeg.Parameters.AddWithValue("@Slno", Slno);
                                        cmdeg.ExecuteNonQuery();
                                        cnew.Close();
                                    }
                                }
                                cnw.Close();
                            }
                        }
                    }

                    cn.Close();
                }




            }

            catch
            { }
        }


        /// <summary>
        /// Counts the Unread rows in the local Notification table and shows the total in
        /// notificationcount. Title, Message and Url are read for every row, but only Status
        /// decides the count; a NULL in any of these columns makes its string cast throw, and the
        /// catch then leaves the label as it was. Example: three rows with Status Unread, Read and
        /// Unread set the label to 2.
        /// </summary>
        public void notification()
        {
            try
            {
                using (SQLiteConnection cn = new SQLiteConnection("Data Source=C:\\Windows\\BraveLor\\Database.sqlite;Version=3;New=True;Compress=True;"))
                {
                    ConnectionState cs;
                    cs = cn.State;

                    if (cs == ConnectionState.Open)
                    {

                    }
                    else
                    {
                        cn.Open();
                    }
                    using (SQLiteCommand cmd = cn.CreateCommand())
                    {

                        int count = 0;
                        cmd.CommandText = "SELECT Title,Message,Url,Status FROM Notification ORDER BY Slno DESC";
                        using (SQLiteDataReader rdr = cmd.ExecuteReader())
                        {
                            while (rdr.Read())
                            {

                                string title = (string)rdr["Title"];
                                string body = (string)rdr["Message"];
                                string url = (string)rdr["Url"];


                                if ((string)rdr["Status"] == "Unread")
                                {
                                    count++;
                                }
                            }
                        }
                        // Invoke is needed because Work calls this on the background thread; from
                        // the UI thread, as in NotificationShow_Click_1, the lambda simply runs in
                        // place.
                        notificationcount.Dispatcher.Invoke((Func<object>)(() => notificationcount.Content = count.ToString()));
                        cn.Close();
                    }
                }
            }
            catch
            { }
        }

        /// <summary>
        /// Turns the licence state in the Protection key into the days-left text of lblday.
        /// Condition and Expire come from the registry, Expire as dd/MM/yyyy; a missing key or
        /// value, or an Expire in another format, throws before any text is set. A Condition that
        /// is present but neither Trial nor ACTIVATED shows the fixed 15-day text.
        /// </summary>
        public void dayfetch()
        {
            try
            {
              
                        RegistryKey rkj = Registry.CurrentUser.OpenSubKey(@"SOFTWARE\BraveLor\Protection", true);
                        string get1 = rkj.GetValue("Condition").ToString();

                        if (get1 == "Trial")
                        {
                            string dayz = rkj.GetValue("Expire").ToString();
                            // Today is formatted and parsed back so that both dates sit at
                            // midnight and their difference is a whole number of days.
                            string stringdate = DateTime.Now.ToString("dd/MM/yyyy");
                            DateTime dt = DateTime.ParseExact(dayz, "dd/MM/yyyy", null);
                            DateTime newdt = DateTime.ParseExact(stringdate, "dd/MM/yyyy", null);
                            TimeSpan totaldays = dt - newdt;
                            var retrunday1 = totaldays.TotalDays.ToString();

                            // The count is matched as text, so only whole values 1 to 30 print it;
                            // 0, anything above 30 and any negative count print the expired text.
                            // Example: an Expire five days after today gives TotalDays 5, the text
                            // 5, and the label reads You have 5 days left.
                            if (retrunday1 == "1" || retrunday1 == "2" || retrunday1 == "3" || retrunday1 == "4" || retrunday1 == "5" || retrunday1 == "6" || retrunday1 == "7" || retrunday1 == "8" || retrunday1 == "9" || retrunday1 == "10" || retrunday1 == "11" || retrunday1 == "12" || retrunday1 == "13" || retrunday1 == "14" || retrunday1 == "15" || retrunday1 == "16" || retrunday1 == "17" || retrunday1 == "18" || retrunday1 == "19" || retrunday1 == "20" || retrunday1 == "21" || retrunday1 == "22" || retrunday1 == "23" || retrunday1 == "24" || retrunday1 == "25" || retrunday1 == "26" || retrunday1 == "27" || retrunday1 == "28" || retrunday1 == "29" || retrunday1 == "30")
                            {
                                UpdateUI("You have " + totaldays.TotalDays + " days left");
                            }
                            else
                            {
                                UpdateUI("Trial Version Expired");
                            }

                        }
                        else if (get1 == "ACTIVATED")
                        {
                            string dayz = rkj.GetValue("Expire").ToString();
                            string stringdate = DateTime.Now.ToString("dd/MM/yyyy");
                            DateTime dt = DateTime.ParseExact(dayz, "dd/MM/yyyy", null);
                            DateTime newdt = DateTime.ParseExact(stringdate, "dd/MM/yyyy", null);
                            TimeSpan totaldays = dt - newdt;
                            var retrunday1 = totaldays.TotalDays.ToString();
                            // int.Parse accepts this text because the difference is whole days; a
                            // negative count parses as well.
                            int MyIntday = int.Parse(retrunday1);

                            // Zero or more counts as active, so on the expiry day itself the label
                            // reads 0 days left; from the next day on it shows the expired text.
                            if (-1 < MyIntday)
                            {
                                UpdateUI("You have " + MyIntday + " days left");


                            }
                            else
                            {
                                UpdateUI("Activated Version Expired");

                            }


                        }
                        else
                        {
                            UpdateUI("You have 15 days left");
                        }
           

            }

            catch (System.Exception exc)
            {
            }

        }
        /// <summary>
        /// Sets lblday from whichever thread dayfetch runs on: directly on the UI thread, as from
        /// the activation handlers, or through a blocking Dispatcher.Invoke from the Work thread.
        /// </summary>
        private void UpdateUI(string message)
        {

            if (lblday.Dispatcher.CheckAccess())
            {
                lblday.Content = message;
            }
            else
            {
                lblday.Dispatcher.Invoke((Func<object>)(() => lblday.Content = message));
            }


        }





        #endregion


        #region pageload
        /// <summary>
        /// LastScan is stored as dd/MM/yyyy. If it fails to parse, the label keeps its previous
        /// text.
        /// </summary>
        public void lastscaning()
        {
            try
            {

                RegistryKey rkh = Registry.CurrentUser.OpenSubKey(@"SOFTWARE\BraveLor\Protection", true);
                // This check opens a second, read-only handle; if the Protection key is missing it
                // is null, GetValue throws, and the catch leaves the label as it was.
                if (Microsoft.Win32.Registry.CurrentUser.OpenSubKey("SOFTWARE\\BraveLor\\Protection").GetValue("LastScan") != null)
                {
                    string stringdate = DateTime.Now.ToString("dd/MM/yyyy");
                    DateTime today = DateTime.ParseExact(stringdate, "dd/MM/yyyy", null);
                    string oldscandt = rkh.GetValue("LastScan").ToString();
                    DateTime oldscan = DateTime.ParseExact(oldscandt, "dd/MM/yyyy", null);
                    TimeSpan totaldays = today - oldscan;
                    var daysSinceScan = totaldays.TotalDays.ToString();

                    // Today is detected by comparing the two dd/MM/yyyy strings, and a scan
                    // exactly one day back gives TotalDays 1 and Yesterday. Older scans, and a
                    // stored date after today, show the stored text as it is.
                    if (stringdate == oldscandt)
                    {
                        lbllastscan.Content = " Today";
                    }
                    else if (daysSinceScan == "1")
                    {
                        lbllastscan.Content = "Yesterday";
                    }
                    else
                    {
                        lbllastscan.Content = rkh.GetValue("LastScan");
                    }
                }
                else
                {
                    lbllastscan.Content = "First Time Scan";
                }

            }
            catch
            { }

        }
        /// <summary>
        /// Folds the side menu if the Slide flag says it is open, then clears the flag, so later
        /// calls do nothing until btnLeftMenuShow sets it again. Many click handlers call this
        /// first, which is how clicks outside the menu close it; with no Protection key the first
        /// OpenSubKey yields null, GetValue throws, and the catch ignores it.
        /// </summary>
        public void slideclose()
        {
            try
            {

                if (Microsoft.Win32.Registry.CurrentUser.OpenSubKey("SOFTWARE\\BraveLor\\Protection").GetValue("Slide") != null)
                {
                    ShowHideMenu("sbHideLeftMenu", btnLeftMenuHide, btnLeftMenuShow, pnlLeftMenu);
                    RegistryKey rkc = Registry.CurrentUser.OpenSubKey(@"SOFTWARE\BraveLor\Protection", true);
                    if (rkc != null)
                    {
                        rkc.DeleteValue("Slide", false);
                    }
                }


            }
            catch
            { }
        }

        public void filecount()
        {
            try
            {
                // The totals that the Optimize fix writes; the first start sets them to "0".
                RegistryKey rkf = Registry.CurrentUser.OpenSubKey(@"SOFTWARE\BraveLor\Protection");
                // A missing value gives null content, so that label shows nothing; a missing key
                // throws on this first read, and all three labels keep what they had.
                systemFile.Content = rkf.GetValue("SystemFile");
                WindowsFile.Content = rkf.GetValue("WindowsFile");
                utiliteFile.Content = rkf.GetValue("UtilitiesFile");
            }
            catch
            { }
        }


        #endregion   //pageload

        #region Loading
        /// <summary>
        /// Back to the dashboard: clears any control in Mainload and refreshes its labels. Unlike
        /// Dashboardhome_MouseLeftButtonDown_1, it leaves the menu highlight and active_menu as
        /// they are.
        /// </summary>
        private void home_MouseLeftButtonDown_1(object sender, MouseButtonEventArgs e)
        {

            Mainload.Children.Clear();
            lastscaning();
            filecount();
            defaltgrid.Visibility = Visibility.Visible;
        }

        private void noticlose_MouseLeftButtonDown_1(object sender, MouseButtonEventArgs e)
        {
        }
        #endregion  //Loading

        #region Timer

        /// <summary>
        /// Only the last-scan label and the file counters are filled on the UI thread. The server
        /// and SQLite work goes to a background thread so the window appears without waiting on
        /// the network.
        /// </summary>
        private void Window_Loaded_1(object sender, RoutedEventArgs e)
        {
            try
            {
                lastscaning();
                filecount();
                get_all_data();
                defaltgrid.Visibility = Visibility.Visible;

            }
            catch
            { }
        }
        /// <summary>
        /// Runs Work on a separate thread so Window_Loaded_1 returns at once. IsBackground means
        /// this thread does not keep the process alive once the window closes, even during its
        /// sleep or a database call.
        /// </summary>
        private void get_all_data()
        {
            try
            {
                Thread subwrk = new Thread(Work)
                {
                    IsBackground = true,
                    Name = "all work."
                };
                subwrk.Start();
            }
            catch
            { }
        }

        /// <summary>
        /// The startup sequence, in an order each step relies on. installdatasend may rewrite
        /// Condition, Install and Expire, so dayfetch runs after it to show the new state.
        /// createTable must come before message, which inserts into the local table, and
        /// notification comes last so that its unread count includes the rows just copied. Each
        /// called method catches its own errors, so one failing does not stop those after it; only
        /// a failure while reading the Mac value skips them all.
        /// </summary>
        private void Work()
        {
            try
            {
                // The receiver of this machine's notifications in message().
                macAdd = Convert.ToString(Registry.CurrentUser.OpenSubKey(@"SOFTWARE\BraveLor\Protection").GetValue("Mac"));
                installdatasend();
                dayfetch();
                // The pause delays only the notification steps; by now the days-left label is
                // already set.
                Thread.Sleep(10000);
                createTable();
                message();
                notification();
            }
            catch
            { }
        }

        /// <summary>
        /// Registers or refreshes this machine's licence with the SQL Server database, keyed by the
        /// Mac value. It acts only while Installsend is off; a missing Installsend or Mac value
        /// throws at ToString, and the catch skips everything. With a server row for the MAC, the
        /// newest one decides: Active copies its activation and end dates into the registry as
        /// ACTIVATED, and anything else restores a 30-day trial from its installation date. With no
        /// row, a new Inactive row is inserted and Installsend is set to on.
        /// </summary>
        public void installdatasend()
        {
            try
            {
                // CreateSubKey opens the key for writing and creates it when it is missing.
                RegistryKey rscmd = Registry.CurrentUser.CreateSubKey(@"SOFTWARE\BraveLor\Protection");
                string conckw = "Installsend";
                string macadw = "Mac";
                string onnw = "off";

                string fetbcw = rscmd.GetValue(conckw).ToString();
                string fetrsw = rscmd.GetValue(macadw).ToString();

                if (fetbcw == onnw)
                {
                    SqlConnection cnss = ClassDB.Connection();
                    ConnectionState csss1;
                    csss1 = cnss.State;
                    if (csss1 == ConnectionState.Open)
                    {
                    }
                    else
                    {
                        cnss.Open();
                    }
                    // Ordered newest first, so Rows[0] below is the latest record for this MAC.
                    SqlCommand cmdecgs = new SqlCommand("select * from UserDetails Where MAC_Address=@MAC_Address order by Slno desc", cnss);
                    cmdecgs.Parameters.AddWithValue("@MAC_Address", fetrsw);
                    SqlDataAdapter da = new SqlDataAdapter(cmdecgs);
                    DataTable dt = new DataTable();
                    da.Fill(dt);
                    if (dt.Rows.Count > 0)
                    {

                        var Mac = dt.Rows[0]["MAC_Address"].ToString();
                        var status = dt.Rows[0]["Status"].ToString();




                        if (status == "Active")
                        {
                            var activatedate = dt.Rows[0]["Activate_Date"].ToString();
                            var expdate = dt.Rows[0]["End_Date"].ToString();


                            // The old licence values are removed before being written again;
                            // DeleteValue with false ignores a value that is not there.
                            if (Microsoft.Win32.Registry.CurrentUser.OpenSubKey("SOFTWARE\\BraveLor\\Protection").GetValue("Condition") != null)
                            {
                                RegistryKey rk1l = Registry.CurrentUser.OpenSubKey(@"SOFTWARE\BraveLor\Protection", true);
                                rk1l.DeleteValue("Condition", false);
                                rk1l.DeleteValue("Install", false);
                                rk1l.DeleteValue("Expire", false);
                            }
                            RegistryKey rk6r = Registry.CurrentUser.CreateSubKey(@"SOFTWARE\BraveLor\Protection");
                            rk6r.SetValue("Condition", "ACTIVATED");
                            rk6r.SetValue("Install", activatedate);
                            rk6r.SetValue("Expire", expdate);
                            rk6r.DeleteValue("Installsend", false);
                            // Installsend becomes on only here and after a new insert; the trial
                            // branch below leaves it off, so the server is asked again on the next
                            // start.
                            rk6r.SetValue("Installsend", "on");
                        }



                        else

                        {
                            var InstallDate = dt.Rows[0]["Installation_Date"].ToString();
                            // The installation date is split on dash, slash or dot and rebuilt as
                            // month/day/year for the invariant parse, so the server's text is read
                            // with the day first. Example: day 05, month 03 gives the parts 05, 03
                            // and the year; the rebuilt 03/05/year reads as 5 March, and 30 days
                            // later is 4 April, written to Expire as 04/04/year. Fewer than three
                            // parts make the index throw, and nothing is written to the registry.
                            var sc = InstallDate.Split('-', '/', '.');
                            DateTime dtId = Convert.ToDateTime(sc[1] + "/" + sc[0] + "/" + sc[2], CultureInfo.InvariantCulture);
                            DateTime dtIdd = dtId.AddDays(30);
                            string DtIddd = dtIdd.ToString("MM");
                            string DtIddd1 = dtIdd.ToString("dd");
                            string DtIddd2 = dtIdd.ToString("yyyy");

                            // Expire is kept as dd/MM/yyyy, the format that dayfetch and the
                            // activation handlers parse.
                            string valdesired = DtIddd1.ToString() + "/" + DtIddd.ToString() + "/" + DtIddd2.ToString();

                            if (Microsoft.Win32.Registry.CurrentUser.OpenSubKey("SOFTWARE\\BraveLor\\Protection").GetValue("Condition") != null)
                            {
                                RegistryKey rk1f = Registry.CurrentUser.OpenSubKey(@"SOFTWARE\BraveLor\Protection", true);
                                rk1f.DeleteValue("Condition", false);
                                rk1f.DeleteValue("Install", false);
                                rk1f.DeleteValue("Expire", false);
                            }
                            RegistryKey rk6ca = Registry.CurrentUser.CreateSubKey(@"SOFTWARE\BraveLor\Protection");
                            rk6ca.SetValue("Condition", "Trial");
                            // Install keeps the server's text unchanged, with whatever separator
                            // it used.
                            rk6ca.SetValue("Install", InstallDate);
                            rk6ca.SetValue("Expire", valdesired);

                        }



                    }
                    else
                    {
                        SqlConnection cn = ClassDB.Connection();
                        ConnectionState cs;
                        cs = cn.State;
                        if (cs == ConnectionState.Open)
                        {
                        }
                        else
                        {
                            cn.Open();
                        }
                        // A new row starts as Inactive with the text Trial in every licence, plan
                        // and contact column; the installation date and time are today's local
                        // values, the date as dd/MM/yyyy.
                        SqlCommand cmd = new SqlCommand("Insert into UserDetails(MAC_Address,Status,Installation_Date,Installation_Time,Activate_Date,Activate_Time,License,End_Date,PlanName,PlanPrice,Days,Name,Email)values(@MAC_Address,@Status,@Installation_Date,@Installation_Time,@Activate_Date,@Activate_Time,@License,@End_Date,@PlanName,@PlanPrice,@Days,@Name,@Email)", cn);
                        if (fetrsw != null)
                        {
                            cmd.Parameters.AddWithValue("@MAC_Address", fetrsw);
                        }
                        else
                        {
                            cmd.Parameters.AddWithValue("@MAC_Address", fetrsw);
                        }
                        cmd.Parameters.AddWithValue("@Status", "Inactive");
                        cmd.Parameters.AddWithValue("@Installation_Date", DateTime.Now.ToString("dd/MM/yyyy"));
                        cmd.Parameters.AddWithValue("@Installation_Time", DateTime.Now.ToString("h:mm:ss tt"));
                        cmd.Parameters.AddWithValue("@Activate_Date", "Trial");
                        cmd.Parameters.AddWithValue("@Activate_Time", "Trial");
                        cmd.Parameters.AddWithValue("@License", "Trial");
                        cmd.Parameters.AddWithValue("@End_Date", "Trial");
                        cmd.Parameters.AddWithValue("@PlanName", "Trial");
                        cmd.Parameters.AddWithValue("@PlanPrice", "Trial");
                        cmd.Parameters.AddWithValue("@Days", "Trial");
                        cmd.Parameters.AddWithValue("@Name", "Trial");
                        cmd.Parameters.AddWithValue("@Email", "Trial");
                        cmd.ExecuteNonQuery();

                        // Marked as sent only after the insert has succeeded; if ExecuteNonQuery
                        // throws, Installsend stays off and the next start tries again.
                        rscmd.DeleteValue("Installsend", false);
                        rscmd.SetValue("Installsend", "on");
                        cn.Close();


                    }
                }



            }
            catch (System.Exception Msg)
            {
            }


        }

        #endregion

        #region Menu_Button
        /// <summary>
        /// Opens the log folder made by the constructor with its default shell handler; if the
        /// folder is missing the call throws and is ignored.
        /// </summary>
        private void logfile_MouseLeftButtonDown_1(object sender, MouseButtonEventArgs e)
        {
            try
            {
                Process.Start("C:\\Windows\\BraveLor\\Logfile");
            }
            catch
            { }
        }
        /// <summary>
        /// Process.Start with a web address hands it to the shell, which opens it in the default
        /// browser. The privacy, refund, contact, about, help and pricing handlers below work the
        /// same way and ignore any failure.
        /// </summary>
        private void EULA_MouseLeftButtonDown_1(object sender, MouseButtonEventArgs e)
        {
            try
            {
                Process.Start("https://vendor.example/eula.aspx");
            }
            catch
            { }
        }
        private void privacypolicy_MouseLeftButtonDown_1(object sender, MouseButtonEventArgs e)
        {
            try
            {
                Process.Start("https://vendor.example/privacy-policy.aspx");
            }
            catch
            { }
        }
        /// <summary>
        /// Shows the ToolReset dialog modally over a dimmed window. The shadow overlay is shown
        /// first and hidden once ShowDialog returns, and the dialog fades in from opacity 0 to 1
        /// over 0.3 seconds. The same pattern is used for the system-information and licence
        /// dialogs.
        /// </summary>
        private void Uninstall_MouseLeftButtonDown_1(object sender, MouseButtonEventArgs e)
        {
            try
            {
                slideclose();
                lastscaning();

                ToolReset rt = new ToolReset();
                DoubleAnimation da = new DoubleAnimation();
                da.From = 0;
                da.To = 1;
                da.Duration = new Duration(TimeSpan.FromSeconds(.3));
                rt.BeginAnimation(OpacityProperty, da);
                shadow.Visibility = Visibility.Visible;
                rt.ShowDialog();
                shadow.Visibility = Visibility.Hidden;
            }
            catch
            { }


        }
        private void usermanull_MouseLeftButtonDown_1(object sender, MouseButtonEventArgs e)
        {
            try
            {
                Process.Start("https://vendor.example/refund-policy.aspx");
            }
            catch
            { }
        }
        private void feedback_MouseLeftButtonDown_1(object sender, MouseButtonEventArgs e)
        {
            try
            {
                Process.Start("https://vendor.example/contact-us.aspx");
            }
            catch
            { }
        }



        private void Aboutus_MouseLeftButtonDown_1(object sender, MouseButtonEventArgs e)
        {
            try
            {
                Process.Start("https://vendor.example/");
            }
            catch
            { }
        }
        private void Help_MouseLeftButtonDown_1(object sender, MouseButtonEventArgs e)
        {
            try
            {
                Process.Start("https://vendor.example/contact-us.aspx");
            }
            catch
            { }

        }

        /// <summary>
        /// Starts the Windows Disk Cleanup tool and keeps the overlay up while it runs.
        /// </summary>
        private void Windows_MouseLeftButtonDown_1(object sender, MouseButtonEventArgs e)
        {
            try
            {
                slideclose();
                shadow.Visibility = Visibility.Visible;
                Process p = Process.Start("cleanmgr");
                Console.Read();
                // The overlay is taken down when Disk Cleanup exits; the UI thread does not wait.
                p.Exited += (s, a) => shadow.Dispatcher.BeginInvoke((Action)(() => shadow.Visibility = Visibility.Hidden));
                // Exited fires only once EnableRaisingEvents is true, and it is raised on a worker
                // thread, which is why the handler above goes through the dispatcher.
                p.EnableRaisingEvents = true;
            }
            catch
            { }




        }
        /// <summary>
        /// Shows the Backup control in Mainload in place of the dashboard; the highlighted menu
        /// item stays as it was.
        /// </summary>
        private void Backup_MouseLeftButtonDown_1(object sender, MouseButtonEventArgs e)
        {
            lastscaning();
            slideclose();


            Backup Bck = new Backup();
            defaltgrid.Visibility = Visibility.Hidden;
            Mainload.Children.Clear();
            Mainload.Children.Add(Bck);


        }

        /// <summary>
        /// Modal system-information dialog, with the same overlay and fade-in as ToolReset.
        /// </summary>
        private void Systeminfo_MouseLeftButtonDown_1(object sender, MouseButtonEventArgs e)
        {
            slideclose();
            lastscaning();
            systeminfo sysan = new systeminfo();

            DoubleAnimation da = new DoubleAnimation();
            da.From = 0;
            da.To = 1;
            da.Duration = new Duration(TimeSpan.FromSeconds(.3));
            sysan.BeginAnimation(OpacityProperty, da);
            shadow.Visibility = Visibility.Visible;
            sysan.ShowDialog();
            shadow.Visibility = Visibility.Hidden;
        }


        /// <summary>
        /// Chooses the licence dialog from Condition. A trial gets the key-entry dialog, after
        /// which the days-left label is refreshed and the dashboard is shown. An activated licence
        /// with 0 or more days left gets the licenseactivation dialog; an expired one gets the
        /// key-entry dialog and then the Home control in Mainload. Any other Condition does
        /// nothing, and a missing one throws and is ignored.
        /// </summary>
        private void Activatee_MouseLeftButtonDown_1(object sender, MouseButtonEventArgs e)
        {
            try
            {
                slideclose();
                RegistryKey rkj = Registry.CurrentUser.OpenSubKey(@"SOFTWARE\BraveLor\Protection", true);
                string get1 = rkj.GetValue("Condition").ToString();

                if (get1 == "Trial")
                {
                    licenssKeyEnter spk = new licenssKeyEnter();
                    DoubleAnimation da = new DoubleAnimation();
                    da.From = 0;
                    da.To = 1;
                    da.Duration = new Duration(TimeSpan.FromSeconds(.3));
                    spk.BeginAnimation(OpacityProperty, da);
                    shadow.Visibility = Visibility.Visible;
                    spk.ShowDialog();
                    shadow.Visibility = Visibility.Hidden;

                    dayfetch();
                    Mainload.Children.Clear();
                    defaltgrid.Visibility = Visibility.Visible;
                }
                else if (get1 == "ACTIVATED")
                {
                    string dayz = rkj.GetValue("Expire").ToString();
                    string stringdate = DateTime.Now.ToString("dd/MM/yyyy");
                    DateTime dt = DateTime.ParseExact(dayz, "dd/MM/yyyy", null);
                    DateTime newdt = DateTime.ParseExact(stringdate, "dd/MM/yyyy", null);
                    TimeSpan totaldays = dt - newdt;
                    var retrunday1 = totaldays.TotalDays.ToString();
                    // Expire and today both sit at midnight, so TotalDays is whole and int.Parse
                    // accepts its text.
                    int MyIntday = int.Parse(retrunday1);

                    if (-1 < MyIntday)
                    {
                        licenseactivation spk = new licenseactivation();
                        DoubleAnimation da = new DoubleAnimation();
                        da.From = 0;
                        da.To = 1;
                        da.Duration = new Duration(TimeSpan.FromSeconds(.3));
                        spk.BeginAnimation(OpacityProperty, da);
                        shadow.Visibility = Visibility.Visible;
                        spk.ShowDialog();
                        shadow.Visibility = Visibility.Hidden;
                    }
                    else
                    {
                        licenssKeyEnter spk = new licenssKeyEnter();
                        DoubleAnimation da = new DoubleAnimation();
                        da.From = 0;
                        da.To = 1;
                        da.Duration = new Duration(TimeSpan.FromSeconds(.3));
                        spk.BeginAnimation(OpacityProperty, da);
                        shadow.Visibility = Visibility.Visible;
                        spk.ShowDialog();
                        shadow.Visibility = Visibility.Hidden;
                        dayfetch();
                        Home hme = new Home();
                        // The dashboard now lies above Mainload, so it is hidden as for each screen.
                        defaltgrid.Visibility = Visibility.Hidden;
                        Mainload.Children.Clear();
                        Mainload.Children.Add(hme);
                    }
                }
            }
            catch
            { }
        }

        /// <summary>
        /// Opens the same pricing page as Cancle_Click_1.
        /// </summary>
        private void Purchase_MouseLeftButtonDown_1(object sender, MouseButtonEventArgs e)
        {
            try
            {
                Process.Start("https://vendor.example/pc-optimization-pricing.aspx");
            }
            catch
            { }
        }

        /// <summary>
        /// Highlights the chosen country tile and greys the other two, then shows that country's
        /// support number from the local phoneDetails table. Only the first matching row is used;
        /// no matching row, a missing table or any other database error falls back to the fixed
        /// number.
        /// </summary>
        private void usapnl_MouseLeftButtonDown_1(object sender, MouseButtonEventArgs e)
        {
            try
            {


                BrushConverter con = new BrushConverter();
                usapnl.Background = (Brush)con.ConvertFrom("#012856");
                ukpnl.Background = (Brush)con.ConvertFrom("#495259");
                auspnl.Background = (Brush)con.ConvertFrom("#495259");
                try
                {


                    using (SQLiteConnection cnw = new SQLiteConnection("Data Source=C:\\Windows\\BraveLor\\Database.sqlite;Version=3;New=True;Compress=True;"))
                    {
                        ConnectionState cst;
                        cst = cnw.State;
                        if (cst == ConnectionState.Open)
                        {

                        }
                        else
                        {
                            cnw.Open();
                        }
                        using (SQLiteCommand cmd = cnw.CreateCommand())
                        {
                            cmd.CommandText = "SELECT phoneNumber FROM phoneDetails where country='USA'";
                            using (SQLiteDataReader rdr = cmd.ExecuteReader())
                            {
                                if (rdr.Read())
                                {

                                    string phoneNumber = (string)rdr["phoneNumber"];
                                    numlbl.Content = phoneNumber;


                                }
                                else
                                {

                                    numlbl.Content = "1-800-555-0100";

                                }
                            }

                        }
                        cnw.Close();
                    }
                }
                catch
                {
                    numlbl.Content = "1-800-555-0100";

                }
            }
            catch
            { }
        }

        /// <summary>
        /// Same steps as the USA tile, but the query asks for the Canada row; the fallback number
        /// is the same as for USA.
        /// </summary>
        private void ukpnl_MouseLeftButtonDown_1(object sender, MouseButtonEventArgs e)
        {
            try
            {
                BrushConverter con = new BrushConverter();
                usapnl.Background = (Brush)con.ConvertFrom("#495259");
                ukpnl.Background = (Brush)con.ConvertFrom("#012856");
                auspnl.Background = (Brush)con.ConvertFrom("#495259");

                try
                {


                    using (SQLiteConnection cnw = new SQLiteConnection("Data Source=C:\\Windows\\BraveLor\\Database.sqlite;Version=3;New=True;Compress=True;"))
                    {
                        ConnectionState cst;
                        cst = cnw.State;
                        if (cst == ConnectionState.Open)
                        {

                        }
                        else
                        {
                            cnw.Open();
                        }
                        using (SQLiteCommand cmd = cnw.CreateCommand())
                        {
                            cmd.CommandText = "SELECT phoneNumber FROM phoneDetails where country='Canada'";
                            using (SQLiteDataReader rdr = cmd.ExecuteReader())
                            {
                                if (rdr.Read())
                                {

                                    string phoneNumber = (string)rdr["phoneNumber"];
                                    numlbl.Content = phoneNumber;


                                }
                                else
                                {

                                    numlbl.Content = "1-800-555-0100";

                                }
                            }

                        }
                        cnw.Close();
                    }
                }
                catch
                {
                    numlbl.Content = "1-800-555-0100";

                }
            }
            catch
            { }
        }

        /// <summary>
        /// Same pattern for the AUS row, with its own fallback number.
        /// </summary>
        private void auspnl_MouseLeftButtonDown_1(object sender, MouseButtonEventArgs e)
        {


            BrushConverter con = new BrushConverter();
            usapnl.Background = (Brush)con.ConvertFrom("#495259");
            ukpnl.Background = (Brush)con.ConvertFrom("#495259");
            auspnl.Background = (Brush)con.ConvertFrom("#012856");

            try
            {


                using (SQLiteConnection cnw = new SQLiteConnection("Data Source=C:\\Windows\\BraveLor\\Database.sqlite;Version=3;New=True;Compress=True;"))
                {
                    ConnectionState cst;
                    cst = cnw.State;
                    if (cst == ConnectionState.Open)
                    {

                    }
                    else
                    {
                        cnw.Open();
                    }
                    using (SQLiteCommand cmd = cnw.CreateCommand())
                    {
                        cmd.CommandText = "SELECT phoneNumber FROM phoneDetails where country='AUS'";
                        using (SQLiteDataReader rdr = cmd.ExecuteReader())
                        {
                            if (rdr.Read())
                            {

                                string phoneNumber = (string)rdr["phoneNumber"];
                                numlbl.Content = phoneNumber;


                            }
                            else
                            {

                                numlbl.Content = "1-800-000-0000";

                            }
                        }

                    }
                    cnw.Close();
                }
            }
            catch
            {
                numlbl.Content = "1-800-000-0000";

            }
        }
        /// <summary>
        /// Opens the pricing page, as Purchase does.
        /// </summary>
        private void Cancle_Click_1(object sender, RoutedEventArgs e)
        {
            try
            {
                Process.Start("https://vendor.example/pc-optimization-pricing.aspx");
            }
            catch
            { }
        }
        #endregion   //Menu_Button

        #region BtnDataPanel
        /// <summary>
        /// Makes the same Condition-based choice of dialog as Activatee_MouseLeftButtonDown_1, but
        /// stays on the current screen afterwards; only the days-left label is refreshed, and only
        /// when the key-entry dialog was shown.
        /// </summary>
        private void Activate_Click_1(object sender, RoutedEventArgs e)
        {
            try
            {
                slideclose();
                RegistryKey rkj = Registry.CurrentUser.OpenSubKey(@"SOFTWARE\BraveLor\Protection", true);
                string get1 = rkj.GetValue("Condition").ToString();

                if (get1 == "Trial")
                {
                    licenssKeyEnter spk = new licenssKeyEnter();
                    DoubleAnimation da = new DoubleAnimation();
                    da.From = 0;
                    da.To = 1;
                    da.Duration = new Duration(TimeSpan.FromSeconds(.3));
                    spk.BeginAnimation(OpacityProperty, da);
                    shadow.Visibility = Visibility.Visible;
                    spk.ShowDialog();
                    shadow.Visibility = Visibility.Hidden;

                    dayfetch();
                }
                else if (get1 == "ACTIVATED")
                {
                    string dayz = rkj.GetValue("Expire").ToString();
                    string stringdate = DateTime.Now.ToString("dd/MM/yyyy");
                    DateTime dt = DateTime.ParseExact(dayz, "dd/MM/yyyy", null);
                    DateTime newdt = DateTime.ParseExact(stringdate, "dd/MM/yyyy", null);
                    TimeSpan totaldays = dt - newdt;
                    var retrunday1 = totaldays.TotalDays.ToString();
                    int MyIntday = int.Parse(retrunday1);

                    if (-1 < MyIntday)
                    {
                        licenseactivation spk = new licenseactivation();
                        DoubleAnimation da = new DoubleAnimation();
                        da.From = 0;
                        da.To = 1;
                        da.Duration = new Duration(TimeSpan.FromSeconds(.3));
                        spk.BeginAnimation(OpacityProperty, da);
                        shadow.Visibility = Visibility.Visible;
                        spk.ShowDialog();
                        shadow.Visibility = Visibility.Hidden;
                    }
                    else
                    {
                        licenssKeyEnter spk = new licenssKeyEnter();
                        DoubleAnimation da = new DoubleAnimation();
                        da.From = 0;
                        da.To = 1;
                        da.Duration = new Duration(TimeSpan.FromSeconds(.3));
                        spk.BeginAnimation(OpacityProperty, da);
                        shadow.Visibility = Visibility.Visible;
                        spk.ShowDialog();
                        shadow.Visibility = Visibility.Hidden;
                        dayfetch();
                    }
                }
            }
            catch
            { }
        }

        /// <summary>
        /// Shows the Protection control and makes this item the active one with index 5, which the
        /// btnUninstall hover handlers check.
        /// </summary>
        private void btnUninstall_MouseLeftButtonDown_1(object sender, MouseButtonEventArgs e)
        {
            try
            {
                defaltgrid.Visibility = Visibility.Hidden;

                Protection prt = new Protection();
                Mainload.Children.Clear();
                Mainload.Children.Add(prt);
                // sender is the clicked StackPanel; if it is not one, the cast yields null, and
                // ActivatePanel clears the old highlight without setting a new one.
                ActivatePanel(sender as StackPanel);
                active_menu = 5;
            }
            catch
            { }



        }
        /// <summary>
        /// Shows SoftawerUninstall in Mainload; neither activePanel nor active_menu changes, so the
        /// previous item stays highlighted.
        /// </summary>
        private void btnwebsite_MouseLeftButtonDown_1(object sender, MouseButtonEventArgs e)
        {
            try
            {
                slideclose();
                defaltgrid.Visibility = Visibility.Hidden;

                lastscaning();
                SoftawerUninstall uninstaller = new SoftawerUninstall();
                Mainload.Children.Clear();
                Mainload.Children.Add(uninstaller);
            }
            catch
            { }



        }

        /// <summary>
        /// Optimize screen, index 2. active_menu is set before ActivatePanel so that the hover
        /// guards already treat this panel as active.
        /// </summary>
        private void Dashbord_MouseLeftButtonDown_1(object sender, MouseButtonEventArgs e)
        {
            try
            {
                defaltgrid.Visibility = Visibility.Hidden;
                lastscaning();

                OptimizePanel opt = new OptimizePanel();
                Mainload.Children.Clear();
                Mainload.Children.Add(opt);
                active_menu = 2;
                ActivatePanel(sender as StackPanel);
            }
            catch { }
        }

        /// <summary>
        /// Footer and menu clicks fold the side menu if it is open.
        /// </summary>
        private void footer_MouseLeftButtonDown_1(object sender, MouseButtonEventArgs e)
        {
            slideclose();
        }

        private void menu_MouseLeftButtonDown_1(object sender, MouseButtonEventArgs e)
        {
            slideclose();
        }

        private void starscan_Click_1(object sender, RoutedEventArgs e)
        {

            try
            {
                defaltgrid.Visibility = Visibility.Hidden;


                OptimizePanel ops = new OptimizePanel();
                lastscaning();
                Mainload.Children.Clear();
                Mainload.Children.Add(ops);
                ImageBrush plainBrush = new ImageBrush(new BitmapImage(new Uri("pack://application:,,,/Images/icon-24.png")));
                Dashboardhome.Background = plainBrush;
                active_menu = 2;
                // The scan button routes to Optimize, so Dashboard and the item that was active are
                // reset by hand and Optimize becomes the active item, with index 2 to match.
                ResetPanelBackground(activePanel);
                activePanel = Dashbord;
                SetActivePanelBackground(activePanel);
            }
            catch
            { }
        }



        /// <summary>
        /// Registry-clean screen, index 3.
        /// </summary>
        private void Dashbord1_MouseLeftButtonDown_1(object sender, MouseButtonEventArgs e)
        {
            defaltgrid.Visibility = Visibility.Hidden;
            lastscaning();

            Regclean regClean = new Regclean();
            Mainload.Children.Clear();
            Mainload.Children.Add(regClean);
            active_menu = 3;
            ActivatePanel(sender as StackPanel);
        }

        /// <summary>
        /// BrowserCleener screen, index 4.
        /// </summary>
        private void Dashbord2_MouseLeftButtonDown_1(object sender, MouseButtonEventArgs e)
        {
            try
            {
                defaltgrid.Visibility = Visibility.Hidden;
                lastscaning();

                BrowserCleener browserCleaner = new BrowserCleener();
                Mainload.Children.Clear();
                Mainload.Children.Add(browserCleaner);
                active_menu = 4;
                ActivatePanel(sender as StackPanel);
            }
            catch { }
        }
        /// <summary>
        /// Paints a panel with the hover image that marks the active item. A null panel is ignored;
        /// an image-load failure is swallowed and leaves the old background.
        /// </summary>
        private void SetActivePanelBackground(StackPanel panel)
        {
            try
            {
                if (panel != null)
                {
                    ImageBrush activeBrush = new ImageBrush(new BitmapImage(new Uri("pack://application:,,,/Images/ui-24hover.png")));
                    panel.Background = activeBrush;
                }
            }
            catch
            { }
        }
        #endregion  //BtnDataPanel

        /// <summary>
        /// Home item, index 1: clears Mainload, refreshes the dashboard labels, shows the dashboard
        /// grid and moves the highlight here.
        /// </summary>
        private void Dashboardhome_MouseLeftButtonDown_1(object sender, MouseButtonEventArgs e)
        {
            try
            {
                Mainload.Children.Clear();
                lastscaning();
                filecount();
                defaltgrid.Visibility = Visibility.Visible;
                active_menu = 1;
                ActivatePanel(sender as StackPanel);
            }
            catch { }
        }



        /// <summary>
        /// Moves the highlight: the previous panel gets the plain image unless it is the one being
        /// selected, then the new panel gets the hover image and becomes activePanel, even when it
        /// is null.
        /// </summary>
        private void ActivatePanel(StackPanel selectedPanel)
        {
            try
            {
                // Reset background on the previously active panel
                if (activePanel != selectedPanel)
                {
                    ResetPanelBackground(activePanel);
                }

                // Set the background and store the new active panel
                activePanel = selectedPanel;
                SetActivePanelBackground(activePanel);
            }
            catch
            { }
        }
        /// <summary>
        /// Opposite of SetActivePanelBackground: paints the plain icon image and ignores a null
        /// panel.
        /// </summary>
        private void ResetPanelBackground(StackPanel panel)
        {
            try
            {
                if (panel != null)
                {
                    panel.Background = new ImageBrush(new BitmapImage(new Uri("pack://application:,,,/Images/icon-24.png")));
                }
            }
            catch
            { }
        }
        /// <summary>
        /// Appends one line to the given file: a current-culture timestamp, a colon, then the
        /// message. The folder is created first, and StreamWriter in append mode creates the file
        /// if it is missing. A path with no folder part gives an empty directory name,
        /// CreateDirectory throws, and nothing is written; any other IO error is swallowed in the
        /// same way.
        /// </summary>
        private void LogRegistryValue(string message, string logFilePath)
        {
            try
            {
                Directory.CreateDirectory(System.IO.Path.GetDirectoryName(logFilePath));

                // Append the message to the log file
                using (StreamWriter writer = new StreamWriter(logFilePath, true))
                {
                    string timestamp = DateTime.Now.ToString();
                    writer.WriteLine(timestamp + ":" + message);
                }
            }
            catch
            { }

        }

        /// <summary>
        /// Index of the active menu item: 1 Dashboardhome, 2 Dashbord, 3 Dashbord1, 4 Dashbord2, 5
        /// btnUninstall. The hover handlers below repaint a panel only when its index is not the
        /// active one, so the active highlight survives mouse movement; it must change together
        /// with activePanel.
        /// </summary>
        private int active_menu = 1;
        /// <summary>
        /// Each menu item has a hover pair: entering shows the hover image and leaving restores the
        /// plain one, both skipped while that item is active. The same shape repeats for every item
        /// below.
        /// </summary>
        private void Dashboardhome_MouseEnter_1(object sender, MouseEventArgs e)
        {
            try
            {
                if (active_menu != 1)
                {
                    BitmapImage bitmap = new BitmapImage(new Uri("pack://application:,,,/Images/ui-24hover.png"));
                    ImageBrush brush = new ImageBrush(bitmap);
                    Dashboardhome.Background = brush;
                }
            }
            catch
            { }
        }

        /// <summary>
        /// Restores the plain Dashboardhome image unless Home (index 1) is active.
        /// </summary>
        private void Dashboardhome_MouseLeave_1(object sender, MouseEventArgs e)
        {
            try
            {
                if (active_menu != 1)
                {
                    BitmapImage bitmap = new BitmapImage(new Uri("pack://application:,,,/Images/icon-24.png"));
                    ImageBrush brush = new ImageBrush(bitmap);
                    Dashboardhome.Background = brush;
                }
            }
            catch
            { }
        }

        /// <summary>
        /// Restores the plain Dashbord image unless Optimize (index 2) is active.
        /// </summary>
        private void Dashbord_MouseLeave_1(object sender, MouseEventArgs e)
        {
            try
            {
                if (active_menu != 2)
                {
                    BitmapImage bitmap = new BitmapImage(new Uri("pack://application:,,,/Images/icon-24.png"));
                    ImageBrush brush = new ImageBrush(bitmap);
                    Dashbord.Background = brush;
                }
            }
            catch
            { }
        }

        /// <summary>
        /// Hover image for Dashbord, skipped while index 2 is active.
        /// </summary>
        private void Dashbord_MouseEnter_1(object sender, MouseEventArgs e)
        {
            try
            {
                if (active_menu != 2)
                {
                    BitmapImage bitmap = new BitmapImage(new Uri("pack://application:,,,/Images/ui-24hover.png"));
                    ImageBrush brush = new ImageBrush(bitmap);
                    Dashbord.Background = brush;
                }
            }
            catch
            { }
        }

        /// <summary>
        /// Hover image for Dashbord1, skipped while index 3 is active.
        /// </summary>
        private void Dashbord1_MouseEnter_1(object sender, MouseEventArgs e)
        {
            try
            {
                if (active_menu != 3)
                {
                    BitmapImage bitmap = new BitmapImage(new Uri("pack://application:,,,/Images/ui-24hover.png"));
                    ImageBrush brush = new ImageBrush(bitmap);
                    Dashbord1.Background = brush;
                }
            }
            catch
            { }
        }

        /// <summary>
        /// Restores the plain Dashbord1 image unless index 3 is active.
        /// </summary>
        private void Dashbord1_MouseLeave_1(object sender, MouseEventArgs e)
        {
            try
            {
                if (active_menu != 3)
                {
                    BitmapImage bitmap = new BitmapImage(new Uri("pack://application:,,,/Images/icon-24.png"));
                    ImageBrush brush = new ImageBrush(bitmap);
                    Dashbord1.Background = brush;
                }
            }
            catch
            { }
        }

        /// <summary>
        /// Hover image for Dashbord2, skipped while index 4 is active.
        /// </summary>
        private void Dashbord2_MouseEnter_1(object sender, MouseEventArgs e)
        {
            try
            {
                if (active_menu != 4)
                {
                    BitmapImage bitmap = new BitmapImage(new Uri("pack://application:,,,/Images/ui-24hover.png"));
                    ImageBrush brush = new ImageBrush(bitmap);
                    Dashbord2.Background = brush;
                }
            }
            catch
            { }
        }

        /// <summary>
        /// Restores the plain Dashbord2 image unless index 4 is active.
        /// </summary>
        private void Dashbord2_MouseLeave_1(object sender, MouseEventArgs e)
        {
            try
            {
                if (active_menu != 4)
                {
                    BitmapImage bitmap = new BitmapImage(new Uri("pack://application:,,,/Images/icon-24.png"));
                    ImageBrush brush = new ImageBrush(bitmap);
                    Dashbord2.Background = brush;
                }
            }
            catch
            { }
        }

        /// <summary>
        /// Hover image for btnUninstall, skipped while index 5 is active.
        /// </summary>
        private void btnUninstall_MouseEnter_1(object sender, MouseEventArgs e)
        {
            try
            {
                if (active_menu != 5)
                {
                    BitmapImage bitmap = new BitmapImage(new Uri("pack://application:,,,/Images/ui-24hover.png"));
                    ImageBrush brush = new ImageBrush(bitmap);
                    btnUninstall.Background = brush;

                }
            }
            catch
            { }
        }

        /// <summary>
        /// Restores the plain btnUninstall image unless index 5 is active.
        /// </summary>
        private void btnUninstall_MouseLeave_1(object sender, MouseEventArgs e)
        {
            try
            {
                if (active_menu != 5)
                {
                    BitmapImage bitmap = new BitmapImage(new Uri("pack://application:,,,/Images/icon-24.png"));
                    ImageBrush brush = new ImageBrush(bitmap);
                    btnUninstall.Background = brush;
                }
            }
            catch
            { }
        }

        /// <summary>
        /// Holds a single name string as a settable property.
        /// </summary>
        public class getfile
        {
            public string name { get; set; }
        }

    }
}
