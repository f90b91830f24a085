/*
 * Clears files from the folders named by RecentNetworkConnections, recent_path, Searchhistory and
 * ThumbnailCache as steps of a chained cleanup run by BackgroundWorkers. Each DoWork lists its
 * folder recursively on a worker thread and queues one callback per file onto the UI thread
 * through filelode's Dispatcher. Each per-file callback passes the path to
 * Quickscan.Filedeletepathwise and, depending on the result, either bumps one integer counter or
 * lists the path and bumps two others; all counters are kept as label text. When a worker ends,
 * its RunWorkerCompleted handler sets the progress ring and percentage label to fixed values. It
 * then starts the worker of the first later category whose check box is ticked, or Completework1
 * when none is, and advances only if the finished worker was not cancelled.
 */
using System;
using System.ComponentModel;
using System.Linq;
using System.IO;
using System.Media;
using System.Resources;
using System.Runtime;
using System.Threading;
using System.Windows.Controls;
using System.Windows.Threading;
using MessageBox = System.Windows.Forms.MessageBox;

namespace BraveLor
{
    public partial class OptimizePanel : UserControl
    {
        /// <summary>
        /// Runs on a worker thread and only lists the folder. Each file is handed to the UI thread,
        /// where RecentNetworkConnections1workOnFile deletes it and updates the counters.
        /// </summary>
        private void RecentNetworkConnections1work_DoWork(object sender, DoWorkEventArgs e)
        {
            // Any exception while listing or queueing lands in the catch below. Files queued
            // before the exception are still handled on the UI thread; files after it are not.
            try
            {
                // i, pro and pro1 stay 0 for every file. Count1 is the file's 1-based
                // position in the listing, so the third file is sent with 3.
                var i = 0;
                var pro = 0;
                var pro1 = 0;
                var Count1 = 0;
                // A missing folder is not treated as an error. It takes the else branch and sends
                // 1 to RecentNetworkConnectionsworkOnEmpty, the same value an empty folder sends.
                if (Directory.Exists(RecentNetworkConnections))
                {
                    // GetFiles with AllDirectories walks every subfolder and builds the whole
                    // array before the loop starts. If any subfolder cannot be read, the call
                    // throws, the catch runs, and no file from this folder is queued.
                    var files = Directory.GetFiles(RecentNetworkConnections, "*.*",
                        SearchOption.AllDirectories);
                    // Count() on the array is simply its length. Zero files send 1 to the
                    // empty-case callback instead of entering the loop.
                    if (files.Count() != 0)
                        foreach (var file in files)
                        {
                          // The 5 ms pause per file spaces out the callbacks queued to the UI
                          // thread. A folder of 200 files therefore adds at least one second to
                          // this step.
                          Thread.Sleep(5);

                            Count1 = Count1 + 1;

                            // A file gone since the listing is passed over, and later files are
                            // still queued.
                            var info = new FileInfo(file);
                            if (!info.Exists)
                                continue;
                            // The length is read here on the worker thread, so the size sent is
                            // the one seen at listing time, before the UI callback for this file
                            // runs.
                            double fileSize = info.Length;


                            // BeginInvoke queues the call and returns at once. The params overload
                            // spreads i and the array into the six parameters of
                            // RecentNetworkConnections1workOnFile, so the array order must match
                            // them: file, pro, pro1, filecount, size. For example, the third file
                            // of 2048 bytes arrives as (0, path, 0, 0, 3, 2048.0).
                            filelode.Dispatcher.BeginInvoke(DispatcherPriority.Normal,
                                new FileUpdate(
                                    RecentNetworkConnections1workOnFile), i,
                                new object[] { file, pro, pro1, Count1, fileSize });
                        }
                    else
                    {
                        // 1 marks the empty-folder case. The catch below sends 3 for a failure.
                        var urlsTestSuite1 = 1;

                        filelode.Dispatcher.BeginInvoke(DispatcherPriority.Normal,
                            new StepUpdate(RecentNetworkConnections1workOnEmpty),
                            urlsTestSuite1);
                    }
                }
                else
                {
                    // A missing folder also sends 1.
                    var urlsTestSuite1 = 1;

                    filelode.Dispatcher.BeginInvoke(DispatcherPriority.Normal,
                        new StepUpdate(RecentNetworkConnectionsworkOnEmpty),
                        urlsTestSuite1);
                }
            }
            catch
            {
                // 3 is sent only from this failure path.
                var urlsTestSuite1 = 3;

                filelode.Dispatcher.BeginInvoke(DispatcherPriority.Normal,
                    new StepUpdate(RecentNetworkConnections1workOnEmpty),
                    urlsTestSuite1);
            }
        }

