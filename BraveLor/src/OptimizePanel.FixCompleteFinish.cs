/*
 * Runs the last stages of a fix pass as a chain of BackgroundWorkers. Each DoWork walks one folder
 * tree on a background thread and posts every path to the UI thread, where a per-file handler
 * calls Quickscan.Filedeletepathwise and raises text-box counters. Each RunWorkerCompleted starts
 * the next stage unless the run was cancelled: MS word, then MS Management Console when its box is
 * checked, then Complete, then Completeworklast. The Complete stage merges the day's totals into
 * registry values, lists a summary row per category and stores the handled paths through conDB.
 * The finish button resets counters, panels and every worker for the next run.
 */
using System;
using System.ComponentModel;
using System.IO;
using System.Linq;
using System.Threading;
using System.Windows;
using System.Windows.Media.Animation;
using System.Windows.Threading;
using Microsoft.Win32;

namespace BraveLor
{
    public partial class OptimizePanel
    {
        /// <summary>
        /// Same per-file step as MSword1workOnFile, except that the per-category count goes to
        /// OfflineWebpagescount111. Only the file argument is read here.
        /// </summary>
        private void OfflineWebpages1workOnFile(int i, string file, int pro, int pro1, int filecount, double size)
        {
            string fileinfo;
            fileinfo = file;
            // A result of 0 only raises the used-file counter. Any other result lists the path and
            // raises both the category count and the utilities total.
            int istestused = Quickscan.Filedeletepathwise(fileinfo);
            if (istestused == 0)
            {
                // Counters live as text, so each update parses and rewrites the box.
                // Convert.ToInt32 throws on non-numeric text, which is why btnfinish_Click_1 puts
                // "0" back in every counter box.
                int usedCount = Convert.ToInt32(utilityfilecountused.Text) + 1;
                utilityfilecountused.Text = usedCount.ToString();
            }
            else
            {
                // tempfilelistbox gathers the paths that Complete1workShow later joins into a
                // single database entry.
                tempfilelistbox.Items.Add(fileinfo);
                txtfile.Text = fileinfo;
                int count = Convert.ToInt32(OfflineWebpagescount111.Text) + 1;
                OfflineWebpagescount111.Text = count.ToString();
                int totalCount = Convert.ToInt32(utilityfilecount.Text) + 1;
                utilityfilecount.Text = totalCount.ToString();
            }
        }
        private void OfflineWebpages1workOnEmpty(int i)
        {

        }

