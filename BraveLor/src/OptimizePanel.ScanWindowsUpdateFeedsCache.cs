/*
 * Scans the Windows Update folder and the Feeds Cache folder on BackgroundWorker threads, and
 * moves the scan sequence on to the next checked category. Each DoWork lists every file under its
 * folder, including subfolders, pauses 5 ms per file, and posts a running count and the file's
 * path to the UI thread through filelode's Dispatcher. The OnFile callbacks write that count to a
 * label and to a shared total field (systemfiletotal6 or windowsfiletotal1). The OnEmpty callbacks
 * set both back to 0. When a scan ends without being cancelled, its completion handler attaches
 * handlers to the worker for the first checked category later in a fixed order, enables
 * cancellation and starts it, or starts Completework when none is checked.
 */
using System.Windows;
using System.Windows.Controls;
using System;
using System.ComponentModel;
using System.IO;
using System.IO.Compression;
using System.Linq;
using System.Net.NetworkInformation;
using System.Security.Cryptography;
using System.Threading;
using System.Windows.Controls.Primitives;
using System.Windows.Threading;
using System.Windows.Media.Animation;
using System.Windows.Shapes;
using Microsoft.Win32;

namespace BraveLor
{
    public partial class OptimizePanel : UserControl
    {
        #region Windows Update File

        /// <summary>
        /// Runs on the UI thread when the Windows Update scan ends, and shows the sum of the six
        /// category totals. It then checks the boxes in a fixed order: Feeds Cache, Recent Network
        /// Connections, Recent File, Search History, Thumbnail, Document History, Application
        /// Shortcuts, Game Explorer, CD Burn Storage, Offline Web Pages, WordPad and MS Management
        /// Console. Only the worker for the first checked box is started. With none checked it
        /// starts Completework.
        /// </summary>
        private void WindowsupdateWorkerClean_RunWorkerCompleted(Object sender, RunWorkerCompletedEventArgs e)
        {
            // e.Cancelled is true after DoWork sets e.Cancel. In that case the empty else runs,
            // nothing further starts, and the labels keep their current values.
            if (!e.Cancelled)
            {
                int Wstotal;
                // Adds the six per-category counts. For example, 12 + 0 + 5 + 0 + 3 + 40 shows
                // "60". systemfiletotal6 holds the latest count posted by
                // WindowsupdateWorkerCleanOnFile.
                Wstotal = this.systemfiletotal1 + this.systemfiletotal2 + this.systemfiletotal3 + this.systemfiletotal4 + this.systemfiletotal5 + this.systemfiletotal6;
                this.lbltotal.Text = Wstotal.ToString();

                // IsChecked is a nullable bool, so comparing it with true treats both unchecked
                // and indeterminate as not selected.
                if (FeedsCache11.IsChecked == true)
                {

                    // If this worker is already busy, nothing is started here. The else-if chain
                    // has already matched, so no later category is tried from this handler either.
                    if (!FeedsCachework.IsBusy)
                    {

                        // The first six categories make lbltotal1 visible; the branches from
                        // Application Shortcuts on show lbltotal2 instead.
                        lbltotal1.Visibility = Visibility.Visible;
                        // The label names the category now being scanned and keeps that text until
                        // a later step replaces it.
                        lbltype.Content = "Scanning - Feeds Cache File";
                        // The handlers are attached just before the run. When this worker ends,
                        // FeedsCachework_RunWorkerCompleted picks the next step, starting one
                        // category later.
                        FeedsCachework.DoWork += FeedsCachework_DoWork;
                        FeedsCachework.RunWorkerCompleted += FeedsCachework_RunWorkerCompleted;
                        // Cancellation must be enabled before the run;
                        // BackgroundWorker.CancelAsync throws InvalidOperationException when
                        // WorkerSupportsCancellation is false.
                        FeedsCachework.WorkerSupportsCancellation = true;

                        // RunWorkerAsync returns at once. DoWork runs on a pool thread, and the
                        // completion handler is raised back on the UI thread that started it.
                        FeedsCachework.RunWorkerAsync();

                    }

                }
                else if (NetworkConnections11.IsChecked == true)
                {
                    // Reached only when Feeds Cache is unchecked. Each later branch likewise runs
                    // only when every box before it is unchecked.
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
                //Recent File 3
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
                // Search History 4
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

                // Thumbnail File 5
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
                // DocumentHistory5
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
                //App ShortCuts 5
                else if (Shortcuts1111.IsChecked == true)
                {
                    if (!ApplicationShortcutswork.IsBusy)
                    {
                        lbltotal2.Visibility = Visibility.Visible;
                        lbltype.Content = "Scanning -Application Shortcuts File";
                        ApplicationShortcutswork.DoWork += ApplicationShortcutswork_DoWork;
                        ApplicationShortcutswork.RunWorkerCompleted += ApplicationShortcutswork_RunWorkerCompleted;
                        ApplicationShortcutswork.WorkerSupportsCancellation = true;

                        ApplicationShortcutswork.RunWorkerAsync();
                    }
                }
                //Game Explorer 2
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
                //CD Burn Storage Folder 211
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

                //OfflineWebpages311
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
                //MS Management Console 511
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
                    // With no category checked, the sequence ends by starting Completework.
                    Completework.DoWork += Completework_DoWork;
                   Completework.RunWorkerCompleted +=Completework_RunWorkerCompleted;
                   Completework.WorkerSupportsCancellation = true;
                   Completework.RunWorkerAsync();
                }
            }
            else
            {
            }
        }

