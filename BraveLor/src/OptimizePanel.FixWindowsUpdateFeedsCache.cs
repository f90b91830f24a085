/*
 * Runs the cleanup as a chain of BackgroundWorker steps, one step per category. Each step's DoWork
 * lists the files in one folder on a worker thread and posts each path through filelode's
 * Dispatcher to a UI-thread handler. That handler deletes the file with
 * Quickscan.Filedeletepathwise and updates the counters and the deleted-file list. Each
 * RunWorkerCompleted handler sets the progress ring and percentage label to fixed values, then
 * starts the worker of the first checked category that comes later in one fixed order, or
 * Completework1 when none is checked. A cancelled step stops the chain, and the counter text boxes
 * hold running integer totals that the handlers read and rewrite.
 */
namespace BraveLor
{
    #region Using Directives.
    using System;
    using System.ComponentModel;
    using System.Data.SQLite;
    using System.IO;
    using System.Linq;
    using System.Management;
    using System.Media;
    using System.ServiceProcess;
    using System.Threading;
    using System.Windows;
    using System.Windows.Controls;
    using System.Windows.Controls.Primitives;
    using System.Windows.Media.Animation;
    using System.Windows.Threading;
    using VTRegScan;
    #endregion

    public partial class OptimizePanel : UserControl
    {

        #region windowsupdate clean 