        /// <summary>
        /// Raised on the UI thread when the MS word stage ends. It fills the progress ring and
        /// shows 100% before choosing the next stage. If MSConsole511 is checked and its worker is
        /// idle, the console stage runs. Otherwise the chain goes straight to the Complete stage.
        /// </summary>
        private void MSword1work_RunWorkerCompleted(object sender, System.ComponentModel.RunWorkerCompletedEventArgs e)
        {
            circlepro.EndAngle = 360;
            lblpre.Content = "100%";
            if (!e.Cancelled)
            {
                if (MSConsole511.IsChecked == true)
                {
                    if (!MSManagementConsolework1.IsBusy)
                    {
                        // The label names the stage that is about to run.
                        scanfiletype.Content = "Fix -MS Management Console";
                        // Handlers must be attached before RunWorkerAsync, or DoWork would start
                        // with nothing subscribed.
                        MSManagementConsolework1.DoWork += MSManagementConsole1work_DoWork;
                        MSManagementConsolework1.RunWorkerCompleted += MSManagementConsole1work_RunWorkerCompleted;
                        MSManagementConsolework1.WorkerSupportsCancellation = true;
                        MSManagementConsolework1.RunWorkerAsync();
                    }
                }
                else
                {
                    Completework1.DoWork += Complete1work_DoWork;
                    Completework1.RunWorkerCompleted += Complete1work_RunWorkerCompleted;
                    Completework1.WorkerSupportsCancellation = true;
                    Completework1.RunWorkerAsync();
                }
            }
            else
            {
            }
        }
        /// <summary>
        /// Runs on a worker thread, so it never touches controls directly. Every UI change is
        /// queued through filelode's Dispatcher with BeginInvoke. BeginInvoke returns at once, so
        /// the loop does not wait for the UI. The posted calls run in order at Normal priority.
        /// </summary>
        private void MSword1work_DoWork(object sender, System.ComponentModel.DoWorkEventArgs e)
        {
            try
            {
                int i = 0;
                int pro = 0;
                int pro1 = 0;
                int filecount = 0;
                if (Directory.Exists(MSword))
                {
                    // GetFiles with AllDirectories reads the whole subtree into one array before
                    // the loop starts. A folder that cannot be read throws, and the catch below
                    // then posts the empty callback.
                    var files = (from file in Directory.GetFiles(MSword, "*.*", SearchOption.AllDirectories) select file);
                    if (files.Count() != 0)
                    {
                        foreach (string file in files)
                        {
                            // The pause adds at least 5 ms per file, so 200 files take at least
                            // one second here.
                            Thread.Sleep(5);
                            // filecount is the 1-based position of the current file; the first
                            // file posts 1.
                            filecount = filecount + 1;
                            FileInfo fileInfo = new FileInfo(file);
                            // The byte length is a long and becomes a double here.
                            double size = fileInfo.Length;

                            // BeginInvoke matches its boxed arguments to FileUpdate at dispatch
                            // time. Their count, order and types must therefore follow the
                            // delegate's (int, string, int, int, int, double) signature.
                            FileUpdate onFile = MSword1workOnFile;
                            filelode.Dispatcher.BeginInvoke(DispatcherPriority.Normal, onFile, i, file, pro, pro1, filecount, size);
                        }
                    }
                    else
                    {
                        // Three cases end here: the folder exists but holds no files, the folder
                        // is missing, or any exception is thrown. In each case x is passed as the
                        // single int argument.
                        var x = 1;
                        StepUpdate onEmpty = MSword1workOnEmpty;
                        filelode.Dispatcher.BeginInvoke(DispatcherPriority.Normal, onEmpty, x);
                    }
                }
                else
                {
                    var x = 1;
                    StepUpdate onEmpty = MSword1workOnEmpty;
                    filelode.Dispatcher.BeginInvoke(DispatcherPriority.Normal, onEmpty, x);
                }
            }
            catch
            {
                var x = 1;
                StepUpdate onEmpty = MSword1workOnEmpty;
                filelode.Dispatcher.BeginInvoke(DispatcherPriority.Normal, onEmpty, x);
            }
        }
        /// <summary>
        /// Per-file handler for the MS word stage; its category count goes to
        /// WordPadFileListcount111.
        /// </summary>
        private void MSword1workOnFile(int i, string file, int pro, int pro1, int filecount, double size)
        {
            string fileinfo;
            fileinfo = file;
            // As in the other per-file handlers, 0 counts the file as used, and any other result
            // lists it and adds it to the totals.
            int istestused = Quickscan.Filedeletepathwise(fileinfo);
            if (istestused == 0)
            {
                int usedCount = Convert.ToInt32(utilityfilecountused.Text) + 1;
                utilityfilecountused.Text = usedCount.ToString();
            }
            else
            {
                tempfilelistbox.Items.Add(fileinfo);
                txtfile.Text = fileinfo;
                int count = Convert.ToInt32(WordPadFileListcount111.Text) + 1;
                WordPadFileListcount111.Text = count.ToString();
                int totalCount = Convert.ToInt32(utilityfilecount.Text) + 1;
                utilityfilecount.Text = totalCount.ToString();
            }
        }
        private void MSword1workOnEmpty(int i)
        {

        }