        /// <summary>
        /// Runs on a pool thread, so it never touches controls directly; every UI change is queued
        /// through filelode's Dispatcher. It posts one update per file found under the
        /// WindowsUpdate folder.
        /// </summary>
        private void WindowsupdateClean_DoWork(Object sender, DoWorkEventArgs e)
        {
            try
            {
                // fileNumber and filecount both count files from 1 and stay equal. pro and pro1
                // stay 0 and are passed along unchanged.
                int fileNumber = 0, pro = 0, pro1 = 0, filecount = 0;
                if (Directory.Exists(WindowsUpdate))
                {
                    // GetFiles builds the whole list before the loop starts, so files created
                    // during the scan are not seen. If any subfolder cannot be read it throws, and
                    // the catch below reports 0 for the whole folder.
                    var items = Directory.GetFiles(WindowsUpdate, "*.*", SearchOption.AllDirectories);

                    // An empty folder posts a count of 0, for the label and
                    // systemfiletotal6.
                    if (items.Count() != 0)
                    {
                        // Updates are queued with BeginInvoke, which does not wait, so the loop
                        // can run ahead of what the UI has shown.
                        foreach (var item in items)
                        {
                            // strFile is the name without its folder, so a path ending in
                            // \Download\x.log gives x.log. It is passed as f1, while the full path
                            // goes to file and is what lblfile displays.
                            var strFile = System.IO.Path.GetFileName(item);//getting file name with extension




                            fileNumber++;//counting files
                            // The 5 ms pause per file paces the scan; 1,000 files take at least 5
                            // seconds.
                            Thread.Sleep(5);
                            // filecount is the running file count that reaches the UI as
                            // filecount. The first file posts 1 and the tenth posts 10.
                            filecount++;
                            // This scan does not read file lengths, so every update carries a size
                            // of 0.
                            double size = 0;

                            // When tempWorkerClean has a cancellation pending, the loop returns
                            // before posting this file and sets e.Cancel, which the completion
                            // handler receives as e.Cancelled.
                            if (tempWorkerClean.CancellationPending)
                            {
                                e.Cancel = true;
                                return;
                            }

                            NamedFileUpdate onFile = new NamedFileUpdate(WindowsupdateWorkerCleanOnFile);
                            // The values are boxed at this call, so each queued update carries the
                            // counter as it was for this file. The argument order must match
                            // WindowsupdateWorkerCleanOnFile's parameters (i, file, f1, pro, pro1,
                            // filecount, size), or the call fails when the Dispatcher runs it.
                            this.filelode.Dispatcher.BeginInvoke(System.Windows.Threading.DispatcherPriority.Normal, onFile, fileNumber, new object[] { item, strFile, pro, pro1, filecount, size });

                        }

                    }
                    else
                    {
                        // The value 1 only fills the StepUpdate parameter;
                        // WindowsupdateWorkerCleanOnEmpty does not read it.
                        const int i = 1;
                       
                        StepUpdate onEmpty = new StepUpdate(WindowsupdateWorkerCleanOnEmpty);
                        this.filelode.Dispatcher.BeginInvoke(System.Windows.Threading.DispatcherPriority.Normal, onEmpty, i);
                    }
                }
            }

            catch
            {
                // Any exception while listing or looping, such as a subfolder that is denied,
                // lands here. It posts the same reset as an empty folder, so the count shows 0 and
                // the worker still completes with e.Cancelled false, which lets the sequence
                // continue.
                const int i = 1;
                StepUpdate onEmpty = new StepUpdate(WindowsupdateWorkerCleanOnEmpty);
                this.filelode.Dispatcher.BeginInvoke(System.Windows.Threading.DispatcherPriority.Normal, onEmpty, i);
            }
        }