        /// <summary>
        /// Runs on the UI thread once the Windows update step ends. The order tested here, from
        /// feeds cache to MS Management Console, is the order the remaining steps run in. The two
        /// later completion handlers below test only the categories after their own, so the chain
        /// never goes back to an earlier step. Example: with only NetworkConnections11 and
        /// RecentFile31 checked, this handler starts RecentNetworkConnectionswork1, and that
        /// worker's completion handler then starts RecentFilework1.
        /// </summary>
        private void Windowsupdate1WorkerClean_RunWorkerCompleted(object sender, RunWorkerCompletedEventArgs e)
        {

            // The ring and label are set before the Cancelled test, so a cancelled step still
            // leaves them at 120 and 30%. The values are fixed for each handler and are not
            // computed from how many steps are checked. If feeds cache and network connections are
            // both unchecked, the ring stays at 30% until a later step's handler moves it, and 35%
            // and 40% never appear.
            circlepro.EndAngle = 120;
            lblpre.Content = "30%";
            // On cancellation nothing else is started, neither a later category nor Completework1,
            // so the chain ends at this step.
            if (!e.Cancelled)
            {

                // IsChecked is a nullable bool. Comparing it with true makes both an unchecked and
                // an indeterminate box fall through to the next test.
                if (FeedsCache11.IsChecked == true)
                {
                    // If the chosen worker is already busy, this branch does nothing and no later
                    // else-if runs. In that case neither a later category nor Completework1 is
                    // started from this handler.
                    if (!FeedsCachework1.IsBusy)
                    {
                        scanfiletype.Content = "Fix - Feeds Cache File";
                        FeedsCachework1.DoWork += new DoWorkEventHandler(FeedsCache1work_DoWork);
                        FeedsCachework1.RunWorkerCompleted += new RunWorkerCompletedEventHandler(FeedsCache1work_RunWorkerCompleted);
                        // WorkerSupportsCancellation must be true before anyone calls CancelAsync
                        // on this worker, because BackgroundWorker throws
                        // InvalidOperationException when it is false.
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
                    // MSConsole511 is the last category tested, so after it only the Completework1
                    // fallback remains.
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
                    // Reached only when every checkbox from feeds cache onward is unchecked or
                    // indeterminate. The run then goes straight from the Windows update step to
                    // Completework1.
                    Completework1.DoWork += new DoWorkEventHandler(Complete1work_DoWork);
                    Completework1.RunWorkerCompleted += new RunWorkerCompletedEventHandler(Complete1work_RunWorkerCompleted);
                    Completework1.WorkerSupportsCancellation = true;
                    Completework1.RunWorkerAsync();
                }



            }
            else
            {
            }
        }

        /// <summary>
        /// Runs on the worker thread and changes no control directly. Each file is handed to the UI
        /// thread through filelode.Dispatcher, and the deletion happens there. Ending DoWork, by
        /// any path, raises the completion handler above, which continues the chain.
        /// </summary>
        private void Windowsupdate1Clean_DoWork(object sender, DoWorkEventArgs e)
        {
            try
            {
                // count and filecount1 both rise by one per file, so the first file is posted with
                // 1 and the tenth with 10. scantot and scantot1 are never changed, so every call
                // receives 0 for both.
                int count = 0;
                int scantot = 0;
                int scantot1 = 0;
                int filecount1 = 0;

                // With this check, a missing WindowsUpdate folder posts nothing at all and the
                // worker simply ends. Without it, GetFiles would throw and the catch would post
                // the no-op instead.
                if (Directory.Exists(WindowsUpdate))
                {
                    // GetFiles lists the whole tree before the loop starts. A subfolder that
                    // cannot be read makes it throw, and the catch then posts the no-op, so no
                    // file from this folder is queued.
                    var files = Directory.GetFiles(WindowsUpdate, "*.*", SearchOption.AllDirectories);

                    // Count() on the array is its length. An empty tree posts a single no-op call
                    // instead of any file.
                    if (files.Count() != 0)
                    {
                        foreach (string file in files)
                        {


                            // f1 is the bare file name without its folder, and it is passed
                            // alongside the full path.
                            string f1 = Path.GetFileName(file);


                            count++;
                            // The 5 ms pause per file paces the posts. For example, 400 files keep
                            // the worker busy for at least 2 seconds before the step can complete.
                            Thread.Sleep(5);
                            filecount1++;



                            // size stays 0 in this step because no FileInfo is read, unlike the
                            // feeds cache step.
                            double size = 0;

                            // Cancellation is checked before each post, so files posted before the
                            // return are still deleted when the dispatcher runs them. Setting
                            // e.Cancel makes the completion handler see Cancelled and stop the
                            // chain.
                            if (tempWorkerClean.CancellationPending)
                            {
                                e.Cancel = true;
                                return;
                            }

                            // The wrapped method changes controls, so it has to run on filelode's
                            // thread and not on this worker.
                            NamedFileUpdate del = new NamedFileUpdate(Windowsupdate1WorkerCleanOnFile);
                            // BeginInvoke spreads the object array after count, so the target
                            // receives (count, file, f1, scantot, scantot1, filecount1, size) in
                            // that order. The array must keep the order and types of
                            // Windowsupdate1WorkerCleanOnFile's parameters, or the call fails when
                            // the dispatcher runs it.
                            filelode.Dispatcher.BeginInvoke(DispatcherPriority.Normal, del, count, new object[] { file, f1, scantot, scantot1, filecount1, size });

                        }
                    }
                    else
                    {
                        // Status 1 is the same value the catch posts, so an empty tree and a
                        // failed listing reach the UI as the same no-op call.
                        int status = 1;
                        StepUpdate onEmpty = new StepUpdate(Windowsupdate1WorkerCleanOnEmpty);
                        filelode.Dispatcher.BeginInvoke(DispatcherPriority.Normal, onEmpty, status);
                    }
                }
            }
            catch
            {
                // An exception during listing or posting ends the loop early. Files already posted
                // stay queued and are still deleted, and the rest are left alone.
                int status = 1;
                StepUpdate onEmpty = new StepUpdate(Windowsupdate1WorkerCleanOnEmpty);
                filelode.Dispatcher.BeginInvoke(DispatcherPriority.Normal, onEmpty, status);
            }


        }

        /// <summary>
        /// Runs on the UI thread, so the deletion itself happens here, one file per queued call,
        /// and not on the worker. Filedeletepathwise returns 1 when the file was deleted and 0 when
        /// it could not be (for example, a file in use); 0 is counted in systemfilecountused.
        /// </summary>
        private void Windowsupdate1WorkerCleanOnFile(int i, string file, string f1, int pro, int pro1, int filecount, double size)
        {
            string filename = file;
            // The delete runs on the UI thread, so the window waits until each call returns.
            int result = Quickscan.Filedeletepathwise(filename);
            if (result == 0)
            {
                // Each counter is stored as text, so the box must hold integer text or
                // Convert.ToInt32 throws on the UI thread. Example: a box showing 4 becomes 5
                // after one file that could not be deleted.
                int updatecount = Convert.ToInt32(systemfilecountused.Text) + 1;
                systemfilecountused.Text = updatecount.ToString();

            }
            else
            {
                // Deleted paths from every category collect in the same list, and txtfile shows
                // only the most recent one.
                tempfilelistbox.Items.Add(filename);
                txtfile.Text = filename;

                // A deletion moves two counts together: Windowscount1 for this category and
                // systemfilecount for the wider total shown beside systemfilecountused.
                int count = Convert.ToInt32(Windowscount1.Text) + 1;
                Windowscount1.Text = count.ToString();

                int countsystem = Convert.ToInt32(systemfilecount.Text) + 1;
                systemfilecount.Text = countsystem.ToString();
            }



        }

        /// <summary>
        /// Does nothing; receiving this call leaves every counter and the deleted-file list
        /// unchanged.
        /// </summary>
        private void Windowsupdate1WorkerCleanOnEmpty(int i)
        {
        }

        #endregion

        #region FeedsCache 

        /// <summary>
        /// Runs on the UI thread after the feeds cache step. It tests the same categories as the
        /// Windows update handler, in the same order, but without feeds cache, so that step is not
        /// started a second time in the same chain.
        /// </summary>
        private void FeedsCache1work_RunWorkerCompleted(object sender, RunWorkerCompletedEventArgs e)
        {

            // Fixed at 138 and 35%, one step past the Windows update handler's 120 and 30%. Like
            // there, they are set before the Cancelled test.
            circlepro.EndAngle = 138;
            lblpre.Content = "35%";
            if (!e.Cancelled)
            {
                // Network connections comes first here because it follows feeds cache in the run
                // order. If it is unchecked, the tests continue through RecentFile31 down to
                // MSConsole511.
                if (NetworkConnections11.IsChecked == true)
                {
                    // A busy worker ends the chain here, as in the Windows update handler. No
                    // later branch and no Completework1 start is tried.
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
                    // Reached when nothing after feeds cache is checked, so Completework1 follows
                    // the feeds cache step directly.
                    Completework1.DoWork += new DoWorkEventHandler(Complete1work_DoWork);
                    Completework1.RunWorkerCompleted += new RunWorkerCompletedEventHandler(Complete1work_RunWorkerCompleted);
                    Completework1.WorkerSupportsCancellation = true;
                    Completework1.RunWorkerAsync();
                }



            }
            else
            {
            }
        }

        /// <summary>
        /// Runs on the worker thread and posts each feeds cache file to the UI thread, where it is
        /// deleted. Unlike the Windows update step, a missing FeedsCache folder also posts the
        /// no-op. A missing folder and an empty one therefore both end with a single no-op call.
        /// </summary>
        private void FeedsCache1work_DoWork(object sender, DoWorkEventArgs e)
        {
            try
            {
                int scantot = 0;
                int scantot1 = 0;
                int filecount1 = 0;
                if (Directory.Exists(FeedsCache))
                {
                    // A listing failure jumps to the catch before any file is posted.
                    var files = Directory.GetFiles(FeedsCache, "*.*", SearchOption.AllDirectories);

                    if (files.Count() != 0)
                    {
                        foreach (string file in files)
                        {
                            // Uses the same 5 ms pacing per file as the Windows update step.
                            Thread.Sleep(5);
                            filecount1++;
                            // FileInfo supplies the length in bytes, which becomes size. For
                            // example, a 2048-byte file is posted with size 2048.0.
                            FileInfo fileInfo = new FileInfo(file);

                            // A file that vanished after listing is passed over, and the remaining
                            // files are still queued.
                            if (!fileInfo.Exists)
                                continue;
                            double size = fileInfo.Length;

                            // FileUpdate takes no bare file name, so this argument list is one
                            // item shorter than the Windows update step's.
                            FileUpdate del = new FileUpdate(FeedsCache1workOnFile);
                            // The array is spread after scantot, so the target receives (scantot,
                            // file, scantot, scantot1, filecount1, size) for (i, file, pro, pro1,
                            // filecount, size). Keep the two in step.
                            filelode.Dispatcher.BeginInvoke(DispatcherPriority.Normal, del, scantot, new object[] { file, scantot, scantot1, filecount1, size });

                        }
                    }
                    else
                    {
                        // An empty tree posts one no-op call and leaves FeedsCachecount11 and
                        // windowsfilecount unchanged.
                        int status = 1;
                        StepUpdate onEmpty = new StepUpdate(FeedsCache1workOnEmpty);
                        filelode.Dispatcher.BeginInvoke(DispatcherPriority.Normal, onEmpty, status);
                    }
                }
                else
                {
                    // A missing folder is handled the same way as an empty one.
                    int status = 1;
                    StepUpdate onEmpty = new StepUpdate(FeedsCache1workOnEmpty);
                    filelode.Dispatcher.BeginInvoke(DispatcherPriority.Normal, onEmpty, status);
                }

            }
            catch
            {
                // The error path posts FeedsCacheworkOnEmpty with 3, not the no-op used for an empty
                // or missing folder.
                int status = 3;
                StepUpdate onEmpty = new StepUpdate(FeedsCacheworkOnEmpty);
                filelode.Dispatcher.BeginInvoke(DispatcherPriority.Normal, onEmpty, status);
            }
        }

        /// <summary>
        /// Runs on the UI thread and deletes one feeds cache file. A result of 0 counts in
        /// windowsfilecountused. Any other result adds the path to the deleted list and raises
        /// FeedsCachecount11 and windowsfilecount.
        /// </summary>
        private void FeedsCache1workOnFile(int i, string file, int pro, int pro1, int filecount, double size)
        {
            string filename = file;
            // As in the Windows update step, the file is deleted here on the UI thread and not on
            // the worker.
            int result = Quickscan.Filedeletepathwise(filename);
            if (result == 0)
            {
                // This step records failures in windowsfilecountused and deletions in
                // windowsfilecount, not in the system counters the Windows update step uses. The
                // two steps therefore keep separate totals while sharing tempfilelistbox. The box
                // must hold integer text for Convert.ToInt32 to succeed.
                int updatecount = Convert.ToInt32(windowsfilecountused.Text) + 1;
                windowsfilecountused.Text = updatecount.ToString();

            }
            else
            {
                // Uses the deleted-file list shared with the Windows update step, and txtfile shows
                // the latest deletion from either step.
                tempfilelistbox.Items.Add(filename);
                txtfile.Text = filename;

                // Example: FeedsCachecount11 at 7 and windowsfilecount at 20 become 8 and 21 after
                // one deleted file.
                int count = Convert.ToInt32(FeedsCachecount11.Text) + 1;
                FeedsCachecount11.Text = count.ToString();

                int countsystem = Convert.ToInt32(windowsfilecount.Text) + 1;
                windowsfilecount.Text = countsystem.ToString();
            }


        }

        /// <summary>
        /// Target of the status-1 posts for an empty or missing FeedsCache folder. The value it
        /// receives changes no counter and no list.
        /// </summary>
        private void FeedsCache1workOnEmpty(int i)
        {
        }

        #endregion

        #region RecentNetworkConnections 

        /// <summary>
        /// Runs on the UI thread after the recent network connections step and moves the ring to
        /// 155 and 40% before the Cancelled test. The candidates start at RecentFile31, continuing
        /// the order used by the two handlers above. When nothing from there on is checked, it
        /// falls back to Completework1.
        /// </summary>
        private void RecentNetworkConnections1work_RunWorkerCompleted(object sender, RunWorkerCompletedEventArgs e)
        {
            circlepro.EndAngle = 155;
            lblpre.Content = "40%";
            if (!e.Cancelled)
            {
                // Example: with RecentFile31, SearchHistory41, Thumbnail51, DocumentHistory51 and
                // Shortcuts1111 unchecked and GameExplorer21 checked, the tests skip those five
                // categories and start GameExplorerwork1.
                if (RecentFile31.IsChecked == true)
                {
                    // If RecentFilework1 is already busy, nothing starts and the chain stops at
                    // this step.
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
                    // Reached when nothing from recent file onward is checked, so Completework1
                    // follows the network connections step directly.
                    Completework1.DoWork += new DoWorkEventHandler(Complete1work_DoWork);
                    Completework1.RunWorkerCompleted += new RunWorkerCompletedEventHandler(Complete1work_RunWorkerCompleted);
                    Completework1.WorkerSupportsCancellation = true;
                    Completework1.RunWorkerAsync();
                }



            }
            else
            {
            }
        }

        #endregion
    }
}