        /// <summary>
        /// Raised when the console stage ends. It starts the Complete stage only if that worker is
        /// idle and the run was not cancelled.
        /// </summary>
        private void MSManagementConsole1work_RunWorkerCompleted(object sender, System.ComponentModel.RunWorkerCompletedEventArgs e)
        {
            circlepro.EndAngle = 360;
            lblpre.Content = "100%";
            if (!e.Cancelled)
            {
                if (!Completework1.IsBusy)
                {
                    Completework1.DoWork += Complete1work_DoWork;
                    Completework1.RunWorkerCompleted += Complete1work_RunWorkerCompleted;
                    Completework1.WorkerSupportsCancellation = true;
                    Completework1.RunWorkerAsync();
                }
            }
            else
            {
            }
        }
        /// <summary>
        /// Same walk as MSword1work_DoWork, but over the MSManagementConsole folder, reporting to
        /// the console handlers.
        /// </summary>
        private void MSManagementConsole1work_DoWork(object sender, System.ComponentModel.DoWorkEventArgs e)
        {
            try
            {
                int i = 0;
                int pro = 0;
                int pro1 = 0;
                int filecount = 0;
                if (Directory.Exists(MSManagementConsole))
                {
                    var files = (from file in Directory.GetFiles(MSManagementConsole, "*.*", SearchOption.AllDirectories) select file);
                    if (files.Count() != 0)
                    {
                        foreach (string file in files)
                        {
                            Thread.Sleep(5);
                            filecount = filecount + 1;
                            FileInfo fileInfo = new FileInfo(file);
                            double size = fileInfo.Length;

                            FileUpdate onFile = MSManagementConsole1workOnFile;
                            filelode.Dispatcher.BeginInvoke(DispatcherPriority.Normal, onFile, i, file, pro, pro1, filecount, size);
                        }
                    }
                    else
                    {
                        var x = 1;
                        StepUpdate onEmpty = MSManagementConsole1workOnEmpty;
                        filelode.Dispatcher.BeginInvoke(DispatcherPriority.Normal, onEmpty, x);
                    }
                }
                else
                {
                    var x = 1;
                    StepUpdate onEmpty = MSManagementConsole1workOnEmpty;
                    filelode.Dispatcher.BeginInvoke(DispatcherPriority.Normal, onEmpty, x);

                }
            }
            catch
            {
                var x = 1;
                StepUpdate onEmpty = MSManagementConsole1workOnEmpty;
                filelode.Dispatcher.BeginInvoke(DispatcherPriority.Normal, onEmpty, x);
            }
        }
        /// <summary>
        /// Per-file handler for the console stage; its category count goes to MSConsolecount111.
        /// </summary>
        private void MSManagementConsole1workOnFile(int i, string file, int pro, int pro1, int filecount, double size)
        {
            string fileinfo;
            fileinfo = file;
            int istestused = Quickscan.Filedeletepathwise(fileinfo);
            if (istestused == 0)
            {
                int usedCount = Convert.ToInt32(utilityfilecountused.Text) + 1;
                utilityfilecountused.Text = usedCount.ToString();
            }
            else
            {
                tempfilelistbox.Items.Add(fileinfo);
                txtfile.Text = fileinfo;
                int count = Convert.ToInt32(MSConsolecount111.Text) + 1;
                MSConsolecount111.Text = count.ToString();
                int totalCount = Convert.ToInt32(utilityfilecount.Text) + 1;
                utilityfilecount.Text = totalCount.ToString();
            }
        }
        /// <summary>
        /// Of the empty callbacks in this file, only the console one changes the UI: its label
        /// shows "0" for an empty or missing folder or a failed walk.
        /// </summary>
        private void MSManagementConsole1workOnEmpty(int i)
        {
            MSConsolecount11.Content = "0";
        }

