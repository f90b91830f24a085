/*
 * Counts the files in several folders one selected scan at a time, in a fixed order, and shows the
 * running totals on the panel. Each scan is a DoWork method that runs on a BackgroundWorker
 * thread, lists every file under one folder and queues per-file updates to the UI thread through
 * filelode's Dispatcher. The matching OnFile and OnEmpty methods run on the UI thread. They write
 * the count label and its windowsfiletotal field, and OnFile also writes the shared lblfile label.
 * Each RunWorkerCompleted handler starts the first later option whose box is checked, so the
 * workers run one after another. When no later option is checked, Completework runs instead.
 */
using Microsoft.Win32;
using System;
using System.ComponentModel;
using System.Data.OleDb;
using System.IO;
using System.Linq;
using System.Management;
using System.Threading;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Threading;

namespace BraveLor
{
    /// <summary>
    /// Interaction logic for OptimizePanel.xaml
    /// </summary>
    public partial class OptimizePanel : UserControl
    {
        /// <summary>
        /// Runs on the UI thread after the network-connections scan ends, and starts the next step
        /// of the scan chain. Only the first checked option below is started, and its own completed
        /// handler carries the chain further. The order of the else-if branches is the scan order,
        /// so moving a branch changes which scan runs next.
        /// </summary>
        private void RecentNetworkConnectionswork_RunWorkerCompleted(object sender, RunWorkerCompletedEventArgs e)
        {
            // A cancelled run ends the whole chain here: no later scan starts and Completework is
            // never reached.
            if (e.Cancelled == true)
            {
                return;

            }
            // For example, if RecentFile31 is unchecked and SearchHistory41 and Thumbnail51 are
            // both checked, only the search-history scan starts here. The thumbnail scan waits for
            // that scan's completed handler.
            if (RecentFile31.IsChecked == true)
            {
                // If the chosen worker is still busy, nothing is started and the else-if chain
                // does not fall through to a later option, so the chain stops at this point.
                if (!RecentFilework.IsBusy)
                {
                    // Sets the status text on the UI thread before the worker starts, so it names
                    // the scan that is now running.
                    lbltype.Content = "Scanning -Recent File";
                    // The handlers are attached just before RunWorkerAsync, so they are in place
                    // when the worker raises its events.
                    RecentFilework.DoWork += RecentFilework_DoWork;
                    RecentFilework.RunWorkerCompleted += RecentFilework_RunWorkerCompleted;
                    // Setting this flag lets CancelAsync be used on this worker. Without it,
                    // CancelAsync throws.
                    RecentFilework.WorkerSupportsCancellation = true;
                    // Returns at once. RecentFilework_DoWork runs on a pool thread and
                    // RecentFilework_RunWorkerCompleted runs when it ends.
                    RecentFilework.RunWorkerAsync();
                }


            }

            else if (SearchHistory41.IsChecked == true)
            {

                if (!SearchHistorywork.IsBusy)
                {
                    // The status label is shared by all scans and always shows the text set by the
                    // most recent step of the chain.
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
                    lbltype.Content = "Scanning -MS Management Console";
                    MSManagementConsolework.DoWork += MSManagementConsolework_DoWork;
                    MSManagementConsolework.RunWorkerCompleted += MSManagementConsolework_RunWorkerCompleted;
                    MSManagementConsolework.WorkerSupportsCancellation = true;
                    MSManagementConsolework.RunWorkerAsync();
                }
            }

            else
            {
                // Reached when none of the later options is checked. Completework is started
                // without an IsBusy check, unlike the scan workers above.
                Completework.DoWork += Completework_DoWork;
                Completework.RunWorkerCompleted += Completework_RunWorkerCompleted;
                Completework.WorkerSupportsCancellation = true;
                Completework.RunWorkerAsync();
            }

        }

