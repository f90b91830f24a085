/*
 * Runs two stages of a chained clean-up, each on a BackgroundWorker thread: one walks every file
 * under the Windows CBS log folder, the other every file under the shared WER folder. For each
 * file found, the worker posts a callback to the UI dispatcher. That callback calls
 * Quickscan.Filedeletepathwise and bumps on-screen counters according to its result, so the
 * deletion call and all counter arithmetic run on the UI thread. When a stage ends, its completion
 * handler advances the circular progress indicator and starts the next ticked category, testing
 * the categories in a fixed order and falling back to Completework1 when none remain. Cancellation
 * is read from tempWorkerClean's pending flag, and a cancelled stage starts nothing further.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Shapes;
using System.IO;
using System.ComponentModel;
using System.Management;
using Microsoft.Win32;
using System.Threading;
using System.Windows.Threading;
using System.ServiceProcess;

namespace BraveLor
{
    /// <summary>
    /// Interaction logic for OptimizePanel.xaml
    /// </summary>
    public partial class OptimizePanel : UserControl
    {

        /// <summary>
        /// Expanded once, when the static fields are initialised, and shared by every instance. If
        /// SYSTEMROOT is not defined, ExpandEnvironmentVariables leaves the token unexpanded, and
        /// the Directory.Exists test in CBS1Clean_DoWork decides whether anything is scanned.
        /// </summary>
        public static String CBSLogs = Environment.ExpandEnvironmentVariables("%SYSTEMROOT%") + "\\Logs\\CBS";
        /// <summary>
        /// Rooted at CommonApplicationData, the all-users application data folder, not the per-user
        /// one, so the scan covers the machine-wide WER tree.
        /// </summary>
        public static String windowsErrorReporting = Environment.GetFolderPath(Environment.SpecialFolder.CommonApplicationData) + "\\Microsoft\\Windows\\WER";
        /// <summary>
        /// Completion handler of the CBS stage, run on the UI thread by BackgroundWorker. It moves
        /// the progress arc and percentage first, even for a cancelled run, and then picks the next
        /// stage. The category tests form a single else-if chain, so at most one worker starts per
        /// call, and that worker's own completion handler continues the chain from the category
        /// after it.
        /// </summary>
        private void CBS1WorkerClean_RunWorkerCompleted(object sender, RunWorkerCompletedEventArgs e)
        {
            // EndAngle 86 pairs with the 20% label; the handler for the next stage uses 102 and
            // 25%. Each stage sets both values as fixed literals rather than computing them from a
            // count.
            circlepro.EndAngle = 86;

            lblpre.Content = "20%";

            // On cancellation the chain stops here: no later category runs, Completework1 is not
            // started, and the indicator stays at 20%.
            if (!e.Cancelled)
            {
                // Comparing the nullable IsChecked with true treats both false and null
                // (indeterminate) as unticked.
                if (errorFile4.IsChecked == true)
                {
                    // If this worker is still busy, the branch does nothing. Because the tests are
                    // else-if, no later category is tried either, so the sequence ends for this
                    // pass.
                    if (!windowsErrorReportingwork1.IsBusy)
                    {
                        // The status label is set before the worker starts, so it names the
                        // category for the whole time its DoWork is running.
                        scanfiletype.Content = "Fix - Windows Error Reporting File";
                        // The handlers are attached right before each start. The
                        // RunWorkerCompleted subscription is what links this stage to the next, so
                        // without it the sequence would end after the error-reporting stage.
                        windowsErrorReportingwork1.DoWork += new DoWorkEventHandler(ErrorReporting1Clean_DoWork);
                        windowsErrorReportingwork1.RunWorkerCompleted += new RunWorkerCompletedEventHandler(ErrorReporting1WorkerClean_RunWorkerCompleted);
                        // Enables CancelAsync on this worker; BackgroundWorker throws
                        // InvalidOperationException from CancelAsync when this flag is false.
                        windowsErrorReportingwork1.WorkerSupportsCancellation = true;
                        windowsErrorReportingwork1.RunWorkerAsync();
                    }
                }
                else if (WindowsFile5.IsChecked == true)
                {
                    // Reached only when error reporting is unticked. The order of these branches
                    // is the order in which the categories run.
                    if (!WindowsUpdatework1.IsBusy)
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
                    if (!FeedsCachework1.IsBusy)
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
                    if (!RecentNetworkConnectionswork1.IsBusy)
                    {
                        scanfiletype.Content = "Fix - Recent Network Connections File";
                        RecentNetworkConnectionswork1.DoWork += new DoWorkEventHandler(RecentNetworkConnections1work_DoWork);
                        RecentNetworkConnectionswork1.RunWorkerCompleted += new RunWorkerCompletedEventHandler(RecentNetworkConnections1work_RunWorkerCompleted);
                        RecentNetworkConnectionswork1.WorkerSupportsCancellation = true;
                        RecentNetworkConnectionswork1.RunWorkerAsync();
                    }
                }
                else if (RecentFile31.IsChecked == true)
                {
                    if (!RecentFilework1.IsBusy)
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
                    if (!SearchHistorywork1.IsBusy)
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
                    if (!Thumbnailwork1.IsBusy)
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
                    if (!DocumentHistorywork1.IsBusy)
                    {
                        scanfiletype.Content = "Fix - Document History";
                        DocumentHistorywork1.DoWork += new DoWorkEventHandler(DocumentHistory1work_DoWork);
                        DocumentHistorywork1.RunWorkerCompleted += new RunWorkerCompletedEventHandler(DocumentHistory1work_RunWorkerCompleted);
                        DocumentHistorywork1.WorkerSupportsCancellation = true;
                        DocumentHistorywork1.RunWorkerAsync();
                    }
                }
                else if (Shortcuts1111.IsChecked == true)
                {
                    if (!ApplicationShortcutswork1.IsBusy)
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
                    if (!GameExplorerwork1.IsBusy)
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
                    if (!CDBurnStorageFolderwork1.IsBusy)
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
                    if (!OfflineWebpageswork1.IsBusy)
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
                    if (!MSwordwork1.IsBusy)
                    {
                        scanfiletype.Content = "Fix - WordPad Recent File";
                        MSwordwork1.DoWork += new DoWorkEventHandler(MSword1work_DoWork);
                        MSwordwork1.RunWorkerCompleted += new RunWorkerCompletedEventHandler(MSword1work_RunWorkerCompleted);
                        MSwordwork1.WorkerSupportsCancellation = true;
                        MSwordwork1.RunWorkerAsync();
                    }
                }
                else if (MSConsole511.IsChecked == true)
                {
                    if (!MSManagementConsolework1.IsBusy)
                    {
                        scanfiletype.Content = "Fix -MS Management Console";
                        MSManagementConsolework1.DoWork += new DoWorkEventHandler(MSManagementConsole1work_DoWork);
                        MSManagementConsolework1.RunWorkerCompleted += new RunWorkerCompletedEventHandler(MSManagementConsole1work_RunWorkerCompleted);
                        MSManagementConsolework1.WorkerSupportsCancellation = true;
                        MSManagementConsolework1.RunWorkerAsync();
                    }
                }
                else
                {
                    // No later category is ticked, so the final step runs. Unlike the branches
                    // above there is no IsBusy check, and RunWorkerAsync throws
                    // InvalidOperationException if Completework1 is already running.
                    Completework1.DoWork += new DoWorkEventHandler(Complete1work_DoWork);
                    Completework1.RunWorkerCompleted += new RunWorkerCompletedEventHandler(Complete1work_RunWorkerCompleted);

                    Completework1.WorkerSupportsCancellation = true;
                    Completework1.RunWorkerAsync();
                }
            }
        }

        /// <summary>
        /// Runs on the worker thread, so every visible effect is posted through filelode's
        /// dispatcher rather than applied directly. If the CBS folder does not exist, it returns
        /// without posting anything, so neither the per-file callback nor the empty callback runs.
        /// </summary>
        private void CBS1Clean_DoWork(object sender, DoWorkEventArgs e)
        {
            // Any exception during listing or posting, such as UnauthorizedAccessException from a
            // protected subfolder, is swallowed and reported the same way as an empty folder.
            try
            {
                // cont and pro both count the files seen so far and stay equal. stg and pro1 are
                // never changed and are always sent as 0.
                int cont = 0;
                int stg = 0;
                int pro = 0;
                int pro1 = 0;

                if (Directory.Exists(CBSLogs))
                {
                    // GetFiles with AllDirectories builds the whole tree into an array before the
                    // loop starts. Files created afterwards are not seen, and one unreadable
                    // subfolder sends the entire listing to the catch block.
                    IEnumerable<string> files = Directory.GetFiles(CBSLogs, "*.*", SearchOption.AllDirectories);

                    // Count() on the array returned by GetFiles reads its length and does not
                    // enumerate the disk again.
                    if (files.Count() != 0)
                    {
                        foreach (string file in files)
                        {


                            // The file name without its directory; it is passed to the callback as
                            // f1.
                            string name = System.IO.Path.GetFileName(file);

                            cont++;


                            // A 5 ms pause per file paces the posts to the UI thread, so 1,000
                            // files spend at least five seconds sleeping.
                            Thread.Sleep(5);
                            pro++;
                            // size is posted as 0 for every file.
                            double size = 0;
                            // The loop reads tempWorkerClean's pending flag, so it stops only when
                            // that worker has been asked to cancel. Setting e.Cancel makes the
                            // stage's completion handler see e.Cancelled as true, which ends the
                            // chain.
                            if (tempWorkerClean.CancellationPending == true)
                            {
                                e.Cancel = true;
                                return;
                            }
                            else
                            {
                                // BeginInvoke queues the call and returns at once, so the loop
                                // does not wait for each deletion, and callbacks already queued
                                // still run after a cancel. Arguments bind by position: cont
                                // becomes i, stg becomes pro, pro1 stays pro1 and pro becomes
                                // filecount. For the third file that gives i = 3, pro = 0, pro1 =
                                // 0, filecount = 3 and size = 0.
                                NamedFileUpdate onFile = new NamedFileUpdate(CBS1WorkerCleanOnFile);
                                filelode.Dispatcher.BeginInvoke(DispatcherPriority.Normal, onFile, cont, file, name, stg, pro1, pro, size);
                            }
                        }
                    }
                    else
                    {
                        // An existing but empty folder is reported through CBS1WorkerCleanOnEmpty
                        // instead of the per-file callback.
                        int i = 1;
                        StepUpdate onEmpty = new StepUpdate(CBS1WorkerCleanOnEmpty);
                        filelode.Dispatcher.BeginInvoke(DispatcherPriority.Normal, onEmpty, i);
                    }
                }
            }
            catch
            {
                // Reported the same way as the empty case, so a failed listing and an empty folder
                // look alike on screen.
                int i = 1;
                StepUpdate onEmpty = new StepUpdate(CBS1WorkerCleanOnEmpty);
                filelode.Dispatcher.BeginInvoke(DispatcherPriority.Normal, onEmpty, i);
            }
        }

        /// <summary>
        /// Runs on the UI thread once per file, so the counter updates below never race with each
        /// other. The file is handled here, not in the worker, through
        /// Quickscan.Filedeletepathwise.
        /// </summary>
        private void CBS1WorkerCleanOnFile(Int32 i, string file, string f1, Int32 pro, Int32 pro1, Int32 filecount, double size)
        {
            string file1 = file;
            int systemfilecount123 = 0;

            // The result is only compared with 0; every non-zero value takes the same path.
            int chk = Quickscan.Filedeletepathwise(file1);
            if (chk == 0)
            {
                // Each counter is stored as text in a TextBox and is read, incremented and written
                // back. Convert.ToInt32 throws FormatException for non-numeric text such as an
                // empty string, so these boxes must already hold a number. With the box at 4, this
                // writes 5.
                systemfilecount123 = Convert.ToInt32(systemfilecountused.Text) + 1;
                systemfilecountused.Text = systemfilecount123.ToString();
            }
            else
            {
                // For a non-zero result the path is added to tempfilelistbox and shown in txtfile.
                // Two counters then grow: CBScount1 for this category and systemfilecount across
                // categories.
                tempfilelistbox.Items.Add(file1);
                txtfile.Text = file1;
                int count = Convert.ToInt32(CBScount1.Text) + 1;
                CBScount1.Text = count.ToString();
                systemfilecount123 = Convert.ToInt32(systemfilecount.Text) + 1;
                systemfilecount.Text = systemfilecount123.ToString();
            }
        }

        /// <summary>
        /// Sets CBScount, a content control separate from the CBScount1 text box, to 0. The value
        /// of i does not change what is shown.
        /// </summary>
        private void CBS1WorkerCleanOnEmpty(Int32 i)
        {
            CBScount.Content = 0;
        }






        /// <summary>
        /// Completion handler of the error-reporting stage. It mirrors
        /// CBS1WorkerClean_RunWorkerCompleted but starts its tests at the Windows Update category,
        /// because error reporting has just run. The remaining order and the Completework1 fallback
        /// are the same.
        /// </summary>
        private void ErrorReporting1WorkerClean_RunWorkerCompleted(object sender, RunWorkerCompletedEventArgs e)
        {
            // Advances to 25% from the 20% set when the CBS stage ended.
            circlepro.EndAngle = 102;

            lblpre.Content = "25%";

            // A cancelled error-reporting run ends the chain here, with the indicator left at 25%.
            if (!e.Cancelled)
            {
                if (WindowsFile5.IsChecked == true)
                {
                    // If the Windows Update worker is busy, nothing is started and later
                    // categories are skipped for this pass.
                    if (!WindowsUpdatework1.IsBusy)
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
                    if (!FeedsCachework1.IsBusy)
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
                    if (!RecentNetworkConnectionswork1.IsBusy)
                    {
                        scanfiletype.Content = "Fix - Recent Network Connections File";
                        RecentNetworkConnectionswork1.DoWork += new DoWorkEventHandler(RecentNetworkConnections1work_DoWork);
                        RecentNetworkConnectionswork1.RunWorkerCompleted += new RunWorkerCompletedEventHandler(RecentNetworkConnections1work_RunWorkerCompleted);
                        RecentNetworkConnectionswork1.WorkerSupportsCancellation = true;
                        RecentNetworkConnectionswork1.RunWorkerAsync();
                    }
                }
                else if (RecentFile31.IsChecked == true)
                {
                    if (!RecentFilework1.IsBusy)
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
                    if (!SearchHistorywork1.IsBusy)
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
                    if (!Thumbnailwork1.IsBusy)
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
                    if (!DocumentHistorywork1.IsBusy)
                    {
                        scanfiletype.Content = "Fix - Document History";
                        DocumentHistorywork1.DoWork += new DoWorkEventHandler(DocumentHistory1work_DoWork);
                        DocumentHistorywork1.RunWorkerCompleted += new RunWorkerCompletedEventHandler(DocumentHistory1work_RunWorkerCompleted);
                        DocumentHistorywork1.WorkerSupportsCancellation = true;
                        DocumentHistorywork1.RunWorkerAsync();
                    }
                }
                else if (Shortcuts1111.IsChecked == true)
                {
                    if (!ApplicationShortcutswork1.IsBusy)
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
                    if (!GameExplorerwork1.IsBusy)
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
                    if (!CDBurnStorageFolderwork1.IsBusy)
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
                    if (!OfflineWebpageswork1.IsBusy)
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
                    if (!MSwordwork1.IsBusy)
                    {
                        scanfiletype.Content = "Fix - WordPad Recent File";
                        MSwordwork1.DoWork += new DoWorkEventHandler(MSword1work_DoWork);
                        MSwordwork1.RunWorkerCompleted += new RunWorkerCompletedEventHandler(MSword1work_RunWorkerCompleted);
                        MSwordwork1.WorkerSupportsCancellation = true;
                        MSwordwork1.RunWorkerAsync();
                    }
                }
                else if (MSConsole511.IsChecked == true)
                {
                    if (!MSManagementConsolework1.IsBusy)
                    {
                        scanfiletype.Content = "Fix -MS Management Console";
                        MSManagementConsolework1.DoWork += new DoWorkEventHandler(MSManagementConsole1work_DoWork);
                        MSManagementConsolework1.RunWorkerCompleted += new RunWorkerCompletedEventHandler(MSManagementConsole1work_RunWorkerCompleted);
                        MSManagementConsolework1.WorkerSupportsCancellation = true;
                        MSManagementConsolework1.RunWorkerAsync();
                    }
                }
                else
                {
                    // Fallback when no later category is ticked. As in the CBS handler,
                    // Completework1 is started without an IsBusy check.
                    Completework1.DoWork += new DoWorkEventHandler(Complete1work_DoWork);
                    Completework1.RunWorkerCompleted += new RunWorkerCompletedEventHandler(Complete1work_RunWorkerCompleted);

                    Completework1.WorkerSupportsCancellation = true;
                    Completework1.RunWorkerAsync();
                }
            }
        }

        /// <summary>
        /// Worker-thread body of the error-reporting stage, running the same loop as
        /// CBS1Clean_DoWork over the WER folder. A missing folder posts nothing. An empty folder or
        /// any exception posts ErrorReporting1WorkerCleanOnEmpty. Each file is posted to
        /// ErrorReporting1WorkerCleanOnFile after a 5 ms pause.
        /// </summary>
        private void ErrorReporting1Clean_DoWork(object sender, DoWorkEventArgs e)
        {
            try
            {
                int cont = 0;
                int stg = 0;
                int pro = 0;
                int pro1 = 0;

                
                if (Directory.Exists(windowsErrorReporting))
                {
                    // The whole WER tree, including every subfolder, is listed up front. One
                    // unreadable subfolder sends the stage to the catch block before any file is
                    // posted.
                    IEnumerable<string> files = Directory.GetFiles(windowsErrorReporting, "*.*", SearchOption.AllDirectories);

                    if (files.Count() != 0)
                    {
                        foreach (string file in files)
                        {


                            string name = System.IO.Path.GetFileName(file);

                            cont++;


                            Thread.Sleep(5);
                            pro++;
                            double size = 0;
                           
                            // Cancellation is again taken from tempWorkerClean, so one request to
                            // that worker stops either stage's loop.
                            if (tempWorkerClean.CancellationPending == true)
                            {
                                e.Cancel = true;
                                return;
                            }
                            else
                            {
                                // Arguments bind by position as in the CBS stage: for the tenth
                                // file, i and filecount are 10, while pro, pro1 and size are 0.
                                NamedFileUpdate onFile = new NamedFileUpdate(ErrorReporting1WorkerCleanOnFile);
                                filelode.Dispatcher.BeginInvoke(DispatcherPriority.Normal, onFile, cont, file, name, stg, pro1, pro, size);
                            }
                        }
                    }
                    else
                    {
                        // An empty folder posts the empty callback, which changes nothing on
                        // screen, so the counters keep their previous values.
                        int i = 1;
                        StepUpdate onEmpty = new StepUpdate(ErrorReporting1WorkerCleanOnEmpty);
                        filelode.Dispatcher.BeginInvoke(DispatcherPriority.Normal, onEmpty, i);
                    }
                }
            }
            catch
            {
                // A failure is reported like an empty folder. Callbacks posted before the
                // exception are still queued and run afterwards.
                int i = 1;
                StepUpdate onEmpty = new StepUpdate(ErrorReporting1WorkerCleanOnEmpty);
                filelode.Dispatcher.BeginInvoke(DispatcherPriority.Normal, onEmpty, i);
            }
        }
        /// <summary>
        /// Same as CBS1WorkerCleanOnFile, but the per-category tally goes to errorcount1.
        /// </summary>
        private void ErrorReporting1WorkerCleanOnFile(Int32 i, string file, string f1, Int32 pro, Int32 pro1, Int32 filecount, double size)
        {
            string file1 = file;
            int systemfilecount123 = 0;

            // The call runs on the UI thread for each posted path. Only a zero result versus any
            // other value decides which counters move.
            int chk = Quickscan.Filedeletepathwise(file1);
            if (chk == 0)
            {
                // A zero result bumps only systemfilecountused, which the CBS stage also updates,
                // so its total spans both categories.
                systemfilecount123 = Convert.ToInt32(systemfilecountused.Text) + 1;
                systemfilecountused.Text = systemfilecount123.ToString();
            }
            else
            {
                tempfilelistbox.Items.Add(file1);
                txtfile.Text = file1;
                // errorcount1 must hold an integer before the first file arrives. Starting from 0,
                // three non-zero results leave it at 3, while systemfilecount rises by 3 on top of
                // the CBS total.
                int count = Convert.ToInt32(errorcount1.Text) + 1;
                errorcount1.Text = count.ToString();
                systemfilecount123 = Convert.ToInt32(systemfilecount.Text) + 1;
                systemfilecount.Text = systemfilecount123.ToString();
            }
        }

        /// <summary>
        /// Posted when the WER folder is empty or its listing fails. Unlike the CBS version, which
        /// sets CBScount to 0, it changes no control, so errorcount1 keeps whatever value it had.
        /// </summary>
        private void ErrorReporting1WorkerCleanOnEmpty(Int32 i)
        {
        }
    }
}