        /***********************Data Base Update process start************************/
        private void Complete1work_RunWorkerCompleted(object sender, System.ComponentModel.RunWorkerCompletedEventArgs e)
        {
            // Once the Complete stage ends without cancellation, the last worker is started if it
            // is idle.
            if (!e.Cancelled)
            {
                if (!Completeworklast1.IsBusy)
                {
                    Completeworklast1.DoWork += Complete1worklast_DoWork;
                    Completeworklast1.RunWorkerCompleted += Complete1worklast_RunWorkerCompleted;
                    Completeworklast1.WorkerSupportsCancellation = true;
                    Completeworklast1.RunWorkerAsync();
                }
            }
            else
            {
            }
        }
        /// <summary>
        /// This stage only moves onto the UI thread. The registry, list and history work all happen
        /// in Complete1workShow.
        /// </summary>
        private void Complete1work_DoWork(object sender, System.ComponentModel.DoWorkEventArgs e)
        {
            try
            {

                int x = 1;
                StepUpdate show = Complete1workShow;
                filelode.Dispatcher.BeginInvoke(DispatcherPriority.Normal, show, x);


            }
            catch
            {
            }
        }
        /// <summary>
        /// Runs on the UI thread. It clears the result list and stops the wait animation, then
        /// swaps the second panel for the third. After that it updates the registry totals, adds
        /// summary rows and stores the handled paths.
        /// </summary>
        private void Complete1workShow(int i)
        {

            filelode.Items.Clear();
            circlepro.EndAngle = 360;
            ((Storyboard)FindResource("WaitStoryboard")).Stop();
            therdload.Visibility = Visibility.Visible;
            secendload.Visibility = Visibility.Hidden;

            // The whole date is compared, so the totals add up within one day only.
            string day = DateTime.Now.ToString("dd/MM/yyyy");
            // The key and all four values must already exist. Otherwise OpenSubKey or GetValue
            // gives null, the following call throws, and this method has no catch around it.
            RegistryKey protectionKey = Registry.CurrentUser.OpenSubKey(@"SOFTWARE\BraveLor\Protection", true);
            string storedDay = protectionKey.GetValue("Day").ToString();
            string storedSystem = protectionKey.GetValue("SystemFile").ToString();
            string storedWindows = protectionKey.GetValue("WindowsFile").ToString();
            string storedUtilities = protectionKey.GetValue("UtilitiesFile").ToString();
            // On the same day, this run's counts are added to the stored ones; for example, a
            // stored SystemFile of "12" and a systemfilecount of "3" give "15". On any other day
            // the stored values are replaced by this run's counts.
            if (storedDay == day)
            {
                var systemTotal = Convert.ToInt32(storedSystem) + Convert.ToInt32(systemfilecount.Text);
                var windowsTotal = Convert.ToInt32(storedWindows) + Convert.ToInt32(windowsfilecount.Text);
                var utilitiesTotal = Convert.ToInt32(storedUtilities) + Convert.ToInt32(utilityfilecount.Text);
                // Passing false means a missing value is ignored instead of throwing.
                protectionKey.DeleteValue("SystemFile", false);
                protectionKey.DeleteValue("WindowsFile", false);
                protectionKey.DeleteValue("UtilitiesFile", false);

                // CreateSubKey opens the existing key for writing, so the new totals go in through
                // this second handle. All values are stored as strings.
                RegistryKey createdKey = Registry.CurrentUser.CreateSubKey(@"SOFTWARE\BraveLor\Protection");
                createdKey.SetValue("SystemFile", systemTotal.ToString());
                createdKey.SetValue("WindowsFile", windowsTotal.ToString());
                createdKey.SetValue("UtilitiesFile", utilitiesTotal.ToString());
                createdKey.Close();


            }
            else
            {
                RegistryKey reopenedKey = Registry.CurrentUser.OpenSubKey(@"SOFTWARE\BraveLor\Protection", true);
                // This branch writes through protectionKey, deleting each value and then setting
                // it again. The stored Day becomes today's string.
                protectionKey.DeleteValue("Day", false);
                protectionKey.SetValue("Day", day);

                protectionKey.DeleteValue("SystemFile", false);
                protectionKey.SetValue("SystemFile", systemfilecount.Text);
                protectionKey.DeleteValue("WindowsFile", false);
                protectionKey.SetValue("WindowsFile", windowsfilecount.Text);
                protectionKey.DeleteValue("UtilitiesFile", false);
                protectionKey.SetValue("UtilitiesFile", utilityfilecount.Text);
                reopenedKey.Close();
            }
            // Closes the first handle after either branch.
            protectionKey.Close();

            

            // A row appears only for a category whose total is not exactly the text "0".
            if (systemfilecount.Text != "0")
            {
                // Rows carry display strings only; for example, systemfilecount "3" and
                // systemfilecountused "1" give "Total File 3" and "Used File 1".
                Test row = new Test
                {

                    filename = "System File",
                    totalfile = "Total File " + systemfilecount.Text,
                    usedfile = "Used File " + systemfilecountused.Text

                };
                filelode.Items.Add(row);
            }
            if (windowsfilecount.Text != "0")
            {
                Test row = new Test
                {

                    filename = "Windows File",
                    totalfile = "Total File " + windowsfilecount.Text,
                    usedfile = "Used File " + windowsfilecountused.Text

                };
                filelode.Items.Add(row);
            }
            if (utilityfilecount.Text != "0")
            {
                Test row = new Test
                {

                    filename = "Utilities File",
                    totalfile = "Total File " + utilityfilecount.Text,
                    usedfile = "Used File " + utilityfilecountused.Text

                };
                filelode.Items.Add(row);
            }
            try
            {
                // Paths are joined behind a leading "-", each ending in CRLF; for example, paths a
                // and b give "-a\r\nb\r\n". With no paths, the entry is just "-", and it is still
                // inserted.
                string deletefile = "Delete File";
                string Pfilename = "-";
                if (tempfilelistbox.Items.Count != 0)
                {
                    foreach (var item in tempfilelistbox.Items)
                    {
                        Pfilename = Pfilename + item.ToString() + "\r\n";
                    }
                }
                conDB.InsertEntrie(deletefile, Pfilename);
                // The list is cleared only after the insert returns. If the insert throws, the
                // catch skips the clear and the paths stay listed.
                tempfilelistbox.Items.Clear();
            }
            catch
            {

            }
        }
        private void Complete1worklast_RunWorkerCompleted(object sender, System.ComponentModel.RunWorkerCompletedEventArgs e)
        {
            if (!e.Cancelled)
            {

            }
            else
            {

            }
        }
        /// <summary>
        /// Does no work on the worker thread; it only posts Complete1worklastShow to the UI thread
        /// with 2.
        /// </summary>
        private void Complete1worklast_DoWork(object sender, System.ComponentModel.DoWorkEventArgs e)
        {
            try
            {

                int x = 2;
                StepUpdate show = Complete1worklastShow;
                filelode.Dispatcher.BeginInvoke(DispatcherPriority.Normal, show, x);


            }
            catch
            {
            }
        }
        private void Complete1worklastShow(int i)
        {

            if (filelode.Items.Count > 0)
            {

            }
            else
            {
            }
        }
        /**************************Data Base Update process end ************************/