        /// <summary>
        /// Runs on the worker thread and must not touch controls directly. Each UI change is queued
        /// to the Dispatcher and runs later in RecentNetworkConnectionsworkOnFile or
        /// RecentNetworkConnectionsworkOnEmpty.
        /// </summary>
        private void RecentNetworkConnectionswork_DoWork(object sender, DoWorkEventArgs e)
        {
            try
            {
                // pro and pro1 stay 0 and only fill those parameters of the OnFile step; filecount counts.
                var pro = 0;
                var pro1 = 0;
                var filecount = 0;

                // A missing folder and an empty folder end the same way, with the count label
                // showing "0".
                if (Directory.Exists(RecentNetworkConnections))
                {

                    // Lists every file in the folder and all of its subfolders before any UI
                    // update is sent, so a large tree delays the first count.
                    var files = Directory.GetFiles(RecentNetworkConnections, "*.*", SearchOption.AllDirectories);

                    // Count() on the array returns its length, so this branch runs only when the
                    // tree holds no files at all.
                    if (files.Count() == 0)
                    {
                        // The value sent is ignored by RecentNetworkConnectionsworkOnEmpty; only the
                        // reset to "0" matters.
                        var r = 1;
                        filelode.Dispatcher.BeginInvoke(DispatcherPriority.Normal, new StepUpdate(RecentNetworkConnectionsworkOnEmpty), r);
                    }

                    else
                    {

                        // Files are counted in the order that GetFiles returns them.
                        foreach (var file in files)
                        {
                            if (true)
                            {

                                // Pauses 5 ms per file, so the scan takes at least files × 5 ms.
                                // For example, 400 files take at least 2 seconds, and the label
                                // counts up visibly.
                                Thread.Sleep(5);

                                // The count goes up before the existence check. For example, if
                                // the third file is gone when it is checked, filecount is 3, no
                                // update is sent, and the next update shows 4.
                                filecount++;

                                FileInfo fileInfo = new FileInfo(file);
                                // A file deleted between the listing and this check is skipped.
                                // The cancellation test below is then also skipped for that file.
                                if (!fileInfo.Exists)
                                    continue;
                                // Length is a long in bytes and is widened to double here to match
                                // the size parameter of the OnFile step.
                                double source_size = fileInfo.Length;

                                // The cancellation flag read here is CBSLogswork's, and when set
                                // the loop stops between files. Setting e.Cancel makes e.Cancelled
                                // true in the completed handler, which then stops the chain.
                                if (CBSLogswork.CancellationPending)
                                {
                                    e.Cancel = true;

                                    return;
                                }

                                // BeginInvoke passes 0 as the first argument and spreads the array
                                // over the remaining ones. The values must therefore keep the
                                // order and exact types of
                                // RecentNetworkConnectionsworkOnFile (int, string, int,
                                // int, int, double), and a mismatch only surfaces when the
                                // dispatcher runs the call. The call is queued, not awaited, so
                                // the loop keeps going and updates can still land after the worker
                                // has finished.
                                filelode.Dispatcher.BeginInvoke

                                   (System.Windows.Threading.DispatcherPriority.Normal,

                                    new FileUpdate(RecentNetworkConnectionsworkOnFile), 0, new object[] { file, pro, pro1, filecount, source_size });
                            }
                        }
                    }
                }
                else
                {
                    // Same reset as the empty-folder case above, used when the folder does not
                    // exist.
                    var r = 1;

                    filelode.Dispatcher.BeginInvoke(DispatcherPriority.Normal, new StepUpdate(RecentNetworkConnectionsworkOnEmpty), r);

                }
            }

            catch
            {
                // Any exception lands here and resets the count label to "0", even if counts were
                // already shown. An example is an unreadable subfolder during the listing.
                // Because it is swallowed, the completed
                // handler sees neither an error nor a cancellation and moves on to the next
                // selected scan.
                var r = 3;
                filelode.Dispatcher.BeginInvoke(DispatcherPriority.Normal, new StepUpdate(RecentNetworkConnectionsworkOnEmpty), r);
            }

        }

        /// <summary>
        /// Runs on the UI thread once per queued file update, always in queue order, so the label's
        /// final text is the last file that was counted.
        /// </summary>
        void RecentNetworkConnectionsworkOnFile(int i, string file, int pro, int pro1, int filecount, double size)
        {

            // Shows the running count. Because updates are queued, the label can briefly trail the
            // worker.
            NetworkConnections1.Content = filecount.ToString();

            // Keeps the latest count for this scan in windowsfiletotal2. It ends as the number of
            // files counted, unless the OnEmpty step resets it.
            windowsfiletotal2 = filecount;

            // lblfile is written by every scan's OnFile step, so it shows the most recent file of
            // whichever scan is running.
            lblfile.Content = file;

        }

        /// <summary>
        /// Clears this scan's results. The i value is not read, so the 1 for an empty or missing
        /// folder and the 3 from the catch block act alike.
        /// </summary>
        void RecentNetworkConnectionsworkOnEmpty(int i)
        {
            NetworkConnections1.Content = "0";
            // Resetting the total keeps windowsfiletotal2 in step with the "0" shown in the label.
            windowsfiletotal2 = 0;
        }

