/*
 * Runs the temporary-files and prefetch scans of the optimize panel on background workers, and
 * starts the next checked scan when each one finishes. Each DoWork handler lists files on its
 * worker thread, pauses 5 ms per file, and queues one report per file onto the UI dispatcher. On
 * the UI thread an OnFile handler then updates a count label, a shared total field and the
 * current-path label; empty folders and any exception go to an OnEmpty handler instead. Each
 * RunWorkerCompleted handler runs on the UI thread, finds the first still-checked category in a
 * fixed order, wires and starts that category's worker, and starts Completework when none is
 * checked. The prefetch scan is started from the temporary-files completion, so the prefetch
 * completion list begins at the CBS logs.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Windows;
using System.Windows.Controls;
using System.Threading;
using System.Windows.Threading;
using System.ComponentModel;
using System.Security.Policy;
using Application = System.Windows.Forms.Application;
using MessageBox = System.Windows.MessageBox;

namespace BraveLor
{
    public partial class OptimizePanel : System.Windows.Controls.UserControl
    {
        #region Temporary Files Clean

        /// <summary>
        /// Runs on the UI thread when the temporary-files worker ends and chooses the next scan.
        /// The branches are tested top to bottom, so only the first checked box starts a worker.
        /// For example, with Prefetch2 and CBSFile3 both checked, prefetch starts here, and CBS
        /// logs start later from PrefetchWorkerClean_RunWorkerCompleted. When no box in the list is
        /// checked, Completework runs instead.
        /// </summary>
        private void tempWorkerClean_RunWorkerCompleted(object sender, RunWorkerCompletedEventArgs e)
        {
            
            // A cancelled run starts no further worker and does not reach Completework either.
            if (!e.Cancelled)
            {
                // Prefetch2 is first in the order, so prefetch always runs next when it is
                // checked.
                if (Prefetch2.IsChecked == true)
                {
                    // If the chosen worker is still busy, this handler starts nothing, and neither
                    // a later branch nor Completework is tried.
                    if (!prefetchwork.IsBusy)
                    {
                        lbltype.Content = "Scanning - Prefetch File";
                        // Handlers are attached before RunWorkerAsync because the worker raises
                        // DoWork as soon as it starts. The prefetch worker's completion goes to
                        // PrefetchWorkerClean_RunWorkerCompleted, which carries the chain on.
                        prefetchwork.DoWork += PrefetchClean_DoWork;
                        prefetchwork.RunWorkerCompleted += PrefetchWorkerClean_RunWorkerCompleted;
                        // Cancellation has to be enabled on the worker before CancelAsync may be
                        // called on it; otherwise BackgroundWorker throws
                        // InvalidOperationException.
                        prefetchwork.WorkerSupportsCancellation = true;
                        prefetchwork.RunWorkerAsync();
                    }
                }
                else if (CBSFile3.IsChecked == true)
                {
                    if (!CBSLogswork.IsBusy)
                    {
                        lbltype.Content = "Scanning - CBSLog File";
                        CBSLogswork.DoWork += CBSClean_DoWork;
                        CBSLogswork.RunWorkerCompleted += CBSWorkerClean_RunWorkerCompleted;
                        CBSLogswork.WorkerSupportsCancellation = true;
                        CBSLogswork.RunWorkerAsync();
                    }
                }
                else if (errorFile4.IsChecked == true)
                {
                    if (!windowsErrorReportingwork.IsBusy)
                    {
                        lbltype.Content = "Scanning - Windows Error Reporting File";
                        windowsErrorReportingwork.DoWork += ErrorReportingClean_DoWork;
                        windowsErrorReportingwork.RunWorkerCompleted += ErrorReportingWorkerClean_RunWorkerCompleted;
                        windowsErrorReportingwork.WorkerSupportsCancellation = true;
                        windowsErrorReportingwork.RunWorkerAsync();
                    }
                }
                else if (WindowsFile5.IsChecked == true)
                {
                    if (!WindowsUpdatework.IsBusy)
                    {
                        lbltype.Content = "Scanning - Windows Update File";
                        WindowsUpdatework.DoWork += WindowsupdateClean_DoWork;
                        WindowsUpdatework.RunWorkerCompleted += WindowsupdateWorkerClean_RunWorkerCompleted;
                        WindowsUpdatework.WorkerSupportsCancellation = true;
                        WindowsUpdatework.RunWorkerAsync();
                    }
                }
                else if (FeedsCache11.IsChecked == true)
                {
                    if (!FeedsCachework.IsBusy)
                    {
                        // From the feeds-cache category on, lbltotal1 is made visible before the
                        // scan starts. In this handler the three branches above it leave lbltotal1
                        // unchanged.
                        lbltotal1.Visibility = Visibility.Visible;
                        lbltype.Content = "Scanning - Feeds Cache File";
                        FeedsCachework.DoWork += FeedsCachework_DoWork;
                        FeedsCachework.RunWorkerCompleted += FeedsCachework_RunWorkerCompleted;
                        FeedsCachework.WorkerSupportsCancellation = true;
                        FeedsCachework.RunWorkerAsync();
                    }
                }
                else if (NetworkConnections11.IsChecked == true)
                {
                    if (!RecentNetworkConnectionswork.IsBusy)
                    {
                        lbltotal1.Visibility = Visibility.Visible;
                        lbltype.Content = "Scanning - Recent Network Connections File";
                        RecentNetworkConnectionswork.DoWork += RecentNetworkConnectionswork_DoWork;
                        RecentNetworkConnectionswork.RunWorkerCompleted += RecentNetworkConnectionswork_RunWorkerCompleted;
                        RecentNetworkConnectionswork.WorkerSupportsCancellation = true;
                        RecentNetworkConnectionswork.RunWorkerAsync();
                    }
                }
                else if (RecentFile31.IsChecked == true)
                {
                    if (!RecentFilework.IsBusy)
                    {
                        lbltotal1.Visibility = Visibility.Visible;
                        lbltype.Content = "Scanning -Recent File";
                        RecentFilework.DoWork += RecentFilework_DoWork;
                        RecentFilework.RunWorkerCompleted += RecentFilework_RunWorkerCompleted;
                        RecentFilework.WorkerSupportsCancellation = true;
                        RecentFilework.RunWorkerAsync();
                    }
                }
                else if (SearchHistory41.IsChecked == true)
                {
                    if (!SearchHistorywork.IsBusy)
                    {
                        lbltotal1.Visibility = Visibility.Visible;
                        lbltype.Content = "Scanning -Search History File";
                        SearchHistorywork.DoWork += SearchHistorywork_DoWork;
                        SearchHistorywork.RunWorkerCompleted += SearchHistorywork_RunWorkerCompleted;
                        SearchHistorywork.WorkerSupportsCancellation = true;
                        SearchHistorywork.RunWorkerAsync();
                    }
                }
                else if (Thumbnail51.IsChecked == true)
                {
                    if (!Thumbnailwork.IsBusy)
                    {
                        lbltotal1.Visibility = Visibility.Visible;
                        lbltype.Content = "Scanning -Thumbnail File";
                        Thumbnailwork.DoWork += Thumbnailwork_DoWork;
                        Thumbnailwork.RunWorkerCompleted += Thumbnailwork_RunWorkerCompleted;
                        Thumbnailwork.WorkerSupportsCancellation = true;
                        Thumbnailwork.RunWorkerAsync();
                    }
                }
                else if (DocumentHistory51.IsChecked == true)
                {
                    if (!DocumentHistorywork.IsBusy)
                    {
                        lbltotal1.Visibility = Visibility.Visible;
                        lbltype.Content = "Scanning - Document History";
                        DocumentHistorywork.DoWork += DocumentHistorywork_DoWork;
                        DocumentHistorywork.RunWorkerCompleted += DocumentHistorywork_RunWorkerCompleted;
                        DocumentHistorywork.WorkerSupportsCancellation = true;
                        DocumentHistorywork.RunWorkerAsync();
                    }
                }
                else if (Shortcuts1111.IsChecked == true)
                {
                    if (!ApplicationShortcutswork.IsBusy)
                    {
                        // The application-shortcut group, down to the management console, shows
                        // lbltotal2 rather than lbltotal1.
                        lbltotal2.Visibility = Visibility.Visible;
                        lbltype.Content = "Scanning -Application Shortcuts File";
                        ApplicationShortcutswork.DoWork += ApplicationShortcutswork_DoWork;
                        ApplicationShortcutswork.RunWorkerCompleted += ApplicationShortcutswork_RunWorkerCompleted;
                        ApplicationShortcutswork.WorkerSupportsCancellation = true;
                        ApplicationShortcutswork.RunWorkerAsync();
                    }
                }
                else if (GameExplorer21.IsChecked == true)
                {
                    if (!GameExplorerwork.IsBusy)
                    {
                        lbltotal2.Visibility = Visibility.Visible;
                        lbltype.Content = "Scanning -Game Explorer";
                        GameExplorerwork.DoWork += GameExplorerwork_DoWork;
                        GameExplorerwork.RunWorkerCompleted += GameExplorerwork_RunWorkerCompleted;
                        GameExplorerwork.WorkerSupportsCancellation = true;
                        GameExplorerwork.RunWorkerAsync();
                    }
                }
                else if (CDBurnFolder211.IsChecked == true)
                {
                    if (!CDBurnStorageFolderwork.IsBusy)
                    {
                        lbltotal2.Visibility = Visibility.Visible;
                        lbltype.Content = "Scanning -CD Burn Storage";
                        CDBurnStorageFolderwork.DoWork += CDBurnStorageFolderwork_DoWork;
                        CDBurnStorageFolderwork.RunWorkerCompleted += CDBurnStorageFolderwork_RunWorkerCompleted;
                        CDBurnStorageFolderwork.WorkerSupportsCancellation = true;
                        CDBurnStorageFolderwork.RunWorkerAsync();
                    }
                }
                else if (OfflineWebpages311.IsChecked == true)
                {
                    if (!OfflineWebpageswork.IsBusy)
                    {
                        lbltotal2.Visibility = Visibility.Visible;
                        lbltype.Content = "Scanning - Offline Web Pages";
                        OfflineWebpageswork.DoWork += OfflineWebpageswork_DoWork;
                        OfflineWebpageswork.RunWorkerCompleted += OfflineWebpageswork_RunWorkerCompleted;
                        OfflineWebpageswork.WorkerSupportsCancellation = true;
                        OfflineWebpageswork.RunWorkerAsync();
                    }
                }
                else if (WordPadFile.IsChecked == true)
                {
                    if (!MSwordwork.IsBusy)
                    {
                        lbltotal2.Visibility = Visibility.Visible;
                        lbltype.Content = "Scanning - WordPad Recent File";
                        MSwordwork.DoWork += MSwordwork_DoWork;
                        MSwordwork.RunWorkerCompleted += MSwordwork_RunWorkerCompleted;
                        MSwordwork.WorkerSupportsCancellation = true;
                        MSwordwork.RunWorkerAsync();
                    }
                }
                else if (MSConsole511.IsChecked == true)
                {
                    if (!MSManagementConsolework.IsBusy)
                    {
                        lbltotal2.Visibility = Visibility.Visible;
                        lbltype.Content = "Scanning -MS Management Console";
                        MSManagementConsolework.DoWork += MSManagementConsolework_DoWork;
                        MSManagementConsolework.RunWorkerCompleted += MSManagementConsolework_RunWorkerCompleted;
                        MSManagementConsolework.WorkerSupportsCancellation = true;
                        MSManagementConsolework.RunWorkerAsync();
                    }
                }
                else
                {
                    // No category in the list is checked, so the final Completework worker runs.
                    // It is started without an IsBusy check, unlike every branch above.
                    Completework.DoWork += Completework_DoWork;
                    Completework.RunWorkerCompleted += Completework_RunWorkerCompleted;
                    Completework.WorkerSupportsCancellation = true;
                    Completework.RunWorkerAsync();
                }
            }
        }

        /// <summary>
        /// Runs on the worker thread and scans temp_file_path and then temp_file_path1, both
        /// recursively and for every file name. It touches controls only through
        /// filelode.Dispatcher.BeginInvoke, because WPF controls belong to the UI thread. It only
        /// lists and reports files; nothing here deletes them.
        /// </summary>
        void tempWorkerClean_DoWork(object sender, DoWorkEventArgs e)
        {
            try
            {
                // i and progresscounter both rise by one per file and are not reset between the
                // two folders, so the count is a running total. With 3 files in the first folder
                // and 2 in the second, the reports carry 1, 2, 3, 4, 5, and the label ends at 5.
                int i = 0;
                int pro = 0;
                int progresscounter = 0;
                int pro1 = 0;
                // A missing folder is skipped without any report, so the label keeps whatever it
                // showed before.
                if (Directory.Exists(temp_file_path))
                {
                    // GetFiles builds the whole array before the loop starts, so files added
                    // during the scan are not counted. One unreadable subfolder makes the whole
                    // call throw into the catch below, and no file of that folder is reported.
                    IEnumerable<string> tempfile =
                        Directory.GetFiles(temp_file_path, "*.*", SearchOption.AllDirectories);

                    // Count() on the array from GetFiles reads its length without a second pass.
                    // An empty folder goes to the else branch, which reports through
                    // tempWorkerCleanOnEmpty.
                    if (tempfile.Count() != 0)
                    {
                        foreach (string CurrentFile in tempfile)
                        {
                            string strFilename = Path.GetFileName(CurrentFile);

                            i++;
                            // The 5 ms pause paces the loop, so 1,000 files add at least 5 seconds
                            // to the scan.
                            Thread.Sleep(5);
                            progresscounter++;
                            // size stays 0.0; no file length is read anywhere in this scan.
                            var size = 0.0;
                            // Arguments bind by position to tempWorkerCleanOnFile, so progresscounter
                            // lands in its filecount parameter, while pro and
                            // pro1 (both always 0 here) land in pro and pro1. BeginInvoke does
                            // not wait. Each call is queued on the UI thread with the values it
                            // had at that moment, so reports arrive in file order even though the
                            // loop runs ahead of them.
                            filelode.Dispatcher.BeginInvoke(DispatcherPriority.Normal, new NamedFileUpdate(tempWorkerCleanOnFile),
                                i, CurrentFile, strFilename, pro, pro1, progresscounter, size);
                        }
                    }
                    else
                    {
                        int i1 = 1;
                        filelode.Dispatcher.BeginInvoke(DispatcherPriority.Normal, new StepUpdate(tempWorkerCleanOnEmpty), i1);
                    }
                }
                // The second folder repeats the first folder's steps and keeps adding to the same
                // counters.
                if (Directory.Exists(temp_file_path1))
                {
                    IEnumerable<string> tempfile =
                        Directory.GetFiles(temp_file_path1, "*.*", SearchOption.AllDirectories);

                    if (tempfile.Count() != 0)
                    {
                        foreach (string CurrentFile in tempfile)
                        {
                            string strFilename = Path.GetFileName(CurrentFile);

                            i++;
                            Thread.Sleep(5);
                            progresscounter++;
                            var size = 0.0;
                            filelode.Dispatcher.BeginInvoke(DispatcherPriority.Normal, new NamedFileUpdate(tempWorkerCleanOnFile),
                                i, CurrentFile, strFilename, pro, pro1, progresscounter, size);
                        }
                    }
                    else
                    {
                        int i1 = 1;
                        filelode.Dispatcher.BeginInvoke(DispatcherPriority.Normal, new StepUpdate(tempWorkerCleanOnEmpty), i1);
                    }
                }
            }
            catch
            {
                // Any exception lands here, for example an access error while listing a folder.
                // Reports already queued at the same priority run first, so the empty handler then
                // shows the count reached before the failure.
                int i1 = 1;
                filelode.Dispatcher.BeginInvoke(DispatcherPriority.Normal, new StepUpdate(tempWorkerCleanOnEmpty), i1);
            }
        }

        /// <summary>
        /// Runs on the UI thread once per file, with the running count in filecount. It shows that
        /// count and stores it in systemfiletotal2, which tempWorkerCleanOnEmpty reads back. The
        /// label shows the full path in file, not the short name in f1; i, f1, pro, pro1 and size
        /// are not read.
        /// </summary>
        private void tempWorkerCleanOnFile(int i, String file, string f1, int pro, int pro1, int filecount, double size)
        {
            Temporarycount.Content = filecount.ToString();
            systemfiletotal2 = filecount;
            lblfile.Content = file;
        }

        /// <summary>
        /// Queued once for each empty folder and once on failure. It shows the temp count so far
        /// (0 when nothing was found), so an empty second folder keeps the first one's count. i is
        /// not read.
        /// </summary>
        private void tempWorkerCleanOnEmpty(int i)
        {
            // Content receives the int itself rather than a string as in tempWorkerCleanOnFile;
            // WPF displays it through its ToString.
            Temporarycount.Content = systemfiletotal2;
        }
        #endregion

        #region Prefetch Files Clean

        /// <summary>
        /// Continues the chain after the prefetch scan. It uses the same order as
        /// tempWorkerClean_RunWorkerCompleted with the prefetch branch removed, since prefetch has
        /// just run.
        /// </summary>
        private void PrefetchWorkerClean_RunWorkerCompleted(object sender, RunWorkerCompletedEventArgs e)
        {
           
            // As in the temporary-files handler, a cancelled prefetch run ends the chain here.
            if (!e.Cancelled)
            {
                if (CBSFile3.IsChecked == true)
                {
                    if (!CBSLogswork.IsBusy)
                    {
                        // Unlike the temporary-files handler, every lbltotal1 branch here,
                        // including CBS logs, error reporting and Windows Update, makes lbltotal1
                        // visible before starting.
                        lbltotal1.Visibility = Visibility.Visible;
                        lbltype.Content = "Scanning - CBSLog File";
                        CBSLogswork.DoWork += CBSClean_DoWork;
                        CBSLogswork.RunWorkerCompleted += CBSWorkerClean_RunWorkerCompleted;
                        CBSLogswork.WorkerSupportsCancellation = true;
                        CBSLogswork.RunWorkerAsync();
                    }
                }
                else if (errorFile4.IsChecked == true)
                {
                    if (!windowsErrorReportingwork.IsBusy)
                    {
                        lbltotal1.Visibility = Visibility.Visible;
                        lbltype.Content = "Scanning - Windows Error Reporting File";
                        windowsErrorReportingwork.DoWork += ErrorReportingClean_DoWork;
                        windowsErrorReportingwork.RunWorkerCompleted += ErrorReportingWorkerClean_RunWorkerCompleted;
                        windowsErrorReportingwork.WorkerSupportsCancellation = true;
                        windowsErrorReportingwork.RunWorkerAsync();
                    }
                }
                else if (WindowsFile5.IsChecked == true)
                {
                    if (!WindowsUpdatework.IsBusy)
                    {
                        lbltotal1.Visibility = Visibility.Visible;
                        lbltype.Content = "Scanning - Windows Update File";
                        WindowsUpdatework.DoWork += WindowsupdateClean_DoWork;
                        WindowsUpdatework.RunWorkerCompleted += WindowsupdateWorkerClean_RunWorkerCompleted;
                        WindowsUpdatework.WorkerSupportsCancellation = true;
                        WindowsUpdatework.RunWorkerAsync();
                    }
                }
                else if (FeedsCache11.IsChecked == true)
                {
                    if (!FeedsCachework.IsBusy)
                    {
                        lbltotal1.Visibility = Visibility.Visible;
                        lbltype.Content = "Scanning - Feeds Cache File";
                        FeedsCachework.DoWork += FeedsCachework_DoWork;
                        FeedsCachework.RunWorkerCompleted += FeedsCachework_RunWorkerCompleted;
                        FeedsCachework.WorkerSupportsCancellation = true;
                        FeedsCachework.RunWorkerAsync();
                    }
                }
                else if (NetworkConnections11.IsChecked == true)
                {
                    if (!RecentNetworkConnectionswork.IsBusy)
                    {
                        lbltotal1.Visibility = Visibility.Visible;
                        lbltype.Content = "Scanning - Recent Network Connections File";
                        RecentNetworkConnectionswork.DoWork += RecentNetworkConnectionswork_DoWork;
                        RecentNetworkConnectionswork.RunWorkerCompleted += RecentNetworkConnectionswork_RunWorkerCompleted;
                        RecentNetworkConnectionswork.WorkerSupportsCancellation = true;
                        RecentNetworkConnectionswork.RunWorkerAsync();
                    }
                }
                else if (RecentFile31.IsChecked == true)
                {
                    if (!RecentFilework.IsBusy)
                    {
                        lbltotal1.Visibility = Visibility.Visible;
                        lbltype.Content = "Scanning -Recent File";
                        RecentFilework.DoWork += RecentFilework_DoWork;
                        RecentFilework.RunWorkerCompleted += RecentFilework_RunWorkerCompleted;
                        RecentFilework.WorkerSupportsCancellation = true;
                        RecentFilework.RunWorkerAsync();
                    }
                }
                else if (SearchHistory41.IsChecked == true)
                {
                    if (!SearchHistorywork.IsBusy)
                    {
                        lbltotal1.Visibility = Visibility.Visible;
                        lbltype.Content = "Scanning -Search History File";
                        SearchHistorywork.DoWork += SearchHistorywork_DoWork;
                        SearchHistorywork.RunWorkerCompleted += SearchHistorywork_RunWorkerCompleted;
                        SearchHistorywork.WorkerSupportsCancellation = true;
                        SearchHistorywork.RunWorkerAsync();
                    }
                }
                else if (Thumbnail51.IsChecked == true)
                {
                    if (!Thumbnailwork.IsBusy)
                    {
                        lbltotal1.Visibility = Visibility.Visible;
                        lbltype.Content = "Scanning -Thumbnail File";
                        Thumbnailwork.DoWork += Thumbnailwork_DoWork;
                        Thumbnailwork.RunWorkerCompleted += Thumbnailwork_RunWorkerCompleted;
                        Thumbnailwork.WorkerSupportsCancellation = true;
                        Thumbnailwork.RunWorkerAsync();
                    }
                }
                else if (DocumentHistory51.IsChecked == true)
                {
                    if (!DocumentHistorywork.IsBusy)
                    {
                        lbltotal1.Visibility = Visibility.Visible;
                        lbltype.Content = "Scanning - Document History";
                        DocumentHistorywork.DoWork += DocumentHistorywork_DoWork;
                        DocumentHistorywork.RunWorkerCompleted += DocumentHistorywork_RunWorkerCompleted;
                        DocumentHistorywork.WorkerSupportsCancellation = true;
                        DocumentHistorywork.RunWorkerAsync();
                    }
                }
                else if (Shortcuts1111.IsChecked == true)
                {
                    if (!ApplicationShortcutswork.IsBusy)
                    {
                        // The shortcut group through the management console uses lbltotal2,
                        // matching the temporary-files handler.
                        lbltotal2.Visibility = Visibility.Visible;
                        lbltype.Content = "Scanning -Application Shortcuts File";
                        ApplicationShortcutswork.DoWork += ApplicationShortcutswork_DoWork;
                        ApplicationShortcutswork.RunWorkerCompleted += ApplicationShortcutswork_RunWorkerCompleted;
                        ApplicationShortcutswork.WorkerSupportsCancellation = true;
                        ApplicationShortcutswork.RunWorkerAsync();
                    }
                }
                else if (GameExplorer21.IsChecked == true)
                {
                    if (!GameExplorerwork.IsBusy)
                    {
                        lbltotal2.Visibility = Visibility.Visible;
                        lbltype.Content = "Scanning -Game Explorer";
                        GameExplorerwork.DoWork += GameExplorerwork_DoWork;
                        GameExplorerwork.RunWorkerCompleted += GameExplorerwork_RunWorkerCompleted;
                        GameExplorerwork.WorkerSupportsCancellation = true;
                        GameExplorerwork.RunWorkerAsync();
                    }
                }
                else if (CDBurnFolder211.IsChecked == true)
                {
                    if (!CDBurnStorageFolderwork.IsBusy)
                    {
                        lbltotal2.Visibility = Visibility.Visible;
                        lbltype.Content = "Scanning -CD Burn Storage";
                        CDBurnStorageFolderwork.DoWork += CDBurnStorageFolderwork_DoWork;
                        CDBurnStorageFolderwork.RunWorkerCompleted += CDBurnStorageFolderwork_RunWorkerCompleted;
                        CDBurnStorageFolderwork.WorkerSupportsCancellation = true;
                        CDBurnStorageFolderwork.RunWorkerAsync();
                    }
                }
                else if (OfflineWebpages311.IsChecked == true)
                {
                    if (!OfflineWebpageswork.IsBusy)
                    {
                        lbltotal2.Visibility = Visibility.Visible;
                        lbltype.Content = "Scanning - Offline Web Pages";
                        OfflineWebpageswork.DoWork += OfflineWebpageswork_DoWork;
                        OfflineWebpageswork.RunWorkerCompleted += OfflineWebpageswork_RunWorkerCompleted;
                        OfflineWebpageswork.WorkerSupportsCancellation = true;
                        OfflineWebpageswork.RunWorkerAsync();
                    }
                }
                else if (WordPadFile.IsChecked == true)
                {
                    if (!MSwordwork.IsBusy)
                    {
                        lbltotal2.Visibility = Visibility.Visible;
                        lbltype.Content = "Scanning - WordPad Recent File";
                        MSwordwork.DoWork += MSwordwork_DoWork;
                        MSwordwork.RunWorkerCompleted += MSwordwork_RunWorkerCompleted;
                        MSwordwork.WorkerSupportsCancellation = true;
                        MSwordwork.RunWorkerAsync();
                    }
                }
                else if (MSConsole511.IsChecked == true)
                {
                    if (!MSManagementConsolework.IsBusy)
                    {
                        lbltotal2.Visibility = Visibility.Visible;
                        lbltype.Content = "Scanning -MS Management Console";
                        MSManagementConsolework.DoWork += MSManagementConsolework_DoWork;
                        MSManagementConsolework.RunWorkerCompleted += MSManagementConsolework_RunWorkerCompleted;
                        MSManagementConsolework.WorkerSupportsCancellation = true;
                        MSManagementConsolework.RunWorkerAsync();
                    }
                }
                else
                {
                    // Reached only when no category after prefetch is checked; Completework starts
                    // without an IsBusy check.
                    Completework.DoWork += Completework_DoWork;
                    Completework.RunWorkerCompleted += Completework_RunWorkerCompleted;
                    Completework.WorkerSupportsCancellation = true;
                    Completework.RunWorkerAsync();
                }
            }
        }

        /// <summary>
        /// Lists only files matching *.pf, in the prefetch folder and its subfolders, and reports
        /// each one to the UI thread the same way as the temporary-files scan. Like that scan, it
        /// deletes nothing.
        /// </summary>
        void PrefetchClean_DoWork(object sender, DoWorkEventArgs e)
        {
            try
            {
                // The counters start at 0 on each run, so the prefetch count is kept apart from
                // the temporary-files total. For example, 40 .pf files leave Prefetchcount at 40
                // and systemfiletotal3 at 40.
                int i = 0;
                int pro = 0;
                int progresscounter = 0;
                int pro1 = 0;
                // A missing prefetch folder posts no report, so Prefetchcount keeps its earlier
                // content.
                if (Directory.Exists(prefetch))
                {
                    IEnumerable<string> tempfile =
                        Directory.GetFiles(prefetch, "*.pf", SearchOption.AllDirectories);

                    if (tempfile.Count() != 0)
                    {
                        foreach (string CurrentFile in tempfile)
                        {
                            string strFilename = Path.GetFileName(CurrentFile);

                            i++;
                            // Same 5 ms pacing per file as the temporary-files scan.
                            Thread.Sleep(5);
                            progresscounter++;
                            var size = 0.0;
                            // As in the temporary-files scan, progresscounter lands in the
                            // filecount parameter of PrefetchWorkerCleanOnFile.
                            filelode.Dispatcher.BeginInvoke(DispatcherPriority.Normal,
                                new NamedFileUpdate(PrefetchWorkerCleanOnFile),
                                i, CurrentFile, strFilename, pro, pro1, progresscounter, size);
                        }
                    }
                    else
                    {
                        // An existing folder with no .pf file resets the prefetch count to 0
                        // through the empty handler.
                        int i1 = 1;
                        filelode.Dispatcher.BeginInvoke(DispatcherPriority.Normal,
                            new StepUpdate(PrefetchWorkerCleanOnEmpty), i1);
                    }
                }
            }
            catch
            {
                // The empty handler is queued behind any file reports already posted, so it runs
                // last and resets the count to 0, even when some files were reported. The
                // temporary-files scan instead keeps its partial count.
                int i1 = 1;
                filelode.Dispatcher.BeginInvoke(DispatcherPriority.Normal,
                    new StepUpdate(PrefetchWorkerCleanOnEmpty), i1);
            }
        }

        /// <summary>
        /// UI-thread handler for each prefetch report: it shows the running count, stores it in
        /// systemfiletotal3 and shows the full path. i, f1, pro, pro1 and size are not read.
        /// </summary>
        private void PrefetchWorkerCleanOnFile(int i, String file, string f1, int pro, int pro1, int filecount,
            double size)
        {
            Prefetchcount.Content = filecount.ToString();
            systemfiletotal3 = filecount;
            lblfile.Content = file;
        }

        /// <summary>
        /// Sets both the label and systemfiletotal3 to 0 whatever was reported earlier; i is not
        /// read.
        /// </summary>
        private void PrefetchWorkerCleanOnEmpty(int i)
        {
            Prefetchcount.Content = 0;
            systemfiletotal3 = 0;
        }

        #endregion
    }
}