        private void btnfinish_Click_1(object sender, RoutedEventArgs e)
        {
            // Every counter goes back to "0", because the per-file handlers parse these boxes as
            // integers.
            utilityfilecountused.Text = "0";
            utilityfilecount.Text = "0";
            windowsfilecountused.Text = "0";
            windowsfilecount.Text = "0";
            systemfilecountused.Text = "0";
            systemfilecount.Text = "0";

            // Returns the view to the first panel.
            therdload.Visibility = Visibility.Hidden;
            secendload.Visibility = Visibility.Hidden;
            firstload.Visibility = Visibility.Visible;
            // Every run attaches its handlers with +=, so the next scan and fix get new workers
            // and each handler runs once.
            Log = new BackgroundWorker();
            tempWorkerClean = new BackgroundWorker();
            prefetchwork = new BackgroundWorker();
            CBSLogswork = new BackgroundWorker();
            windowsErrorReportingwork = new BackgroundWorker();
            WindowsUpdatework = new BackgroundWorker();
            FeedsCachework = new BackgroundWorker();
            RecentNetworkConnectionswork = new BackgroundWorker();
            RecentFilework = new BackgroundWorker();
            SearchHistorywork = new BackgroundWorker();
            Thumbnailwork = new BackgroundWorker();
            DocumentHistorywork = new BackgroundWorker();
            ApplicationShortcutswork = new BackgroundWorker();
            GameExplorerwork = new BackgroundWorker();
            CDBurnStorageFolderwork = new BackgroundWorker();
            MSManagementConsolework = new BackgroundWorker();
            WordPadRecentFileListwork = new BackgroundWorker();
            OfflineWebpageswork = new BackgroundWorker();
            MSwordwork = new BackgroundWorker();
            Completework = new BackgroundWorker();
            Completeworklast = new BackgroundWorker();
            Log12 = new BackgroundWorker();
            tempWorkerClean12 = new BackgroundWorker();
            prefetchwork1 = new BackgroundWorker();
            CBSLogswork1 = new BackgroundWorker();
            windowsErrorReportingwork1 = new BackgroundWorker();
            WindowsUpdatework1 = new BackgroundWorker();
            FeedsCachework1 = new BackgroundWorker();
            RecentNetworkConnectionswork1 = new BackgroundWorker();
            RecentFilework1 = new BackgroundWorker();
            SearchHistorywork1 = new BackgroundWorker();
            Thumbnailwork1 = new BackgroundWorker();
            DocumentHistorywork1 = new BackgroundWorker();
            ApplicationShortcutswork1 = new BackgroundWorker();
            GameExplorerwork1 = new BackgroundWorker();
            CDBurnStorageFolderwork1 = new BackgroundWorker();
            MSManagementConsolework1 = new BackgroundWorker();
            WordPadRecentFileListwork1 = new BackgroundWorker();
            OfflineWebpageswork1 = new BackgroundWorker();
            MSwordwork1 = new BackgroundWorker();
            Completework1 = new BackgroundWorker();
            Completeworklast1 = new BackgroundWorker();

            // Clears the per-category result labels shown after a scan.
            logfilecount.Content = "";
            Temporarycount.Content = "";
            Prefetchcount.Content = "";
            CBScount.Content = "";
            errorcount.Content = "";
            Windowscount.Content = "";
            FeedsCachecount1.Content = "";
            NetworkConnections1.Content = "";
            RecentFilecount1.Content = "";
            SearchHistorycount1.Content = "";
            Thumbnailcount1.Content = "";
            DocumentHistorycount1.Content = "";

            Shortcutscount11.Content = "";
            GameExplorercount11.Content = "";
            CDBurnFoldercount11.Content = "";
            OfflineWebpagescount11.Content = "";
            WordPadFileListcount11.Content = "";
            WordPadFile.Content = "";
            MSConsolecount11.Content = "";

            // The three totals are reset and hidden until the next scan shows them.
            lbltotal.Text = "0";
            lbltotal1.Text = "0";
            lbltotal2.Text = "0";

            lbltotal.Visibility = Visibility.Hidden;
            lbltotal1.Visibility = Visibility.Hidden;
            lbltotal2.Visibility = Visibility.Hidden;



            // Restores the start screen: Activate is shown, the fix button is hidden and the
            // heading texts are reset.
            Activate.Visibility = Visibility.Visible;
            btnfix.Visibility = Visibility.Hidden;
            lblfile.Content = "System Speedup displays a list of applications that run on start";
            lbltype.Content = "Optimize Your System ";
            // These are the per-category counts raised by the per-file handlers, so each must be
            // numeric before the next fix.
            logfilecount1.Text = "0";
            Temporarycount1.Text = "0";
            Prefetchcount1.Text = "0";
            CBScount1.Text = "0";
            errorcount1.Text = "0";
            Windowscount1.Text = "0";
            FeedsCachecount11.Text = "0";
            NetworkConnections111.Text = "0";
            RecentFilecount11.Text = "0";
            SearchHistorycount11.Text = "0";
            Thumbnailcount11.Text = "0";
            DocumentHistorycount11.Text = "0";

            Shortcutscount111.Text = "0";
            GameExplorercount111.Text = "0";
            CDBurnFoldercount111.Text = "0";
            OfflineWebpagescount111.Text = "0";
            WordPadFileListcount111.Text = "0";
            MSConsolecount111.Text = "0";
        }

        /// <summary>
        /// Hides the expiry message; any exception is swallowed.
        /// </summary>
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

        /// <summary>
        /// Opens the store page with the system's default handler; any failure to start it is
        /// swallowed.
        /// </summary>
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