        /// <summary>
        /// Runs on the UI thread after the recent-file scan ends. It works like
        /// RecentNetworkConnectionswork_RunWorkerCompleted, but its chain starts at
        /// SearchHistory41, since the recent-file step has just run.
        /// </summary>
        private void RecentFilework_RunWorkerCompleted(object sender, RunWorkerCompletedEventArgs e)
        {

            // A cancelled recent-file scan stops the chain, so none of the later checked scans
            // run.
            if (e.Cancelled == true)
            {
                return;

            }
            if (SearchHistory41.IsChecked == true)
            {

                // As with the other branches, a busy worker means nothing starts and the chain
                // does not move on.
                if (!SearchHistorywork.IsBusy)
                {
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
                    lbltype.Content = "Scanning -MS Management Console";
                    MSManagementConsolework.DoWork += MSManagementConsolework_DoWork;
                    MSManagementConsolework.RunWorkerCompleted += MSManagementConsolework_RunWorkerCompleted;
                    MSManagementConsolework.WorkerSupportsCancellation = true;
                    MSManagementConsolework.RunWorkerAsync();
                }
            }

            else
            {
                // No later option is checked, so the final Completework step runs.
                Completework.DoWork += Completework_DoWork;
                Completework.RunWorkerCompleted += Completework_RunWorkerCompleted;
                Completework.WorkerSupportsCancellation = true;
                Completework.RunWorkerAsync();
            }

        }

        /// <summary>
        /// Counts every file under recent_path on the worker thread. It follows the same steps as
        /// RecentNetworkConnectionswork_DoWork but sends updates to RecentFileworkOnFile and
        /// RecentFileworkOnEmpty.
        /// </summary>
        private void RecentFilework_DoWork(object sender, DoWorkEventArgs e)
        {
            try
            {
                var pro = 0;
                var pro1 = 0;
                var filecount = 0;

                // A missing folder falls through to the else branch, which shows "0".
                if (Directory.Exists(recent_path))
                {

                    // If the listing throws, for example on a folder that cannot be opened,
                    // control jumps to the catch block and the count is reset to "0".
                    var files = Directory.GetFiles(recent_path, "*.*", SearchOption.AllDirectories);

                    // Empty tree: a single reset is queued, and no OnFile update is ever sent.
                    if (files.Count() == 0)
                    {
                        var r = 1;
                        filelode.Dispatcher.BeginInvoke(DispatcherPriority.Normal, new StepUpdate(RecentFileworkOnEmpty), r);
                    }

                    else
                    {

                        foreach (var file in files)
                        {
                            if (true)
                            {

                                // 5 ms per file. For example, 100 files give a scan of at least
                                // half a second.
                                Thread.Sleep(5);

                                // This counts files as they are reached, including any that are
                                // then found missing. The shown count can therefore skip a number.
                                filecount++;

                                FileInfo fileInfo = new FileInfo(file);
                                if (!fileInfo.Exists)
                                    continue;
                                double source_size = fileInfo.Length;

                                // Checked between files, so a cancellation takes effect before the
                                // next UI update is queued.
                                if (CBSLogswork.CancellationPending)
                                {
                                    e.Cancel = true;

                                    return;
                                }

                                // Argument order and types must match
                                // RecentFileworkOnFile exactly, after the leading 0 that
                                // fills i.
                                filelode.Dispatcher.BeginInvoke

                                   (System.Windows.Threading.DispatcherPriority.Normal,

                                    new FileUpdate(RecentFileworkOnFile), 0, new object[] { file, pro, pro1, filecount, source_size });
                            }
                        }
                    }
                }
                else
                {
                    // Folder not found: the label and windowsfiletotal3 are reset to 0.
                    var r = 1;

                    filelode.Dispatcher.BeginInvoke(DispatcherPriority.Normal, new StepUpdate(RecentFileworkOnEmpty), r);

                }
            }

            catch
            {
                // The exception is swallowed, so the completed handler sees a normal finish and
                // the chain goes on to the next checked scan.
                var r = 3;
                filelode.Dispatcher.BeginInvoke(DispatcherPriority.Normal, new StepUpdate(RecentFileworkOnEmpty), r);
            }
        }

        /// <summary>
        /// UI-thread update for the recent-file scan. It writes RecentFilecount1, windowsfiletotal3
        /// and the shared lblfile.
        /// </summary>
        private void RecentFileworkOnFile(int i, string file, int pro, int pro1, int filecount, double size)
        {

            RecentFilecount1.Content = filecount.ToString();

            // windowsfiletotal3 holds the recent-file total, which is the last filecount to
            // arrive.
            windowsfiletotal3 = filecount;

            lblfile.Content = file;

        }

        /// <summary>
        /// Resets the recent-file label and total to zero. The value of i is not read.
        /// </summary>
        void RecentFileworkOnEmpty(int i)
        {
            RecentFilecount1.Content = "0";
            windowsfiletotal3 = 0;
        }

