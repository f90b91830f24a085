/*
 * Scans a fixed chain of cleanup categories one folder at a time, each with its own
 * BackgroundWorker: thumbnail cache, document history, application shortcuts and game explorer are
 * counted here, and the CD burn step hands off to the rest. Each DoWork lists every file under its
 * folder, including subfolders, and posts per-file progress to the UI thread, where the OnFile and
 * OnEmpty handlers write a count label and a shared total field. Each RunWorkerCompleted handler
 * starts the first later step whose checkbox is ticked, or Completework when none is. A cancelled
 * step ends the chain, because the else branch of every completed handler does nothing.
 */
using System.IO;
using System.Linq;

namespace BraveLor
{
    public partial class OptimizePanel
    {
        #region Thumbnail Cache 查找

        /// <summary>
        /// 完成Thumbnail Cache的 Backgroundworker，觸發開始下個 Backgroundworker 進行 Document History Online Data Scan
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void Thumbnailwork_RunWorkerCompleted(object sender, System.ComponentModel.RunWorkerCompletedEventArgs e)
        {
            // Only an uncancelled run moves the chain on. The steps are tried in a fixed order,
            // and the first ticked box wins. For example, with Document History and Shortcuts
            // unticked and Game Explorer ticked, this starts GameExplorerwork and skips the rest,
            // which that worker's own completed handler then considers.
            if (!e.Cancelled)
            {
                if (DocumentHistory51.IsChecked == true)
                {
                    // If the next worker is still running, nothing is started, and the chain stops
                    // here because no other branch is tried.
                    if (!DocumentHistorywork.IsBusy)
                    {

                        lbltype.Content = "Scanning - Document History";
                        // The handlers are attached just before each start. Each pass through this
                        // branch adds them again with +=, so the same worker object would call its
                        // handlers once per attachment.
                        DocumentHistorywork.DoWork += DocumentHistorywork_DoWork;
                        DocumentHistorywork.RunWorkerCompleted += DocumentHistorywork_RunWorkerCompleted;
                        // Setting this before RunWorkerAsync lets a later CancelAsync on this
                        // worker be accepted rather than throw.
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

                    // Completework runs with no IsBusy check, unlike every scan step above.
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
        /// 區分出是否有搜尋到檔案之後 going to delegate
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void Thumbnailwork_DoWork(object sender, System.ComponentModel.DoWorkEventArgs e)
        {
            // Runs on a background thread, so every label change is posted to the UI thread
            // through filelode.Dispatcher. Any exception during the scan lands in the catch below,
            // such as one from listing an unreadable subfolder; a file that vanished before its
            // length was read is passed over.
            try
            {
                // i, pro and pro1 stay 0 and are only forwarded to the UI handler, which does not
                // read them. filecount is the running number of files listed so far.
                int i = 0;
                int pro = 0;
                int pro1 = 0;
                int filecount = 0;
                if (Directory.Exists(ThumbnailCache))
                {
                    // AllDirectories walks the whole tree, so a file nested at any depth counts
                    // once.
                    var files = Directory.GetFiles(ThumbnailCache, "*.*", System.IO.SearchOption.AllDirectories);
                    // An empty listing takes the same path as a missing folder, the OnEmpty reset.
                    if (files.Count() != 0)
                    {
                        foreach (string file in files)
                        {
                            // A 5 ms pause per file throttles the loop, so 1,000 files take at
                            // least 5 seconds before the step completes.
                            System.Threading.Thread.Sleep(5);
                            // The count goes up before the existence check, so a skipped file is
                            // still included in the next number posted.
                            filecount = filecount + 1;
                            System.IO.FileInfo f = new System.IO.FileInfo(file);
                            // A file removed after listing is passed over.
                            if (!f.Exists)
                                continue;
                            // The size is passed along with each update but is not used by
                            // ThumbnailworkOnFile.
                            double size = f.Length;

                            // Cancellation is read from CBSLogswork's pending flag, not from this
                            // worker's. Setting e.Cancel makes the completed handler see Cancelled
                            // and stop the chain.
                            if (CBSLogswork.CancellationPending)
                            {
                                e.Cancel = true;
                                return;
                            }

                            var onFile = new FileUpdate(ThumbnailworkOnFile);
                            // BeginInvoke queues the update without waiting, so the scan can run
                            // ahead of the labels. The updates run in order, and the last one
                            // leaves the final count and path shown.
                            filelode.Dispatcher.BeginInvoke(
                                System.Windows.Threading.DispatcherPriority.Normal, onFile, i, file, pro, pro1, filecount, size);
                        }
                    }
                    else
                    {
                        // An empty folder, a missing folder and a failure all end with the count
                        // label and the running total at 0.
                        int empty = 1;
                        var onEmpty = new StepUpdate(ThumbnailworkOnEmpty);
                        filelode.Dispatcher.BeginInvoke(
                            System.Windows.Threading.DispatcherPriority.Normal, onEmpty, empty);
                    }
                }
                else
                {
                    int empty = 1;
                    var onEmpty = new StepUpdate(ThumbnailworkOnEmpty);
                    filelode.Dispatcher.BeginInvoke(
                        System.Windows.Threading.DispatcherPriority.Normal, onEmpty, empty);
                }
            }
            catch
            {
                // After a failure partway through, this replaces any count already shown with "0",
                // and the running total with 0.
                int failed = 3; var onEmpty = new StepUpdate(ThumbnailworkOnEmpty);
                // The value passed in is not read by ThumbnailworkOnEmpty, so 3 here and 1
                // elsewhere give the same reset.
                filelode.Dispatcher.BeginInvoke(
                    System.Windows.Threading.DispatcherPriority.Normal, onEmpty, failed);
            }
        }

        /// <summary>
        /// Runs on the UI thread for each file found. It shows the running count and the current
        /// path, and stores the count in windowsfiletotal5 so that the Document History completion
        /// can add it to the total.
        /// </summary>
        private void ThumbnailworkOnFile(int i, string file, int pro, int pro1, int filecount, double size)
        {
            Thumbnailcount1.Content = filecount.ToString();
            // The field is overwritten, not added to, so it ends at the last count delivered. For
            // 40 files that is 40.
            windowsfiletotal5 = filecount;
            lblfile.Content = file;
        }
        /// <summary>
        /// Resets the visible count and windowsfiletotal5 together.
        /// </summary>
        private void ThumbnailworkOnEmpty(int i)
        {
            // The argument is not read, so every reason for an empty result, whether a missing
            // folder, no files or an exception, shows the same "0".
            Thumbnailcount1.Content = "0";
            windowsfiletotal5 = 0;
        }
        #endregion

        #region Document History - Online Attacher Data 查找
        /// <summary>
        /// 完成Document History Online Data的 Backgroundworker，觸發開始下個 Backgroundworker 進行 Application Shortcuts Scan
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void DocumentHistorywork_RunWorkerCompleted(object sender, System.ComponentModel.RunWorkerCompletedEventArgs e)
        {
            // Same selection as the thumbnail step, starting one position later in the chain, with
            // Shortcuts tried first.
            if (!e.Cancelled)
            {
                // Sums the six Windows-group counters, windowsfiletotal5 from the thumbnail step
                // and windowsfiletotal6 from this one. With counts 10, 0, 5, 0, 40 and 12, the
                // label shows 67. This runs only when the Document History step ran and was not
                // cancelled.
                int total = windowsfiletotal1 + windowsfiletotal2 + windowsfiletotal3 + windowsfiletotal4 + windowsfiletotal5 + windowsfiletotal6;
                lbltotal1.Text = total.ToString();
                // Each branch also reveals lbltotal2 before the next step starts. The Completework
                // branch leaves it as it is.
                if (Shortcuts1111.IsChecked == true)
                {
                    if (!ApplicationShortcutswork.IsBusy)
                    {
                        lbltotal2.Visibility = System.Windows.Visibility.Visible;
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
                        lbltotal2.Visibility = System.Windows.Visibility.Visible;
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
                        lbltotal2.Visibility = System.Windows.Visibility.Visible;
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
                        lbltotal2.Visibility = System.Windows.Visibility.Visible;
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
                        lbltotal2.Visibility = System.Windows.Visibility.Visible;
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
                        lbltotal2.Visibility = System.Windows.Visibility.Visible;
                        lbltype.Content = "Scanning -MS Management Console";
                        MSManagementConsolework.DoWork += MSManagementConsolework_DoWork;
                        MSManagementConsolework.RunWorkerCompleted += MSManagementConsolework_RunWorkerCompleted;
                        MSManagementConsolework.WorkerSupportsCancellation = true;
                        MSManagementConsolework.RunWorkerAsync();
                    }
                }
                else
                {
                    // With no later box ticked, the chain ends here with the completion worker,
                    // and lbltotal1 has already been filled.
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
        ///  區分出是否有搜尋到檔案之後 going to delegate
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void DocumentHistorywork_DoWork(object sender, System.ComponentModel.DoWorkEventArgs e)
        {
            // Same listing, throttling and cancellation flow as the thumbnail scan, but for the
            // DocumentHistory folder and its own OnFile and OnEmpty handlers.
            try
            {
                int i = 0;
                int pro = 0;
                int pro1 = 0;
                int filecount = 0;
                if (Directory.Exists(DocumentHistory))
                {
                    // Every file under the folder and all of its subfolders is counted. There is
                    // no filter by extension.
                    var files = Directory.GetFiles(DocumentHistory, "*.*", System.IO.SearchOption.AllDirectories);
                    if (files.Count() != 0)
                    {
                        foreach (string file in files)
                        {
                            System.Threading.Thread.Sleep(5);
                            // Counted before the existence check, so the number posted includes
                            // any file that disappeared after listing.
                            filecount = filecount + 1;
                            System.IO.FileInfo f = new System.IO.FileInfo(file);
                            if (!f.Exists)
                                continue;
                            double size = f.Length;


                            // This also reads CBSLogswork's flag, so cancelling that worker stops
                            // this scan at the next file.
                            if (CBSLogswork.CancellationPending)
                            {
                                e.Cancel = true;
                                return;
                            }

                            // Queues the per-file update on the UI thread through filelode's
                            // dispatcher, because the labels below belong to that thread.
                            var onFile = new FileUpdate(DocumentHistoryworkOnFile);
                            filelode.Dispatcher.BeginInvoke(
                                System.Windows.Threading.DispatcherPriority.Normal, onFile, i, file, pro, pro1, filecount, size);
                        }
                    }
                    else
                    {

                        // A folder that exists but holds no files reports 0, the same as a missing
                        // folder.
                        int empty = 1;
                        var onEmpty = new StepUpdate(DocumentHistoryworkOnEmpty);
                        filelode.Dispatcher.BeginInvoke(
                            System.Windows.Threading.DispatcherPriority.Normal, onEmpty, empty);
                    }

                }
                else
                {
                    int empty = 1;
                    var onEmpty = new StepUpdate(DocumentHistoryworkOnEmpty);
                    filelode.Dispatcher.BeginInvoke(
                        System.Windows.Threading.DispatcherPriority.Normal, onEmpty, empty);
                }
            }
            catch
            {
                // After an exception, the count already shown is replaced by "0" and
                // windowsfiletotal6 is reset, even if some files were counted before the failure.
                int failed = 3; var onEmpty = new StepUpdate(DocumentHistoryworkOnEmpty);
                filelode.Dispatcher.BeginInvoke(
                    System.Windows.Threading.DispatcherPriority.Normal, onEmpty, failed);
            }
        }

        /// <summary>
        /// Stores the latest count in windowsfiletotal6, the sixth term of the sum in
        /// DocumentHistorywork_RunWorkerCompleted, and shows the path being scanned.
        /// </summary>
        private void DocumentHistoryworkOnFile(int i, string file, int pro, int pro1, int filecount, double size)
        {
            DocumentHistorycount1.Content = filecount.ToString();
            windowsfiletotal6 = filecount;
            lblfile.Content = file;
        }
        /// <summary>
        /// Resets both the label and windowsfiletotal6, so the next total counts this category as
        /// 0.
        /// </summary>
        private void DocumentHistoryworkOnEmpty(int i)
        {
            DocumentHistorycount1.Content = "0";
            windowsfiletotal6 = 0;
        }
        #endregion

        #region Application Shortcuts 查找
        /// <summary>
        /// 完成Application Shortcuts的 Backgroundworker，觸發開始下個 Backgroundworker 進行 Game Explorer Scan 
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void ApplicationShortcutswork_RunWorkerCompleted(object sender, System.ComponentModel.RunWorkerCompletedEventArgs e)
        {
            // The chain continues from Game Explorer onward. Unlike the Document History
            // completion, this does not recompute any total or change lbltotal2.
            if (!e.Cancelled)
            {
                // The first ticked box among Game Explorer, CD Burn, Offline Web Pages, WordPad
                // and MS Console decides the next worker.
                if (GameExplorer21.IsChecked == true)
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
                    // Reached when none of the remaining boxes is ticked. Completework is started
                    // without checking IsBusy.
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
        ///  區分出是否有搜尋到檔案之後 going to delegate
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void ApplicationShortcutswork_DoWork(object sender, System.ComponentModel.DoWorkEventArgs e)
        {
            // Same scan flow as the other steps, aimed at the ApplicationShortcuts folder, and its
            // results feed utilityfiletotal1.
            try
            {
                int i = 0;
                int pro = 0;
                int pro1 = 0;
                int filecount = 0;
                if (Directory.Exists(ApplicationShortcuts))
                {
                    // All subfolders are included, so shortcuts kept in nested folders add to the
                    // count.
                    var files = Directory.GetFiles(ApplicationShortcuts, "*.*", System.IO.SearchOption.AllDirectories);
                    if (files.Count() != 0)
                    {
                        foreach (string file in files)
                        {
                            // The 5 ms per-file pause applies here too, so the scan time grows
                            // with the number of shortcuts.
                            System.Threading.Thread.Sleep(5);
                            filecount = filecount + 1;
                            System.IO.FileInfo f = new System.IO.FileInfo(file);
                            if (!f.Exists)
                                continue;
                            double size = f.Length;


                            // The flag read belongs to CBSLogswork. When it is set, this step ends
                            // as cancelled and no later step starts.
                            if (CBSLogswork.CancellationPending)
                            {
                                e.Cancel = true;
                                return;
                            }

                            // Each file gets its own queued call. With 200 files, 200 label
                            // updates are queued, and the last one shows 200.
                            var onFile = new FileUpdate(ApplicationShortcutsworkOnFile);
                            filelode.Dispatcher.BeginInvoke(
                                System.Windows.Threading.DispatcherPriority.Normal, onFile, i, file, pro, pro1, filecount, size);
                        }
                    }
                    else
                    {

                        int empty = 1;
                        var onEmpty = new StepUpdate(ApplicationShortcutsworkOnEmpty);
                        filelode.Dispatcher.BeginInvoke(
                            System.Windows.Threading.DispatcherPriority.Normal, onEmpty, empty);
                    }

                }
                else
                {
                    int empty = 1;
                    var onEmpty = new StepUpdate(ApplicationShortcutsworkOnEmpty);
                    filelode.Dispatcher.BeginInvoke(
                        System.Windows.Threading.DispatcherPriority.Normal, onEmpty, empty);
                }
            }
            catch
            {
                // The value 1 is ignored by the handler. Any exception resets the shortcut count
                // to 0.
                int failed = 1;
                var onEmpty = new StepUpdate(ApplicationShortcutsworkOnEmpty);
                filelode.Dispatcher.BeginInvoke(
                    System.Windows.Threading.DispatcherPriority.Normal, onEmpty, failed);
            }
        }

        /// <summary>
        /// Writes the count into utilityfiletotal1, the field for this category, and shows the
        /// current path in the shared lblfile label.
        /// </summary>
        private void ApplicationShortcutsworkOnFile(int i, string file, int pro, int pro1, int filecount, double size)
        {
            Shortcutscount11.Content = filecount.ToString();
            utilityfiletotal1 = filecount;
            lblfile.Content = file;
        }
        /// <summary>
        /// Clears both the visible count and utilityfiletotal1 on an empty, missing or failed scan.
        /// </summary>
        private void ApplicationShortcutsworkOnEmpty(int i)
        {
            Shortcutscount11.Content = "0";
            utilityfiletotal1 = 0;
        }
        #endregion

        #region Game Explorer 查找
        /// <summary>
        /// 完成Game Explorer 的 Backgroundworker，觸發開始下個 Backgroundworker 進行 CDBurnStorege
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void GameExplorerwork_RunWorkerCompleted(object sender, System.ComponentModel.RunWorkerCompletedEventArgs e)
        {
            // Only the steps after Game Explorer are candidates, starting with CD Burn.
            if (!e.Cancelled)
            {
                // Each later branch repeats the same attach, enable-cancel and start sequence,
                // guarded by IsBusy.
                if (CDBurnFolder211.IsChecked == true)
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
                    // With no later box ticked, the completion worker ends the chain.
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
        /// 區分出是否有搜尋到檔案之後 going to delegate
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void GameExplorerwork_DoWork(object sender, System.ComponentModel.DoWorkEventArgs e)
        {
            // Scans the GameExplorer folder in the same way as the other steps, and its results
            // feed utilityfiletotal2.
            try
            {
                int i = 0;
                int pro = 0;
                int pro1 = 0;
                int filecount = 0;
                // A missing folder is not an error here. It goes to the OnEmpty reset, just like
                // an empty folder.
                if (Directory.Exists(GameExplorer))
                {
                    // The full listing is built before the loop starts, so files added during the
                    // scan are not counted.
                    var files = Directory.GetFiles(GameExplorer, "*.*", System.IO.SearchOption.AllDirectories);
                    if (files.Count() != 0)
                    {
                        foreach (string file in files)
                        {
                            System.Threading.Thread.Sleep(5);
                            filecount = filecount + 1;
                            System.IO.FileInfo f = new System.IO.FileInfo(file);
                            if (!f.Exists)
                                continue;
                            double size = f.Length;


                            // As in the other steps, cancellation follows CBSLogswork's flag,
                            // checked once per file after the pause.
                            if (CBSLogswork.CancellationPending)
                            {
                                e.Cancel = true;
                                return;
                            }

                            var onFile = new FileUpdate(GameExplorerworkOnFile);
                            filelode.Dispatcher.BeginInvoke(
                                System.Windows.Threading.DispatcherPriority.Normal, onFile, i, file, pro, pro1, filecount, size);
                        }
                    }
                    else
                    {
                        int empty = 1;
                        var onEmpty = new StepUpdate(GameExplorerworkOnEmpty);
                        filelode.Dispatcher.BeginInvoke(
                            System.Windows.Threading.DispatcherPriority.Normal, onEmpty, empty);
                    }

                }
                else
                {
                    int empty = 1;
                    var onEmpty = new StepUpdate(GameExplorerworkOnEmpty);
                    filelode.Dispatcher.BeginInvoke(
                        System.Windows.Threading.DispatcherPriority.Normal, onEmpty, empty);
                }
            }
            catch
            {
                // The value 1 is not read. An exception sets the Game Explorer count back to 0.
                int failed = 1;
                var onEmpty = new StepUpdate(GameExplorerworkOnEmpty);
                filelode.Dispatcher.BeginInvoke(
                    System.Windows.Threading.DispatcherPriority.Normal, onEmpty, failed);
            }
        }

        /// <summary>
        /// Sets utilityfiletotal2 before the label, which makes no difference here because both run
        /// together on the UI thread.
        /// </summary>
        private void GameExplorerworkOnFile(int i, string file, int pro, int pro1, int filecount, double size)
        {
            utilityfiletotal2 = filecount;
            GameExplorercount11.Content = filecount.ToString();
            lblfile.Content = file;
        }
        /// <summary>
        /// The argument is not used, so any empty or failed result shows "0" and clears
        /// utilityfiletotal2.
        /// </summary>
        private void GameExplorerworkOnEmpty(int i)
        {
            GameExplorercount11.Content = "0";
            utilityfiletotal2 = 0;
        }
        #endregion

        #region CDBurnStorege 查找
        /// <summary>
        /// 完成CDBurn 的 Backgroundworker，觸發開始下個 Backgroundworker 進行 OfflineWebpages
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void CDBurnStorageFolderwork_RunWorkerCompleted(object sender, System.ComponentModel.RunWorkerCompletedEventArgs e)
        {
            // After CD Burn, only Offline Web Pages, WordPad and MS Console remain, checked in
            // that order.
            if (!e.Cancelled)
            {
                // If Offline Web Pages is ticked but its worker is busy, the chain stops without
                // trying WordPad or MS Console.
                if (OfflineWebpages311.IsChecked == true)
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
                    // When none of the last three boxes is ticked, the completion worker is
                    // started straight after CD Burn.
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
        #endregion
    }
}