        /// <summary>
        /// Runs on the UI thread once per queued file, in the order the files were queued, so the
        /// label counters are only touched from one thread. The result of Filedeletepathwise picks
        /// the branch: 0 adds one to windowsfilecountused; any other value lists the path, shows it
        /// in txtfile, and adds one to both NetworkConnections111 and the running total in
        /// windowsfilecount.
        /// </summary>
        private void RecentNetworkConnections1workOnFile(int i, string file, int pro, int pro1, int filecount,
            double size)
        {
            var combine1 = file;

            var del = Quickscan.Filedeletepathwise(combine1);

            if (del == 0)
            {
                // Convert.ToInt32 throws FormatException if the label does not hold an integer.
                // That exception surfaces on the UI thread, not in the worker's catch.
                var windows1 = Convert.ToInt32(windowsfilecountused.Text) + 1;
                windowsfilecountused.Text = windows1.ToString();
            }
            else
            {
                // tempfilelistbox, txtfile and windowsfilecount are written by every per-file
                // handler here, so they accumulate across the whole chain. NetworkConnections111
                // counts only this folder.
                tempfilelistbox.Items.Add(combine1);
                txtfile.Text =combine1;
                var file1 = Convert.ToInt32(NetworkConnections111.Text) + 1;
                NetworkConnections111.Text = file1.ToString();

                var windows = Convert.ToInt32(windowsfilecount.Text) + 1;
                windowsfilecount.Text = windows.ToString();
            }
        }

        private void RecentNetworkConnections1workOnEmpty(int i)
        {
        }