        /// <summary>
        /// Runs on the UI thread after the search-history scan ends, and moves the chain on from
        /// Thumbnail51. The branch order from here down matches the two handlers above.
        /// </summary>
        private void SearchHistorywork_RunWorkerCompleted(object sender, RunWorkerCompletedEventArgs e)
        {

            // A cancelled search-history scan stops the chain here.
            if (e.Cancelled == true)
            {
                return;

            }
            // For example, with Thumbnail51 unchecked and DocumentHistory51 checked, the
            // document-history scan starts next.
            if (Thumbnail51.IsChecked == true)
            {

                if (!Thumbnailwork.IsBusy)
                {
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
                    lbltype.Content = "Scanning -MS Management Console";
                    MSManagementConsolework.DoWork += MSManagementConsolework_DoWork;
                    MSManagementConsolework.RunWorkerCompleted += MSManagementConsolework_RunWorkerCompleted;
                    MSManagementConsolework.WorkerSupportsCancellation = true;
                    MSManagementConsolework.RunWorkerAsync();
                }
            }
            else
            {
                // Final step when nothing after search history is checked. Each time a chain
                // reaches this point it adds its handlers to Completework again before starting
                // it.
                Completework.DoWork += Completework_DoWork;
                Completework.RunWorkerCompleted += Completework_RunWorkerCompleted;
                Completework.WorkerSupportsCancellation = true;
                Completework.RunWorkerAsync();
            }

        }

        /// <summary>
        /// Counts every file under Searchhistory on the worker thread and reports each one to
        /// SearchHistoryworkOnFile, resetting through SearchHistoryworkOnEmpty when there is
        /// nothing to count or the scan fails.
        /// </summary>
        private void SearchHistorywork_DoWork(object sender, DoWorkEventArgs e)
        {
            try
            {
                var pro = 0;
                var pro1 = 0;
                var filecount = 0;

                // A missing Searchhistory folder falls to the else branch and shows "0".
                if (Directory.Exists(Searchhistory))
                {

                    // Subfolders are included, so nested files add to the same count.
                    var files = Directory.GetFiles(Searchhistory, "*.*", SearchOption.AllDirectories);

                    if (files.Count() == 0)
                    {
                        var r = 1;
                        filelode.Dispatcher.BeginInvoke(DispatcherPriority.Normal, new StepUpdate(SearchHistoryworkOnEmpty), r);
                    }

                    else
                    {

                        // Updates are queued one per file, so a folder with many files queues many
                        // Dispatcher calls.
                        foreach (var file in files)
                        {
                            if (true)
                            {

                                // Sets the pace at 5 ms per file. For example, 1,000 files take at
                                // least 5 seconds.
                                Thread.Sleep(5);

                                filecount++;

                                FileInfo fileInfo = new FileInfo(file);
                                // A file that is gone by now is counted but skipped, with no UI
                                // update sent for it.
                                if (!fileInfo.Exists)
                                    continue;
                                double source_size = fileInfo.Length;

                                // Stops between files when CBSLogswork has a pending cancellation.
                                // e.Cancel then stops the chain in
                                // SearchHistorywork_RunWorkerCompleted.
                                if (CBSLogswork.CancellationPending)
                                {
                                    e.Cancel = true;

                                    return;
                                }

                                // Argument order and types must match
                                // SearchHistoryworkOnFile exactly, after the leading 0
                                // that fills i.
                                filelode.Dispatcher.BeginInvoke

                                   (System.Windows.Threading.DispatcherPriority.Normal,

                                    new FileUpdate(SearchHistoryworkOnFile), 0, new object[] { file, pro, pro1, filecount, source_size });
                            }
                        }
                    }
                }
                else
                {
                    // Folder not found: the search-history count is reset to 0.
                    var r = 1;

                    filelode.Dispatcher.BeginInvoke(DispatcherPriority.Normal, new StepUpdate(SearchHistoryworkOnEmpty), r);

                }
            }

            catch
            {
                // A failure at any point resets the label to "0", even after counts were shown,
                // and the chain then moves on as if the scan had finished normally.
                var r = 3;
                filelode.Dispatcher.BeginInvoke(DispatcherPriority.Normal, new StepUpdate(SearchHistoryworkOnEmpty), r);
            }
        }

        /// <summary>
        /// UI-thread update for the search-history scan. It writes SearchHistorycount1,
        /// windowsfiletotal4 and the shared lblfile.
        /// </summary>
        private void SearchHistoryworkOnFile(int i, string file, int pro, int pro1, int filecount, double size)
        {

            SearchHistorycount1.Content = filecount.ToString();

            // windowsfiletotal4 keeps the latest search-history count for use elsewhere in the
            // panel.
            windowsfiletotal4 = filecount;

            lblfile.Content = file;

        }

        /// <summary>
        /// Resets the search-history label and windowsfiletotal4 to zero. The value of i is not
        /// read.
        /// </summary>
        void SearchHistoryworkOnEmpty(int i)
        {
            SearchHistorycount1.Content = "0";
            windowsfiletotal4 = 0;
        }
    }
}
