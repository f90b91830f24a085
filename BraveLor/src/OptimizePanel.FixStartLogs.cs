/*
 * Runs the "Fix - Log File" stage of an optimize pass, gated by a licence state and an expiry date
 * read from the registry. The click handler starts the Log12 background worker with the Log File
 * tick box state. Its DoWork walks every *.log file under Log2 on a worker thread and posts each
 * path to the UI thread, where Log1OnFile passes it to Quickscan.Filedeletepathwise and updates
 * counters and a list. When that worker finishes, Log1_RunWorkerCompleted moves the progress
 * display on and starts the worker for the first ticked cleanup category, or Completework1 when
 * none is ticked. The workers are fields shared across the partial class, and their handlers are
 * added just before each RunWorkerAsync call.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.IO;
using System.Linq;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Media.Animation;
using System.Windows.Threading;

namespace BraveLor
{
    /// <summary>
    /// Interaction logic for OptimizePanel.xaml
    /// </summary>
    public partial class OptimizePanel : UserControl
    { 


        #region logfile
        #region logfile fix

    
        /// <summary>
        /// Gates the log-file cleanup on the "Condition" and "Expire" values under
        /// HKCU\SOFTWARE\BraveLor\Protection. If the key is missing, OpenSubKey returns null
        /// and the first GetValue throws. The empty catch below then swallows it, so the click has
        /// no visible effect. The same happens for any parse failure.
        /// </summary>
        private void btnfix_Click_1(object sender, RoutedEventArgs e)
        {
            // Every failure in the gate or in starting the worker lands in the catch below. That
            // includes a missing "WaitStoryboard" resource, since FindResource throws, and an
            // "Expire" string in another format.
            try
            {
                Microsoft.Win32.RegistryKey key = Microsoft.Win32.Registry.CurrentUser.OpenSubKey(@"SOFTWARE\BraveLor\Protection", true);
                // GetValue returns null when the value itself is absent, so ToString throws here.
                // A Condition other than "Trial" or "ACTIVATED" matches neither branch, and the
                // click does nothing.
                string Trial = (key.GetValue("Condition").ToString());
               
                   
                    #region ExpireTrialSection
                    if (Trial == "Trial")
                    {
                        string TrialcharDate = (key.GetValue("Expire").ToString());
                        // Today is formatted and parsed back with the same pattern to drop the
                        // time of day. Both DateTime values then sit at midnight, and their
                        // difference is a whole number of days.
                        string TodaycharDate = DateTime.Now.ToString("dd/MM/yyyy");
                        // With a null provider the current culture is used, so "/" stands for that
                        // culture's date separator in both formatting and parsing. Today's string
                        // always round-trips, but the stored Expire value has to use the same
                        // separator or ParseExact throws.
                        DateTime TrialDateVaule = DateTime.ParseExact(TrialcharDate, "dd/MM/yyyy", null);
                        DateTime TodayDateVaule = DateTime.ParseExact(TodaycharDate, "dd/MM/yyyy", null);
                        TimeSpan RemaningDays = TrialDateVaule - TodayDateVaule;
                        // Because both dates are midnights, TotalDays has no fraction and prints
                        // as a plain integer. For example, an expiry ten days after today gives
                        // 10.0 and the string "10".
                        string d2 = RemaningDays.TotalDays.ToString();
                        // Only the strings "1" to "30" start the fix. An expiry equal to today
                        // gives "0" and a past expiry gives a negative string, and both show
                        // expiredmessage. A difference of 31 days or more also goes to the else
                        // branch.
                        if (d2 == "1" || d2 == "2" || d2 == "3" || d2 == "4" || d2 == "5" || d2 == "6" || d2 == "7" || d2 == "8" || d2 == "9" || d2 == "10"
                                  || d2 == "11" || d2 == "12" || d2 == "13" || d2 == "14" || d2 == "15" || d2 == "16" || d2 == "17" || d2 == "18" || d2 == "19" || d2 == "20"
                                  || d2 == "21" || d2 == "22" || d2 == "23" || d2 == "24" || d2 == "25" || d2 == "26" || d2 == "27" || d2 == "28" || d2 == "29" || d2 == "30")
                        {
                            // The busy overlay and storyboard start before the worker, so they are
                            // already showing while files are processed.
                            secendload.Visibility = Visibility.Visible;

                            ((Storyboard)FindResource("WaitStoryboard")).Begin();
                            // RunWorkerAsync throws InvalidOperationException on a busy worker, so
                            // a second click during a run skips the whole start block.
                            if (Log12.IsBusy != true)
                            {
                                // Start the  asynchronous operation.
                                totfile();
                                scanfiletype.Content = "Fix - Log File";
                                Log12.DoWork += new DoWorkEventHandler(Log1_DoWork);
                                Log12.RunWorkerCompleted += new RunWorkerCompletedEventHandler(Log1_RunWorkerCompleted);
                                Log12.WorkerSupportsCancellation = true;
                                // The tick box is read here on the UI thread and passed as the
                                // worker argument, because DoWork runs on a pool thread and must
                                // not touch WPF controls. It arrives boxed in e.Argument.
                                Log12.RunWorkerAsync(cheLogFile.IsChecked == true);
                            }
                        }
                        else
                        {

                            // Outside the 1 to 30 day window, expiredmessage is shown instead and
                            // no worker is started.
                            expiredmessage.Visibility = Visibility.Visible;
                        }


                    }
                    #endregion


                    #region ActivatedSection
                    else if (Trial == "ACTIVATED")
                    {
                        // Uses the same Expire value and parse rules as the trial branch. A
                        // missing value throws into the catch.
                        string activedate = (key.GetValue("Expire").ToString());
                        string Todaydate = DateTime.Now.ToString("dd/MM/yyyy");
                        DateTime activeDateVaule = DateTime.ParseExact(activedate, "dd/MM/yyyy", null);
                        DateTime todayDateValue = DateTime.ParseExact(Todaydate, "dd/MM/yyyy", null);
                        TimeSpan RemaningDays = activeDateVaule - todayDateValue;
                        string day = RemaningDays.TotalDays.ToString();
                        // int.Parse succeeds because the day difference prints with no fraction.
                        // Unlike the trial branch, there is no upper limit on the number of days
                        // left.
                        int actual = int.Parse(day.ToString());
                        // Any expiry from today onward passes. An expiry today gives 0, and !(0 >
                        // 0) is true, so the fix still runs. An expiry yesterday gives -1 and
                        // shows expiredmessage.
                        if (!(0 > actual))
                        {

                            secendload.Visibility = Visibility.Visible;

                            ((Storyboard)FindResource("WaitStoryboard")).Begin();

                            // This is the same guard and startup as the trial branch, so both
                            // licence states lead to Log1_DoWork and then Log1_RunWorkerCompleted.
                            if (Log12.IsBusy != true)
                            {
                                // Start the asynchronous operation.
                                totfile();
                                scanfiletype.Content = "Fix - Log File";
                                Log12.DoWork += new DoWorkEventHandler(Log1_DoWork);
                                Log12.RunWorkerCompleted += new RunWorkerCompletedEventHandler(Log1_RunWorkerCompleted);
                                Log12.WorkerSupportsCancellation = true;
                                Log12.RunWorkerAsync(cheLogFile.IsChecked == true);
                            }
                        }
                        else
                        {
                            // Reached only for an expiry date before today.
                            expiredmessage.Visibility = Visibility.Visible;
                        }
                    }

                    #endregion

               
            }
            catch
            {
            }
        }


        /// <summary>
        /// Runs on a thread-pool thread, so every UI effect goes through
        /// filelode.Dispatcher.BeginInvoke. That call queues the work and returns at once, so the
        /// loop does not wait for the UI to handle each file.
        /// </summary>
        private void Log1_DoWork(object sender, DoWorkEventArgs e)
        {
            try
            {
                
                int i = 0;
                int pro = 0;
                int pro1 = 0;
                int filecount = 0;

                // Log2 is the root searched. A missing folder, an empty folder and an unticked Log
                // File toggle all post code 1 to Log1OnEmpty instead of any file.
                if ((bool)e.Argument && Directory.Exists(Log2))
                {
                    // GetFiles with AllDirectories builds the full list before returning. It
                    // throws if a subfolder can't be read, for example with
                    // UnauthorizedAccessException, which sends the stage to the catch with code 3
                    // before any file is posted.
                    IEnumerable<String> ffiles = Directory.GetFiles(Log2, "*.log", SearchOption.AllDirectories);

                    // GetFiles returns an array, so Count() reads its length without walking the
                    // folders again.
                    if (ffiles.Count() != 0)
                    {
                        foreach (String @file in ffiles)
                        {
                            // Each file adds a 5 ms pause, so 2,000 log files take at least 10
                            // seconds of worker time before RunWorkerCompleted can be raised.
                            System.Threading.Thread.Sleep(5);
                            // filecount goes up before the existence check, so files skipped below
                            // still advance it.
                            filecount++;
                            FileInfo fi = new FileInfo(@file);
                            // A file listed by GetFiles can be removed before this point. Such
                            // paths are skipped and never reach the UI thread.
                            if (!fi.Exists)
                                continue;
                            // Length is read here on the worker thread and widened to double to
                            // match the delegate's last parameter.
                            double size = fi.Length;
                            FileUpdate updatedelegate2 = new FileUpdate(Log1OnFile);
                            // BeginInvoke passes the arguments as objects, so they must match
                            // Log1OnFile's parameters in order and exact type (int,
                            // string, int, int, int, double). A long or float in place of these
                            // throws when the dispatcher runs it. The first, third and fourth
                            // arguments are always 0, and filecount counts up from 1.
                            this.filelode.Dispatcher.BeginInvoke(DispatcherPriority.Normal, updatedelegate2, i, @file, pro, pro1, filecount, size);
                        }
                    }
                    else
                    {
                        // Code 1 here, for a folder with no .log files, is the same code used for
                        // a missing folder or an unticked box.
                        int i2 = 1;
                        StepUpdate updatedelegate = new StepUpdate(Log1OnEmpty);
                        this.filelode.Dispatcher.BeginInvoke(DispatcherPriority.Normal, updatedelegate, i2);

                    }
                }
                else
                {
                    int i1 = 1;
                    StepUpdate updatedelegate = new StepUpdate(Log1OnEmpty);
                    this.filelode.Dispatcher.BeginInvoke(DispatcherPriority.Normal, updatedelegate, i1);
                }
            }
            catch
            {
                // Code 3 marks an exception anywhere in the scan. The catch lets DoWork return
                // normally, so RunWorkerCompleted sees neither an Error nor Cancelled, and the
                // chain to the next stage continues.
                int i3 = 3;
                StepUpdate updatedelegate = new StepUpdate(Log1OnEmpty);
                // Log1OnEmpty has an empty body, so codes 1 and 3 leave the screen as it is.
                this.filelode.Dispatcher.BeginInvoke(DispatcherPriority.Normal, updatedelegate, i3);

            }

        }


        #region workercompleted Section
        /// <summary>
        /// Runs on the UI thread once per posted path, in the order the worker queued them.
        /// </summary>
        void Log1OnFile(int i, string file, int pro, int pro1, int filecount, double size)
        {
            string filename = file;
            string path = Path.GetDirectoryName(file);
            string name = Path.GetFileName(file);
           

            // The return value decides which counters move. A result of 0 adds one to
            // systemfilecountused only. Any other value lists the path in tempfilelistbox, shows
            // it in txtfile and adds one to both logfilecount1 and systemfilecount.
            int result = Quickscan.Filedeletepathwise(filename);
            if (result == 0)
            {
                // The counter text must parse as an integer, or Convert.ToInt32 throws
                // FormatException. That throw happens on the dispatcher, outside the worker's try.
                // For example, "41" becomes "42".
                int count = Convert.ToInt32(systemfilecountused.Text) + 1;
                systemfilecountused.Text = count.ToString();
            }
            else
            {
               
                 {
                      tempfilelistbox.Items.Add(filename);
                    txtfile.Text = filename;
                    // For example, with logfilecount1 at "3" and systemfilecount at "10", one such
                    // file leaves them at "4" and "11".
                    int count = Convert.ToInt32(logfilecount1.Text) + 1;
                    logfilecount1.Text = count.ToString();
                    int systemcount = Convert.ToInt32(systemfilecount.Text) + 1;
                    systemfilecount.Text = systemcount.ToString();
                }
            }

        }

        void Log1OnEmpty(int i)
        {

        }
        #endregion
        /// <summary>
        /// Raised on the UI thread after Log1_DoWork returns, because Log12 was started from the UI
        /// thread. It closes the log stage and picks the next one.
        /// </summary>
        private void Log1_RunWorkerCompleted(object sender, RunWorkerCompletedEventArgs e)
        {
            // Sets the progress arc and label to fixed values for the end of the log stage,
            // whatever number of files was found.
            circlepro.EndAngle = 18;
            lblpre.Content = "4%";
            // Cancelled mirrors e.Cancel from DoWork, which Log1_DoWork never sets. If it were
            // true, no further stage would start from here.
            if (e.Cancelled == false)
            {
                // The branches below form a fixed priority list, and only the first ticked
                // category starts its worker. The order is Temporary, Prefetch2, CBSFile3,
                // errorFile4, WindowsFile5, FeedsCache11, NetworkConnections11, RecentFile31,
                // SearchHistory41, Thumbnail51, DocumentHistory51, Shortcuts1111, GameExplorer21,
                // CDBurnFolder211, OfflineWebpages311, WordPadFile and MSConsole511. For example,
                // with only Prefetch2 and Thumbnail51 ticked, this handler starts prefetchwork1
                // alone.
                if (Temporary.IsChecked == true)
                {
                    // Start the asynchronous operation.
                    if (tempWorkerClean12.IsBusy != true)
                    {
                        scanfiletype.Content = "Fix - Temp File";
                        tempWorkerClean12.DoWork += new DoWorkEventHandler(temp1WorkerClean_DoWork);
                        tempWorkerClean12.RunWorkerCompleted += new RunWorkerCompletedEventHandler(temp1WorkerClean_RunWorkerCompleted);
                        tempWorkerClean12.WorkerSupportsCancellation = true;
                        // Called with no argument, unlike Log12, so the temp DoWork handler gets a
                        // null e.Argument.
                        tempWorkerClean12.RunWorkerAsync();
                    }
                }
                #region ELSE IF
                else if (Prefetch2.IsChecked == true)
                {
                    // Start the asynchronous operation.
                    if (prefetchwork1.IsBusy != true)
                    {
                        // Each branch runs in the same order: label, handlers, cancellation flag,
                        // then start. The handlers must be attached before RunWorkerAsync, or the
                        // started worker has no DoWork to run.
                        scanfiletype.Content = "Fix - Prefetch File";
                        prefetchwork1.DoWork += new DoWorkEventHandler(Prefetch1Clean_DoWork);
                        prefetchwork1.RunWorkerCompleted += new RunWorkerCompletedEventHandler(Prefetch1WorkerClean_RunWorkerCompleted);
                        // WorkerSupportsCancellation must be true before any CancelAsync call on
                        // this worker, or CancelAsync throws InvalidOperationException.
                        prefetchwork1.WorkerSupportsCancellation = true;
                        prefetchwork1.RunWorkerAsync();
                    }

                }
                else if (CBSFile3.IsChecked == true)
                {
                    // Start the asynchronous operation.
                    if (CBSLogswork1.IsBusy != true)
                    {
                        // The label text is what the user sees as the current stage while
                        // CBSLogswork1 runs.
                        scanfiletype.Content = "Fix - CBSLog File";
                        CBSLogswork1.DoWork += new DoWorkEventHandler(CBS1Clean_DoWork);
                        CBSLogswork1.RunWorkerCompleted += new RunWorkerCompletedEventHandler(CBS1WorkerClean_RunWorkerCompleted);
                        CBSLogswork1.WorkerSupportsCancellation = true;
                        CBSLogswork1.RunWorkerAsync();
                    }
                }
                else if (errorFile4.IsChecked == true)
                {
                    // Start the asynchronous operation.
                    if (windowsErrorReportingwork1.IsBusy != true)
                    {
                        // Reached only when every category listed above errorFile4 is unticked.
                        scanfiletype.Content = "Fix - Windows Error Reporting File";
                        windowsErrorReportingwork1.DoWork += new DoWorkEventHandler(ErrorReporting1Clean_DoWork);
                        windowsErrorReportingwork1.RunWorkerCompleted += new RunWorkerCompletedEventHandler(ErrorReporting1WorkerClean_RunWorkerCompleted);
                        windowsErrorReportingwork1.WorkerSupportsCancellation = true;
                        windowsErrorReportingwork1.RunWorkerAsync();
                    }
                }
                else if (WindowsFile5.IsChecked == true)
                {
                    // Start the asynchronous operation.
                    if (WindowsUpdatework1.IsBusy != true)
                    {
                        scanfiletype.Content = "Fix - Windows Update File";
                        WindowsUpdatework1.DoWork += new DoWorkEventHandler(Windowsupdate1Clean_DoWork);
                        WindowsUpdatework1.RunWorkerCompleted += new RunWorkerCompletedEventHandler(Windowsupdate1WorkerClean_RunWorkerCompleted);
                        WindowsUpdatework1.WorkerSupportsCancellation = true;
                        WindowsUpdatework1.RunWorkerAsync();
                    }
                }

                else if (FeedsCache11.IsChecked == true)
                {
                    // Start the asynchronous operation.
                    if (FeedsCachework1.IsBusy != true)
                    {
                        scanfiletype.Content = "Fix - Feeds Cache File";
                        FeedsCachework1.DoWork += new DoWorkEventHandler(FeedsCache1work_DoWork);
                        FeedsCachework1.RunWorkerCompleted += new RunWorkerCompletedEventHandler(FeedsCache1work_RunWorkerCompleted);
                        FeedsCachework1.WorkerSupportsCancellation = true;
                        FeedsCachework1.RunWorkerAsync();
                    }
                }

                else if (NetworkConnections11.IsChecked == true)
                {
                    // Start the asynchronous operation.
                    if (RecentNetworkConnectionswork1.IsBusy != true)
                    {
                        // Each category owns its own worker field, so stages never share a
                        // BackgroundWorker instance.
                        scanfiletype.Content = "Fix - Recent Network Connections File";
                        RecentNetworkConnectionswork1.DoWork += new DoWorkEventHandler(RecentNetworkConnections1work_DoWork);
                        RecentNetworkConnectionswork1.RunWorkerCompleted += new RunWorkerCompletedEventHandler(RecentNetworkConnections1work_RunWorkerCompleted);
                        RecentNetworkConnectionswork1.WorkerSupportsCancellation = true;
                        RecentNetworkConnectionswork1.RunWorkerAsync();
                    }
                }
                else if (RecentFile31.IsChecked == true)
                {
                    // Start the asynchronous operation.
                    if (RecentFilework1.IsBusy != true)
                    {
                        scanfiletype.Content = "Fix -Recent File";
                        RecentFilework1.DoWork += new DoWorkEventHandler(RecentFile1work_DoWork);
                        RecentFilework1.RunWorkerCompleted += new RunWorkerCompletedEventHandler(RecentFile1work_RunWorkerCompleted);
                        RecentFilework1.WorkerSupportsCancellation = true;
                        RecentFilework1.RunWorkerAsync();
                    }
                }
                else if (SearchHistory41.IsChecked == true)
                {
                    // Start the asynchronous operation.
                    if (SearchHistorywork1.IsBusy != true)
                    {
                        scanfiletype.Content = "Fix -Search History File";
                        SearchHistorywork1.DoWork += new DoWorkEventHandler(SearchHistory1work_DoWork);
                        SearchHistorywork1.RunWorkerCompleted += new RunWorkerCompletedEventHandler(SearchHistory1work_RunWorkerCompleted);
                        SearchHistorywork1.WorkerSupportsCancellation = true;
                        SearchHistorywork1.RunWorkerAsync();
                    }
                }
                else if (Thumbnail51.IsChecked == true)
                {
                    // Start the asynchronous operation.
                    if (Thumbnailwork1.IsBusy != true)
                    {
                        scanfiletype.Content = "Fix -Thumbnail File";
                        Thumbnailwork1.DoWork += new DoWorkEventHandler(Thumbnail1work_DoWork);
                        Thumbnailwork1.RunWorkerCompleted += new RunWorkerCompletedEventHandler(Thumbnail1work_RunWorkerCompleted);
                        Thumbnailwork1.WorkerSupportsCancellation = true;
                        Thumbnailwork1.RunWorkerAsync();
                    }
                }

                else if (DocumentHistory51.IsChecked == true)
                {
                    // Start the asynchronous operation.
                    if (DocumentHistorywork1.IsBusy != true)
                    {
                        // From here down, a branch is reached only when all of the earlier
                        // categories are unticked.
                        scanfiletype.Content = "Fix - Document History";
                        DocumentHistorywork1.DoWork += new DoWorkEventHandler(DocumentHistory1work_DoWork);
                        DocumentHistorywork1.RunWorkerCompleted += new RunWorkerCompletedEventHandler(DocumentHistory1work_RunWorkerCompleted);
                        DocumentHistorywork1.WorkerSupportsCancellation = true;
                        DocumentHistorywork1.RunWorkerAsync();
                    }
                }
                else if (Shortcuts1111.IsChecked == true)
                {
                    // Start the asynchronous operation.
                    if (ApplicationShortcutswork1.IsBusy != true)
                    {
                        scanfiletype.Content = "Fix -Application Shortcuts File";
                        ApplicationShortcutswork1.DoWork += new DoWorkEventHandler(ApplicationShortcuts1work_DoWork);
                        ApplicationShortcutswork1.RunWorkerCompleted += new RunWorkerCompletedEventHandler(ApplicationShortcuts1work_RunWorkerCompleted);
                        ApplicationShortcutswork1.WorkerSupportsCancellation = true;
                        ApplicationShortcutswork1.RunWorkerAsync();
                    }
                }
                else if (GameExplorer21.IsChecked == true)
                {
                    // Start the asynchronous operation.
                    if (GameExplorerwork1.IsBusy != true)
                    {
                        scanfiletype.Content = "Fix -Game Explorer";
                        GameExplorerwork1.DoWork += new DoWorkEventHandler(GameExplorer1work_DoWork);
                        GameExplorerwork1.RunWorkerCompleted += new RunWorkerCompletedEventHandler(GameExplorer1work_RunWorkerCompleted);
                        GameExplorerwork1.WorkerSupportsCancellation = true;
                        GameExplorerwork1.RunWorkerAsync();
                    }
                }
                else if (CDBurnFolder211.IsChecked == true)
                {
                    // Start the asynchronous operation.
                    if (CDBurnStorageFolderwork1.IsBusy != true)
                    {
                        scanfiletype.Content = "Fix -CD Burn Storage";
                        CDBurnStorageFolderwork1.DoWork += new DoWorkEventHandler(CDBurnStorageFolder1work_DoWork);
                        CDBurnStorageFolderwork1.RunWorkerCompleted += new RunWorkerCompletedEventHandler(CDBurnStorageFolder1work_RunWorkerCompleted);
                        CDBurnStorageFolderwork1.WorkerSupportsCancellation = true;
                        CDBurnStorageFolderwork1.RunWorkerAsync();
                    }
                }
                else if (OfflineWebpages311.IsChecked == true)
                {
                    // Start the asynchronous operation.
                    if (OfflineWebpageswork1.IsBusy != true)
                    {
                        scanfiletype.Content = "Fix - Offline Web Pages";
                        OfflineWebpageswork1.DoWork += new DoWorkEventHandler(OfflineWebpages1work_DoWork);
                        OfflineWebpageswork1.RunWorkerCompleted += new RunWorkerCompletedEventHandler(OfflineWebpages1work_RunWorkerCompleted);
                        OfflineWebpageswork1.WorkerSupportsCancellation = true;
                        OfflineWebpageswork1.RunWorkerAsync();
                    }
                }
                else if (WordPadFile.IsChecked == true)
                {
                    // Start the asynchronous operation.
                    if (MSwordwork1.IsBusy != true)
                    {
                        // WordPadFile is paired with the MSwordwork1 worker and its MSword1work
                        // handlers.
                        scanfiletype.Content = "Fix - WordPad Recent File";
                        MSwordwork1.DoWork += new DoWorkEventHandler(MSword1work_DoWork);
                        MSwordwork1.RunWorkerCompleted += new RunWorkerCompletedEventHandler(MSword1work_RunWorkerCompleted);
                        MSwordwork1.WorkerSupportsCancellation = true;
                        MSwordwork1.RunWorkerAsync();
                    }
                }
                else if (MSConsole511.IsChecked == true)
                {
                    // Start the asynchronous operation.
                    if (MSManagementConsolework1.IsBusy != true)
                    {
                        // MSConsole511 is the last category checked before the fallback.
                        scanfiletype.Content = "Fix -MS Management Console";
                        MSManagementConsolework1.DoWork += new DoWorkEventHandler(MSManagementConsole1work_DoWork);
                        MSManagementConsolework1.RunWorkerCompleted += new RunWorkerCompletedEventHandler(MSManagementConsole1work_RunWorkerCompleted);
                        MSManagementConsolework1.WorkerSupportsCancellation = true;
                        MSManagementConsolework1.RunWorkerAsync();
                    }
                }
                #endregion
                else
                {
                    // Start the asynchronous operation.
                    {
                        // Reached only when none of the categories above is ticked, so
                        // Completework1 runs directly after the log stage. No stage label is set
                        // on this path.
                        Completework1.DoWork += new DoWorkEventHandler(Complete1work_DoWork);
                        Completework1.RunWorkerCompleted += new RunWorkerCompletedEventHandler(Complete1work_RunWorkerCompleted);
                        Completework1.WorkerSupportsCancellation = true;
                        // Completework1 is started with no argument, like the category workers.
                        Completework1.RunWorkerAsync();
                    }

                }
            }

        }
        #endregion

        #endregion
    }
}