        /// <summary>
        /// Runs on the UI thread once for each queued update. Because each update carries the
        /// running count, Windowscount and systemfiletotal6 hold the number of files found once the
        /// last update has run, for example 40 after 40 files.
        /// </summary>
        private void WindowsupdateWorkerCleanOnFile(int i, string file, string f1, int pro, int pro1, int filecount, double size)
        {
            Windowscount.Content = filecount.ToString();
            // In this file systemfiletotal6 is written only here and in
            // WindowsupdateWorkerCleanOnEmpty. Both run on the UI thread, as does the completion
            // handler that adds it up.
            systemfiletotal6 = filecount;
            lblfile.Content = file;
        }
        /// <summary>
        /// Reset used when the folder is empty or the listing fails. Setting systemfiletotal6 to 0
        /// adds nothing for this category to the sum shown in lbltotal.
        /// </summary>
        private void WindowsupdateWorkerCleanOnEmpty(int i)
        {
            Windowscount.Content = 0;
            systemfiletotal6 = 0;
        }


        #endregion

        #region FeedsCache
        /// <summary>
        /// Completion handler for the Feeds Cache scan. It follows the same branch order as the
        /// Windows Update handler but starts at Recent Network Connections, so Feeds Cache is not
        /// run twice. Unlike that handler it writes no total, and a cancelled run starts nothing.
        /// </summary>
        private void FeedsCachework_RunWorkerCompleted(Object sender, RunWorkerCompletedEventArgs e)
        {
            if (!e.Cancelled)
            {
                // Only the first checked box below starts a worker; later boxes are not started
                // from this handler.
                if (NetworkConnections11.IsChecked == true)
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
                //Recent File 3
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
                // Search History 4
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

                // Thumbnail File 5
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
                // DocumentHistory5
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
                //App ShortCuts 5
                else if (Shortcuts1111.IsChecked == true)
                {
                    if (!ApplicationShortcutswork.IsBusy)
                    {
                        lbltotal2.Visibility = Visibility.Visible;
                        lbltype.Content = "Scanning -Application Shortcuts File";
                        ApplicationShortcutswork.DoWork += ApplicationShortcutswork_DoWork;
                        ApplicationShortcutswork.RunWorkerCompleted += ApplicationShortcutswork_RunWorkerCompleted;
                        ApplicationShortcutswork.WorkerSupportsCancellation = true;

                        ApplicationShortcutswork.RunWorkerAsync();
                    }
                }
                //Game Explorer 2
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
                //CD Burn Storage Folder 211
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

                //OfflineWebpages311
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
                //MS Management Console 511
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
                    // Reached when no category after Feeds Cache is checked.
                    Completework.DoWork += Completework_DoWork;
                    Completework.RunWorkerCompleted += Completework_RunWorkerCompleted;
                    Completework.WorkerSupportsCancellation = true;
                    Completework.RunWorkerAsync();
                }
            }
            else
            {

            }
        }
        /// <summary>
        /// Runs on a pool thread. A missing folder, an empty folder and any exception all lead to
        /// FeedsCacheworkOnEmpty, so the count shows 0 in each case. Otherwise each file posts an
        /// update through filelode's Dispatcher.
        /// </summary>
        private void FeedsCachework_DoWork(Object sender, DoWorkEventArgs e)
        {
            try
            {

                // index stays 0 for every update, and so do pro and pro1; only filecount changes.
                int index = 0, pro = 0, pro1 = 0, filecount = 0;
                if (Directory.Exists(FeedsCache))
                {

                    // The recursive list is taken once, up front. A subfolder that cannot be read
                    // throws, and the catch then reports 0.
                    var items = Directory.GetFiles(FeedsCache, "*.*", SearchOption.AllDirectories);




                    if (items.Count() != 0)
                    {
                        // Uses the same pacing and posting as the Windows Update loop, and also
                        // reads each file's length.
                        foreach (string item in items)
                        {

                            // The 5 ms pause per file means 200 files take at least one second.
                            Thread.Sleep(5);

                            // filecount rises before the existence check below, so a file that has
                            // vanished is still counted. With three files and the second one gone,
                            // the label shows 1 and then 3.
                            filecount++;

                            // Reads each file's length. A file removed since the listing is
                            // passed over.
                            FileInfo fileLength = new FileInfo(item);
                            if (!fileLength.Exists)
                                continue;
                            // The length in bytes is stored as a double, so a 2 KB file gives
                            // 2048. FeedsCacheworkOnFile receives it but displays only the count
                            // and the path.
                            double size = fileLength.Length;

                            // When CBSLogswork has a cancellation pending, the loop returns before
                            // posting this file and sets e.Cancel, which the completion handler
                            // sees as e.Cancelled.
                            if (CBSLogswork.CancellationPending)
                            {
                                e.Cancel = true;
                                return;
                            }

                            FileUpdate onFile = new FileUpdate(FeedsCacheworkOnFile);
                            // The argument order must match FeedsCacheworkOnFile (i,
                            // file, pro, pro1, filecount, size). The values are boxed now, so each
                            // update keeps this file's counter.
                            this.filelode.Dispatcher.BeginInvoke(System.Windows.Threading.DispatcherPriority.Normal, onFile, index, new object[] { item, pro, pro1, filecount, size });

                        }
                    }
                    else
                    {
                        // The folder exists but holds no files.
                        const int i = 1;
                        StepUpdate onEmpty = new StepUpdate(FeedsCacheworkOnEmpty);
                        this.filelode.Dispatcher.BeginInvoke(System.Windows.Threading.DispatcherPriority.Normal, onEmpty, i);
                    }
                }
                else
                {


                    // The Feeds Cache folder does not exist, and this reports 0 the same way as an
                    // empty folder does.
                    const int i = 1;
                    StepUpdate onEmpty = new StepUpdate(FeedsCacheworkOnEmpty);
                    this.filelode.Dispatcher.BeginInvoke(System.Windows.Threading.DispatcherPriority.Normal, onEmpty, i);

                }

            }

            catch
            {

                // The passed value is ignored by FeedsCacheworkOnEmpty, so every outcome routed
                // there shows "0".
                const int i = 3;
                StepUpdate onEmpty = new StepUpdate(FeedsCacheworkOnEmpty);
                this.filelode.Dispatcher.BeginInvoke(System.Windows.Threading.DispatcherPriority.Normal, onEmpty, i);

            }
        }

        /// <summary>
        /// Runs on the UI thread for each queued update, with file carrying the full path. After
        /// the last update, windowsfiletotal1 holds the same count that FeedsCachecount1 shows.
        /// </summary>
        private void FeedsCacheworkOnFile(int i, string file, int pro, int pro1, int filecount, double size)
        {
            FeedsCachecount1.Content = filecount.ToString();
            windowsfiletotal1 = filecount;
            lblfile.Content = file;
        }
        /// <summary>
        /// The int argument is not used. Every call shows "0" and sets windowsfiletotal1 to
        /// 0.
        /// </summary>
        private void FeedsCacheworkOnEmpty(int i)
        {
            FeedsCachecount1.Content = "0";
            windowsfiletotal1 = 0;
        }
        #endregion
    }
}