        /// <summary>
        /// Runs on the UI thread when the recent-files worker ends. The ring is set to 172 and the
        /// label to "45%" no matter how many files were handled, and this is done even when the
        /// worker was cancelled.
        /// </summary>
        private void RecentFile1work_RunWorkerCompleted(object sender, RunWorkerCompletedEventArgs e)
        {
            circlepro.EndAngle = 172;
            lblpre.Content = "45%";
            // On cancellation the else branch is empty, so no later worker starts and the chain
            // stops after the progress update.
            if (!e.Cancelled)
            {
                // Later categories are tried in a fixed order and only the first ticked one
                // starts. For example, with Search History unticked and Thumbnail ticked, the
                // thumbnail worker starts, and its own completed handler carries the chain on from
                // Document History. IsChecked is a nullable bool, so the == true test treats an
                // indeterminate box as unticked.
                if (SearchHistory41.IsChecked == true)
                {
                    // If this worker is already busy, nothing starts and no later category is
                    // tried, so the chain ends without reaching Completework1.
                    if (!SearchHistorywork1.IsBusy)
                    {
                        scanfiletype.Content = "Fix -Search History File";
                        // DoWork is attached before RunWorkerAsync because the worker raises
                        // DoWork on its thread as soon as it starts. WorkerSupportsCancellation
                        // must be true, or CancelAsync on this worker throws
                        // InvalidOperationException.
                        SearchHistorywork1.DoWork += SearchHistory1work_DoWork;
                        SearchHistorywork1.RunWorkerCompleted += SearchHistory1work_RunWorkerCompleted;
                        SearchHistorywork1.WorkerSupportsCancellation = true;
                        SearchHistorywork1.RunWorkerAsync();
                    }
                }
                else if (Thumbnail51.IsChecked == true)
                {
                    // As above, a busy thumbnail worker ends the chain at this point.
                    if (!Thumbnailwork1.IsBusy)
                    {
                        scanfiletype.Content = "Fix -Thumbnail File";

                        Thumbnailwork1.DoWork += Thumbnail1work_DoWork;
                        Thumbnailwork1.RunWorkerCompleted += Thumbnail1work_RunWorkerCompleted;
                        Thumbnailwork1.WorkerSupportsCancellation = true;
                        Thumbnailwork1.RunWorkerAsync();
                    }
                }
                else if (DocumentHistory51.IsChecked == true)
                {
                    if (!DocumentHistorywork1.IsBusy)
                    {
                        scanfiletype.Content = "Fix - Document History";

                        DocumentHistorywork1.DoWork += DocumentHistory1work_DoWork;
                        DocumentHistorywork1.RunWorkerCompleted += DocumentHistory1work_RunWorkerCompleted;
                        DocumentHistorywork1.WorkerSupportsCancellation = true;
                        DocumentHistorywork1.RunWorkerAsync();
                    }
                }
                else if (Shortcuts1111.IsChecked == true)
                {
                    if (!ApplicationShortcutswork1.IsBusy)
                    {
                        scanfiletype.Content = "Fix -Application Shortcuts File";
                        ApplicationShortcutswork1.DoWork += ApplicationShortcuts1work_DoWork;
                        ApplicationShortcutswork1.RunWorkerCompleted += ApplicationShortcuts1work_RunWorkerCompleted;
                        ApplicationShortcutswork1.WorkerSupportsCancellation = true;
                        ApplicationShortcutswork1.RunWorkerAsync();
                    }
                }
                else if (GameExplorer21.IsChecked == true)
                {
                    if (!GameExplorerwork1.IsBusy)
                    {
                        scanfiletype.Content = "Fix -Game Explorer";

                        GameExplorerwork1.DoWork += GameExplorer1work_DoWork;
                        GameExplorerwork1.RunWorkerCompleted += GameExplorer1work_RunWorkerCompleted;
                        GameExplorerwork1.WorkerSupportsCancellation = true;
                        GameExplorerwork1.RunWorkerAsync();
                    }
                }
                else if (CDBurnFolder211.IsChecked == true)
                {
                    if (!CDBurnStorageFolderwork1.IsBusy)
                    {
                        scanfiletype.Content = "Fix -CD Burn Storage";

                        CDBurnStorageFolderwork1.DoWork += CDBurnStorageFolder1work_DoWork;
                        CDBurnStorageFolderwork1.RunWorkerCompleted += CDBurnStorageFolder1work_RunWorkerCompleted;
                        CDBurnStorageFolderwork1.WorkerSupportsCancellation = true;
                        CDBurnStorageFolderwork1.RunWorkerAsync();
                    }
                }
                else if (OfflineWebpages311.IsChecked == true)
                {
                    if (!OfflineWebpageswork1.IsBusy)
                    {
                        scanfiletype.Content = "Fix - Offline Web Pages";
                        OfflineWebpageswork1.DoWork += OfflineWebpages1work_DoWork;
                        OfflineWebpageswork1.RunWorkerCompleted += OfflineWebpages1work_RunWorkerCompleted;
                        OfflineWebpageswork1.WorkerSupportsCancellation = true;
                        OfflineWebpageswork1.RunWorkerAsync();
                    }
                }
                else if (WordPadFile.IsChecked == true)
                {
                    if (!MSwordwork1.IsBusy)
                    {
                        scanfiletype.Content = "Fix - WordPad Recent File";

                        MSwordwork1.DoWork += MSword1work_DoWork;
                        MSwordwork1.RunWorkerCompleted += MSword1work_RunWorkerCompleted;
                        MSwordwork1.WorkerSupportsCancellation = true;
                        MSwordwork1.RunWorkerAsync();
                    }
                }
                else if (MSConsole511.IsChecked == true)
                {
                    if (!MSManagementConsolework1.IsBusy)
                    {
                        scanfiletype.Content = "Fix -MS Management Console";

                        MSManagementConsolework1.DoWork += MSManagementConsole1work_DoWork;
                        MSManagementConsolework1.RunWorkerCompleted += MSManagementConsole1work_RunWorkerCompleted;
                        MSManagementConsolework1.WorkerSupportsCancellation = true;
                        MSManagementConsolework1.RunWorkerAsync();
                    }
                }
                else
                {
                    // With no later category ticked, the chain ends by running Completework1,
                    // which starts without an IsBusy check.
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
        /// Does the same listing and queueing as the network step, over recent_path, and feeds
        /// RecentFile1workOnFile. Unlike the other DoWork methods here, it can stop partway through
        /// when cancellation is requested.
        /// </summary>
        private void RecentFile1work_DoWork(object sender, DoWorkEventArgs e)
        {
            try
            {
                var i = 0;
                var pro = 0;
                var pro1 = 0;
                var Count1 = 0;
                // A missing recent_path sends 1, as an empty one does.
                if (Directory.Exists(recent_path))
                {
                    // A subfolder that cannot be read makes this call throw before any file is
                    // queued, which leads to the catch and the value 3.
                    var files = Directory.GetFiles(recent_path, "*.*",
                        SearchOption.AllDirectories);
                    if (files.Count() != 0)
                        foreach (var file in files)
                        {
                            // The pacing is 5 ms per file, as in the other steps.
                            Thread.Sleep(5);

                            Count1 = Count1 + 1;

                            var info = new FileInfo(file);
                            if (!info.Exists)
                                continue;
                            double fileSize = info.Length;
                            // This check comes after the file's size is read, so the file in hand
                            // is not queued once cancellation is seen, while files queued earlier
                            // are still handled. It reads CancellationPending from CBSLogswork.
                            // Setting e.Cancel makes this worker report Cancelled to its
                            // RunWorkerCompleted handler, which then starts no further step.
                            if (CBSLogswork.CancellationPending)
                            {
                                e.Cancel = true;
                                return;
                            }

                            // The params array fills the handler's parameters in order after i.
                            // Count1 becomes filecount, so the fifth surviving listing entry
                            // carries 5.
                            filelode.Dispatcher.BeginInvoke(DispatcherPriority.Normal,
                                new FileUpdate(RecentFile1workOnFile), i,
                                new object[] { file, pro, pro1, Count1, fileSize });
                        }
                    else
                    {
                        var urlsTestSuite1 = 1;

                        filelode.Dispatcher.BeginInvoke(DispatcherPriority.Normal,
                            new StepUpdate(RecentFile1workOnEmpty), urlsTestSuite1);
                    }
                }
                else
                {
                    var urlsTestSuite1 = 1;

                    // The empty and missing cases share RecentFile1workOnEmpty with the failure
                    // path.
                    filelode.Dispatcher.BeginInvoke(DispatcherPriority.Normal, new StepUpdate(RecentFile1workOnEmpty),
                        urlsTestSuite1);
                }
            }
            catch
            {
                var urlsTestSuite1 = 3;

                // 3 distinguishes a failure from the value 1 sent for an empty or missing folder.
                filelode.Dispatcher.BeginInvoke(DispatcherPriority.Normal, new StepUpdate(RecentFile1workOnEmpty),
                    urlsTestSuite1);
            }
        }

        /// <summary>
        /// Same rules as the network handler, but deleted files are tallied in
        /// RecentFilecount11. The label texts must hold integers.
        /// </summary>
        private void RecentFile1workOnFile(int i, string file, int pro, int pro1, int filecount, double size)
        {
            var combine1 = file;

            // Filedeletepathwise is called on the UI thread, so a slow call holds up the interface
            // until it returns.
            var del = Quickscan.Filedeletepathwise(combine1);

            if (del == 0)
            {
                // A result of 0 only raises windowsfilecountused. The file is not added to the
                // list box.
                var windows1 = Convert.ToInt32(windowsfilecountused.Text) + 1;
                windowsfilecountused.Text = windows1.ToString();
            }
            else
            {
                // The path is appended with no check for duplicates, and txtfile always shows the
                // latest path handled.
                tempfilelistbox.Items.Add(combine1);
                txtfile.Text = combine1;
                var file1 = Convert.ToInt32(RecentFilecount11.Text) + 1;
                RecentFilecount11.Text = file1.ToString();

                var windows = Convert.ToInt32(windowsfilecount.Text) + 1;
                windowsfilecount.Text = windows.ToString();
            }
        }

        private void RecentFile1workOnEmpty(int i)
        {
        }

        /// <summary>
        /// Runs when the search-history worker ends. It sets the ring to 220 and the label to
        /// "60%", then starts the search for the next step at Thumbnail, because search history has
        /// just run.
        /// </summary>
        private void SearchHistory1work_RunWorkerCompleted(object sender, RunWorkerCompletedEventArgs e)
        {
            circlepro.EndAngle = 220;
            lblpre.Content = "60%";
            // A cancelled run leaves the chain stopped at 60%.
            if (!e.Cancelled)
            {

                // Only the first ticked category from Thumbnail onward starts. Its completed
                // handler then continues the search from the category after it.
                if (Thumbnail51.IsChecked == true)
                {
                    // A busy thumbnail worker starts nothing, and no later category is tried from
                    // here.
                    if (!Thumbnailwork1.IsBusy)
                    {
                        scanfiletype.Content = "Fix -Thumbnail File";
                        Thumbnailwork1.DoWork += Thumbnail1work_DoWork;
                        Thumbnailwork1.RunWorkerCompleted += Thumbnail1work_RunWorkerCompleted;
                        Thumbnailwork1.WorkerSupportsCancellation = true;
                        Thumbnailwork1.RunWorkerAsync();
                    }
                }
                else if (DocumentHistory51.IsChecked == true)
                {
                    if (!DocumentHistorywork1.IsBusy)
                    {
                        scanfiletype.Content = "Fix - Document History";
                        DocumentHistorywork1.DoWork += DocumentHistory1work_DoWork;
                        DocumentHistorywork1.RunWorkerCompleted += DocumentHistory1work_RunWorkerCompleted;
                        DocumentHistorywork1.WorkerSupportsCancellation = true;
                        DocumentHistorywork1.RunWorkerAsync();
                    }
                }
                else if (Shortcuts1111.IsChecked == true)
                {
                    if (!ApplicationShortcutswork1.IsBusy)
                    {
                        scanfiletype.Content = "Fix -Application Shortcuts File";
                        ApplicationShortcutswork1.DoWork += ApplicationShortcuts1work_DoWork;
                        ApplicationShortcutswork1.RunWorkerCompleted += ApplicationShortcuts1work_RunWorkerCompleted;
                        ApplicationShortcutswork1.WorkerSupportsCancellation = true;
                        ApplicationShortcutswork1.RunWorkerAsync();
                    }
                }
                else if (GameExplorer21.IsChecked == true)
                {
                    if (!GameExplorerwork1.IsBusy)
                    {
                        scanfiletype.Content = "Fix -Game Explorer";

                        GameExplorerwork1.DoWork += GameExplorer1work_DoWork;
                        GameExplorerwork1.RunWorkerCompleted += GameExplorer1work_RunWorkerCompleted;
                        GameExplorerwork1.WorkerSupportsCancellation = true;
                        GameExplorerwork1.RunWorkerAsync();
                    }
                }
                else if (CDBurnFolder211.IsChecked == true)
                {
                    if (!CDBurnStorageFolderwork1.IsBusy)
                    {
                        scanfiletype.Content = "Fix -CD Burn Storage";

                        CDBurnStorageFolderwork1.DoWork += CDBurnStorageFolder1work_DoWork;
                        CDBurnStorageFolderwork1.RunWorkerCompleted += CDBurnStorageFolder1work_RunWorkerCompleted;
                        CDBurnStorageFolderwork1.WorkerSupportsCancellation = true;
                        CDBurnStorageFolderwork1.RunWorkerAsync();
                    }
                }
                else if (OfflineWebpages311.IsChecked == true)
                {
                    if (!OfflineWebpageswork1.IsBusy)
                    {
                        scanfiletype.Content = "Fix - Offline Web Pages";
                        OfflineWebpageswork1.DoWork += OfflineWebpages1work_DoWork;
                        OfflineWebpageswork1.RunWorkerCompleted += OfflineWebpages1work_RunWorkerCompleted;
                        OfflineWebpageswork1.WorkerSupportsCancellation = true;
                        OfflineWebpageswork1.RunWorkerAsync();
                    }
                }
                else if (WordPadFile.IsChecked == true)
                {
                    if (!MSwordwork1.IsBusy)
                    {
                        scanfiletype.Content = "Fix - WordPad Recent File";

                        MSwordwork1.DoWork += MSword1work_DoWork;
                        MSwordwork1.RunWorkerCompleted += MSword1work_RunWorkerCompleted;
                        MSwordwork1.WorkerSupportsCancellation = true;
                        MSwordwork1.RunWorkerAsync();
                    }
                }
                else if (MSConsole511.IsChecked == true)
                {
                    if (!MSManagementConsolework1.IsBusy)
                    {
                        scanfiletype.Content = "Fix -MS Management Console";

                        MSManagementConsolework1.DoWork += MSManagementConsole1work_DoWork;
                        MSManagementConsolework1.RunWorkerCompleted += MSManagementConsole1work_RunWorkerCompleted;
                        MSManagementConsolework1.WorkerSupportsCancellation = true;
                        MSManagementConsolework1.RunWorkerAsync();
                    }
                }
                else
                {
                    // If none of the later boxes is ticked, Completework1 runs and ends the chain.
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
        /// Lists Searchhistory recursively and queues SearchHistory1workOnFile for each file. It
        /// never sets e.Cancel, so its completed handler sees Cancelled as false and always tries
        /// to start the next step.
        /// </summary>
        private void SearchHistory1work_DoWork(object sender, DoWorkEventArgs e)
        {
            try
            {
                var i = 0;
                var pro = 0;
                var pro1 = 0;
                var Count1 = 0;
                // A missing Searchhistory folder sends 1, as an empty one does.
                if (Directory.Exists(Searchhistory))
                {
                    // If any subfolder is unreadable, this call throws and the whole listing is
                    // lost, not just that subfolder.
                    var files = Directory.GetFiles(Searchhistory, "*.*",
                        SearchOption.AllDirectories);
                    if (files.Count() != 0)
                        foreach (var file in files)
                        {
                            Thread.Sleep(5);

                            Count1 = Count1 + 1;

                            // A file that disappeared after listing is passed over.
                            var info = new FileInfo(file);
                            if (!info.Exists)
                                continue;
                            double fileSize = info.Length;


                            // i comes first and the array supplies the remaining five arguments in
                            // parameter order. For example, the first file of 100 bytes arrives as
                            // (0, path, 0, 0, 1, 100.0).
                            filelode.Dispatcher.BeginInvoke(DispatcherPriority.Normal,
                                new FileUpdate(SearchHistory1workOnFile), i,
                                new object[] { file, pro, pro1, Count1, fileSize });
                        }
                    else
                    {
                        var urlsTestSuite1 = 1;

                        filelode.Dispatcher.BeginInvoke(DispatcherPriority.Normal,
                            new StepUpdate(SearchHistory1workOnEmpty), urlsTestSuite1);
                    }
                }
                else
                {
                    var urlsTestSuite1 = 1;

                    filelode.Dispatcher.BeginInvoke(DispatcherPriority.Normal,
                        new StepUpdate(SearchHistory1workOnEmpty), urlsTestSuite1);
                }
            }
            catch
            {
                // A failure sends 3 to the same callback used for an empty or missing folder.
                var urlsTestSuite1 = 3;

                filelode.Dispatcher.BeginInvoke(DispatcherPriority.Normal,
                    new StepUpdate(SearchHistory1workOnEmpty), urlsTestSuite1);
            }
        }

        /// <summary>
        /// UI-thread handler for one search-history file. It follows the same branching as the
        /// other per-file handlers, with SearchHistorycount11 as this category's counter.
        /// </summary>
        private void SearchHistory1workOnFile(int i, string file, int pro, int pro1, int filecount, double size)
        {
            var combine1 = file;

            var del = Quickscan.Filedeletepathwise(combine1);

            if (del == 0)
            {
                // The text must parse as an integer, or Convert.ToInt32 throws on the UI thread.
                var windows1 = Convert.ToInt32(windowsfilecountused.Text) + 1;
                windowsfilecountused.Text = windows1.ToString();
            }
            else
            {
                tempfilelistbox.Items.Add(combine1);
                txtfile.Text =combine1;
                // SearchHistorycount11 counts only this category, while windowsfilecount below
                // keeps the total across all categories.
                var file1 = Convert.ToInt32(SearchHistorycount11.Text) + 1;
                SearchHistorycount11.Text = file1.ToString();

                var windows = Convert.ToInt32(windowsfilecount.Text) + 1;
                windowsfilecount.Text = windows.ToString();
            }
        }

        private void SearchHistory1workOnEmpty(int i)
        {
        }

        /// <summary>
        /// Runs when the thumbnail worker ends. It sets the ring to 235 and the label to "65%",
        /// then searches for the next ticked category starting at Document History.
        /// </summary>
        private void Thumbnail1work_RunWorkerCompleted(object sender, RunWorkerCompletedEventArgs e)
        {
            circlepro.EndAngle = 235;
            lblpre.Content = "65%";
            // On cancellation nothing further starts, and the display stays at 65%.
            if (!e.Cancelled)
            {
                if (DocumentHistory51.IsChecked == true)
                {
                    // A busy Document History worker ends the chain here, even if later categories
                    // are ticked.
                    if (!DocumentHistorywork1.IsBusy)
                    {
                        scanfiletype.Content = "Fix - Document History";
                        DocumentHistorywork1.DoWork += DocumentHistory1work_DoWork;
                        DocumentHistorywork1.RunWorkerCompleted += DocumentHistory1work_RunWorkerCompleted;
                        DocumentHistorywork1.WorkerSupportsCancellation = true;
                        DocumentHistorywork1.RunWorkerAsync();
                    }
                }
                else if (Shortcuts1111.IsChecked == true)
                {
                    if (!ApplicationShortcutswork1.IsBusy)
                    {
                        scanfiletype.Content = "Fix -Application Shortcuts File";
                        ApplicationShortcutswork1.DoWork += ApplicationShortcuts1work_DoWork;
                        ApplicationShortcutswork1.RunWorkerCompleted += ApplicationShortcuts1work_RunWorkerCompleted;
                        ApplicationShortcutswork1.WorkerSupportsCancellation = true;
                        ApplicationShortcutswork1.RunWorkerAsync();
                    }
                }
                else if (GameExplorer21.IsChecked == true)
                {
                    if (!GameExplorerwork1.IsBusy)
                    {
                        scanfiletype.Content = "Fix -Game Explorer";

                        GameExplorerwork1.DoWork += GameExplorer1work_DoWork;
                        GameExplorerwork1.RunWorkerCompleted += GameExplorer1work_RunWorkerCompleted;
                        GameExplorerwork1.WorkerSupportsCancellation = true;
                        GameExplorerwork1.RunWorkerAsync();
                    }
                }
                else if (CDBurnFolder211.IsChecked == true)
                {
                    if (!CDBurnStorageFolderwork1.IsBusy)
                    {
                        scanfiletype.Content = "Fix -CD Burn Storage";

                        CDBurnStorageFolderwork1.DoWork += CDBurnStorageFolder1work_DoWork;
                        CDBurnStorageFolderwork1.RunWorkerCompleted += CDBurnStorageFolder1work_RunWorkerCompleted;
                        CDBurnStorageFolderwork1.WorkerSupportsCancellation = true;
                        CDBurnStorageFolderwork1.RunWorkerAsync();
                    }
                }
                else if (OfflineWebpages311.IsChecked == true)
                {
                    if (!OfflineWebpageswork1.IsBusy)
                    {
                        scanfiletype.Content = "Fix - Offline Web Pages";
                        OfflineWebpageswork1.DoWork += OfflineWebpages1work_DoWork;
                        OfflineWebpageswork1.RunWorkerCompleted += OfflineWebpages1work_RunWorkerCompleted;
                        OfflineWebpageswork1.WorkerSupportsCancellation = true;
                        OfflineWebpageswork1.RunWorkerAsync();
                    }
                }
                else if (WordPadFile.IsChecked == true)
                {
                    if (!MSwordwork1.IsBusy)
                    {
                        scanfiletype.Content = "Fix - WordPad Recent File";

                        MSwordwork1.DoWork += MSword1work_DoWork;
                        MSwordwork1.RunWorkerCompleted += MSword1work_RunWorkerCompleted;
                        MSwordwork1.WorkerSupportsCancellation = true;
                        MSwordwork1.RunWorkerAsync();
                    }
                }
                else if (MSConsole511.IsChecked == true)
                {
                    if (!MSManagementConsolework1.IsBusy)
                    {
                        scanfiletype.Content = "Fix -MS Management Console";

                        MSManagementConsolework1.DoWork += MSManagementConsole1work_DoWork;
                        MSManagementConsolework1.RunWorkerCompleted += MSManagementConsole1work_RunWorkerCompleted;
                        MSManagementConsolework1.WorkerSupportsCancellation = true;
                        MSManagementConsolework1.RunWorkerAsync();
                    }
                }
                else
                {
                    // Completework1 is the final step, used when no category after Thumbnail is
                    // ticked.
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
        /// Lists ThumbnailCache recursively and queues Thumbnail1workOnFile for each file,
        /// following the same rules for empty, missing and failing folders as the other steps.
        /// </summary>
        private void Thumbnail1work_DoWork(object sender, DoWorkEventArgs e)
        {
            try
            {
                var i = 0;
                var pro = 0;
                var pro1 = 0;
                var Count1 = 0;
                if (Directory.Exists(ThumbnailCache))
                {
                    // The whole tree is listed before any callback is queued, so a deep cache
                    // delays the first UI update until the listing finishes.
                    var files = Directory.GetFiles(ThumbnailCache, "*.*",
                        SearchOption.AllDirectories);
                    if (files.Count() != 0)
                        foreach (var file in files)
                        {
                            // At 5 ms per file, 1000 cache files keep this worker busy for at
                            // least five seconds.
                            Thread.Sleep(5);

                            Count1 = Count1 + 1;

                            // A file that vanished since listing is passed over.
                            var info = new FileInfo(file);
                            if (!info.Exists)
                                continue;
                            double fileSize = info.Length;


                            // The callback is queued at Normal priority on filelode's dispatcher.
                            // It runs once the UI thread reaches it, after the worker has already
                            // moved on.
                            filelode.Dispatcher.BeginInvoke(DispatcherPriority.Normal,
                                new FileUpdate(Thumbnail1workOnFile), i,
                                new object[] { file, pro, pro1, Count1, fileSize });
                        }
                    else
                    {
                        var urlsTestSuite1 = 1;

                        filelode.Dispatcher.BeginInvoke(DispatcherPriority.Normal,
                            new StepUpdate(Thumbnail1workOnEmpty), urlsTestSuite1);
                    }
                }
                else
                {
                    var urlsTestSuite1 = 1;

                    filelode.Dispatcher.BeginInvoke(DispatcherPriority.Normal,
                        new StepUpdate(Thumbnail1workOnEmpty), urlsTestSuite1);
                }
            }
            catch
            {
                // A failure sends 3, in contrast to the value 1 sent for an empty or missing
                // folder.
                var urlsTestSuite1 = 3;

                filelode.Dispatcher.BeginInvoke(DispatcherPriority.Normal,
                    new StepUpdate(ThumbnailworkOnEmpty), urlsTestSuite1);
            }
        }

        /// <summary>
        /// UI-thread handler for one thumbnail-cache file. A result of 0 from Filedeletepathwise
        /// raises windowsfilecountused; any other result lists the path and raises Thumbnailcount11
        /// and windowsfilecount.
        /// </summary>
        private void Thumbnail1workOnFile(int i, string file, int pro, int pro1, int filecount,
            double size)
        {
            var combine1 = file;

            var del = Quickscan.Filedeletepathwise(combine1);

            if (del == 0)
            {
                // Every result of 0 adds exactly one, so windowsfilecountused ends up as the
                // number of 0 results across all categories.
                var windows1 = Convert.ToInt32(windowsfilecountused.Text) + 1;
                windowsfilecountused.Text = windows1.ToString();
            }
            else
            {
                tempfilelistbox.Items.Add(combine1);
                txtfile.Text = combine1;
                // Thumbnailcount11 must already hold an integer such as "0". If it is blank,
                // Convert.ToInt32 throws FormatException and the remaining updates for this file
                // are skipped.
                var file1 = Convert.ToInt32(Thumbnailcount11.Text) + 1;
                Thumbnailcount11.Text = file1.ToString();

                var windows = Convert.ToInt32(windowsfilecount.Text) + 1;
                windowsfilecount.Text = windows.ToString();
            }
        }

        private void Thumbnail1workOnEmpty(int i)
        {
        }
    }
}
