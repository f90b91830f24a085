/*
 * Chains the scan steps of OptimizePanel's cleanup so that each step starts the next one when it
 * finishes. A worker's completed handler reads the check boxes in a fixed order, updates lbltype
 * and a total label, subscribes the next worker's DoWork and RunWorkerCompleted handlers and
 * starts it. When no later box is checked, it starts Completework instead. The DoWork handlers
 * shown here list every file under a folder on a background thread and post one update per file to
 * the UI thread through filelode's Dispatcher, where the OnFile callbacks write the running count
 * into a label and a shared total field. The OnEmpty callbacks reset that label and field to 0
 * when the folder is empty or listing fails.
 */
#pragma warning disable 1591

namespace BraveLor {
    
    
    /// <summary>
    /// OptimizePanel
    /// </summary>
    public partial class OptimizePanel : System.Windows.Controls.UserControl, System.Windows.Markup.IComponentConnector {

        /// <summary>
        /// Picks the next scan after the CBS step. The first checked box in the order below wins,
        /// and only one worker is started per call, so each step's own completed handler must carry
        /// the chain on.
        /// </summary>
        private void CBSWorkerClean_RunWorkerCompleted(object sender, System.ComponentModel.RunWorkerCompletedEventArgs e) {
            // A cancelled CBS run ends the chain here: neither a next scan nor Completework is
            // started.
            if (!e.Cancelled) {
                // IsChecked is a nullable bool, so comparing it with true treats both false and
                // the indeterminate null as unchecked.
                if (errorFile4.IsChecked == true) {
                    // If the chosen worker is already busy, the call does nothing more: it neither
                    // falls through to the next checked box nor starts Completework.
                    if (!windowsErrorReportingwork.IsBusy) {
                        lbltotal1.Visibility = System.Windows.Visibility.Visible;
                        lbltype.Content = "Scanning - Windows Error Reporting File";
                        // Handlers are subscribed with += right before the start. DoWork then runs
                        // ErrorReportingClean_DoWork on a thread-pool thread, and its completion
                        // runs ErrorReportingWorkerClean_RunWorkerCompleted, which continues the
                        // chain from the Windows Update box.
                        windowsErrorReportingwork.DoWork += new System.ComponentModel.DoWorkEventHandler(ErrorReportingClean_DoWork);
                        windowsErrorReportingwork.RunWorkerCompleted += new System.ComponentModel.RunWorkerCompletedEventHandler(ErrorReportingWorkerClean_RunWorkerCompleted);
                        // Setting WorkerSupportsCancellation before RunWorkerAsync lets
                        // CancelAsync be called on this worker without it throwing
                        // InvalidOperationException.
                        windowsErrorReportingwork.WorkerSupportsCancellation = true;
                        // RunWorkerAsync throws InvalidOperationException on a busy worker, which
                        // the IsBusy check above keeps from happening on this path.
                        windowsErrorReportingwork.RunWorkerAsync();
                    }
                }
                else if (WindowsFile5.IsChecked == true) {
                    if (!WindowsUpdatework.IsBusy) {
                        lbltotal1.Visibility = System.Windows.Visibility.Visible;
                        lbltype.Content = "Scanning - Windows Update File";
                        WindowsUpdatework.DoWork += new System.ComponentModel.DoWorkEventHandler(WindowsupdateClean_DoWork);
                        WindowsUpdatework.RunWorkerCompleted += new System.ComponentModel.RunWorkerCompletedEventHandler(WindowsupdateWorkerClean_RunWorkerCompleted);
                        WindowsUpdatework.WorkerSupportsCancellation = true;
                        WindowsUpdatework.RunWorkerAsync();
                    }
                }
                else if (FeedsCache11.IsChecked == true) {
                    if (!FeedsCachework.IsBusy) {
                        lbltotal1.Visibility = System.Windows.Visibility.Visible;
                        lbltype.Content = "Scanning - Feeds Cache File";
                        FeedsCachework.DoWork += new System.ComponentModel.DoWorkEventHandler(FeedsCachework_DoWork);
                        FeedsCachework.RunWorkerCompleted += new System.ComponentModel.RunWorkerCompletedEventHandler(FeedsCachework_RunWorkerCompleted);
                        FeedsCachework.WorkerSupportsCancellation = true;
                        FeedsCachework.RunWorkerAsync();
                    }
                }
                else if (NetworkConnections11.IsChecked == true) {
                    if (!RecentNetworkConnectionswork.IsBusy) {
                        lbltotal1.Visibility = System.Windows.Visibility.Visible;
                        lbltype.Content = "Scanning - Recent Network Connections File";
                        RecentNetworkConnectionswork.DoWork += new System.ComponentModel.DoWorkEventHandler(RecentNetworkConnectionswork_DoWork);
                        RecentNetworkConnectionswork.RunWorkerCompleted += new System.ComponentModel.RunWorkerCompletedEventHandler(RecentNetworkConnectionswork_RunWorkerCompleted);
                        RecentNetworkConnectionswork.WorkerSupportsCancellation = true;
                        RecentNetworkConnectionswork.RunWorkerAsync();
                    }
                }
                else if (RecentFile31.IsChecked == true) {
                    if (!RecentFilework.IsBusy) {
                        lbltotal1.Visibility = System.Windows.Visibility.Visible;
                        lbltype.Content = "Scanning -Recent File";
                        RecentFilework.DoWork += new System.ComponentModel.DoWorkEventHandler(RecentFilework_DoWork);
                        RecentFilework.RunWorkerCompleted += new System.ComponentModel.RunWorkerCompletedEventHandler(RecentFilework_RunWorkerCompleted);
                        RecentFilework.WorkerSupportsCancellation = true;
                        RecentFilework.RunWorkerAsync();
                    }
                }
                else if (SearchHistory41.IsChecked == true) {
                    if (!SearchHistorywork.IsBusy) {
                        lbltotal1.Visibility = System.Windows.Visibility.Visible;
                        lbltype.Content = "Scanning -Search History File";
                        SearchHistorywork.DoWork += new System.ComponentModel.DoWorkEventHandler(SearchHistorywork_DoWork);
                        SearchHistorywork.RunWorkerCompleted += new System.ComponentModel.RunWorkerCompletedEventHandler(SearchHistorywork_RunWorkerCompleted);
                        SearchHistorywork.WorkerSupportsCancellation = true;
                        SearchHistorywork.RunWorkerAsync();
                    }
                }
                else if (Thumbnail51.IsChecked == true) {
                    if (!Thumbnailwork.IsBusy) {
                        lbltotal1.Visibility = System.Windows.Visibility.Visible;
                        lbltype.Content = "Scanning -Thumbnail File";
                        Thumbnailwork.DoWork += new System.ComponentModel.DoWorkEventHandler(Thumbnailwork_DoWork);
                        Thumbnailwork.RunWorkerCompleted += new System.ComponentModel.RunWorkerCompletedEventHandler(Thumbnailwork_RunWorkerCompleted);
                        Thumbnailwork.WorkerSupportsCancellation = true;
                        Thumbnailwork.RunWorkerAsync();
                    }
                }
                else if (DocumentHistory51.IsChecked == true) {
                    if (!DocumentHistorywork.IsBusy) {
                        lbltotal1.Visibility = System.Windows.Visibility.Visible;
                        lbltype.Content = "Scanning - Document History";
                        DocumentHistorywork.DoWork += new System.ComponentModel.DoWorkEventHandler(DocumentHistorywork_DoWork);
                        DocumentHistorywork.RunWorkerCompleted += new System.ComponentModel.RunWorkerCompletedEventHandler(DocumentHistorywork_RunWorkerCompleted);
                        DocumentHistorywork.WorkerSupportsCancellation = true;
                        DocumentHistorywork.RunWorkerAsync();
                    }
                }
                else if (Shortcuts1111.IsChecked == true) {
                    if (!ApplicationShortcutswork.IsBusy) {
                        // From the Application Shortcuts box onward the branches make lbltotal2
                        // visible instead of lbltotal1, and this handler does not touch lbltotal1
                        // in these branches.
                        lbltotal2.Visibility = System.Windows.Visibility.Visible;
                        lbltype.Content = "Scanning -Application Shortcuts File";
                        ApplicationShortcutswork.DoWork += new System.ComponentModel.DoWorkEventHandler(ApplicationShortcutswork_DoWork);
                        ApplicationShortcutswork.RunWorkerCompleted += new System.ComponentModel.RunWorkerCompletedEventHandler(ApplicationShortcutswork_RunWorkerCompleted);
                        ApplicationShortcutswork.WorkerSupportsCancellation = true;
                        ApplicationShortcutswork.RunWorkerAsync();
                    }
                }
                else if (GameExplorer21.IsChecked == true) {
                    if (!GameExplorerwork.IsBusy) {
                        lbltotal2.Visibility = System.Windows.Visibility.Visible;
                        lbltype.Content = "Scanning -Game Explorer";
                        GameExplorerwork.DoWork += new System.ComponentModel.DoWorkEventHandler(GameExplorerwork_DoWork);
                        GameExplorerwork.RunWorkerCompleted += new System.ComponentModel.RunWorkerCompletedEventHandler(GameExplorerwork_RunWorkerCompleted);
                        GameExplorerwork.WorkerSupportsCancellation = true;
                        GameExplorerwork.RunWorkerAsync();
                    }
                }
                else if (CDBurnFolder211.IsChecked == true) {
                    if (!CDBurnStorageFolderwork.IsBusy) {
                        lbltotal2.Visibility = System.Windows.Visibility.Visible;
                        lbltype.Content = "Scanning -CD Burn Storage";
                        CDBurnStorageFolderwork.DoWork += new System.ComponentModel.DoWorkEventHandler(CDBurnStorageFolderwork_DoWork);
                        CDBurnStorageFolderwork.RunWorkerCompleted += new System.ComponentModel.RunWorkerCompletedEventHandler(CDBurnStorageFolderwork_RunWorkerCompleted);
                        CDBurnStorageFolderwork.WorkerSupportsCancellation = true;
                        CDBurnStorageFolderwork.RunWorkerAsync();
                    }
                }
                else if (OfflineWebpages311.IsChecked == true) {
                    if (!OfflineWebpageswork.IsBusy) {
                        lbltotal2.Visibility = System.Windows.Visibility.Visible;
                        lbltype.Content = "Scanning - Offline Web Pages";
                        OfflineWebpageswork.DoWork += new System.ComponentModel.DoWorkEventHandler(OfflineWebpageswork_DoWork);
                        OfflineWebpageswork.RunWorkerCompleted += new System.ComponentModel.RunWorkerCompletedEventHandler(OfflineWebpageswork_RunWorkerCompleted);
                        OfflineWebpageswork.WorkerSupportsCancellation = true;
                        OfflineWebpageswork.RunWorkerAsync();
                    }
                }
                else if (WordPadFile.IsChecked == true) {
                    // The WordPad box drives the worker named MSwordwork together with the
                    // MSwordwork_ handlers.
                    if (!MSwordwork.IsBusy) {
                        lbltotal2.Visibility = System.Windows.Visibility.Visible;
                        lbltype.Content = "Scanning - WordPad Recent File";
                        MSwordwork.DoWork += new System.ComponentModel.DoWorkEventHandler(MSwordwork_DoWork);
                        MSwordwork.RunWorkerCompleted += new System.ComponentModel.RunWorkerCompletedEventHandler(MSwordwork_RunWorkerCompleted);
                        MSwordwork.WorkerSupportsCancellation = true;
                        MSwordwork.RunWorkerAsync();
                    }
                }
                else if (MSConsole511.IsChecked == true) {
                    if (!MSManagementConsolework.IsBusy) {
                        lbltotal2.Visibility = System.Windows.Visibility.Visible;
                        lbltype.Content = "Scanning -MS Management Console";
                        MSManagementConsolework.DoWork += new System.ComponentModel.DoWorkEventHandler(MSManagementConsolework_DoWork);
                        MSManagementConsolework.RunWorkerCompleted += new System.ComponentModel.RunWorkerCompletedEventHandler(MSManagementConsolework_RunWorkerCompleted);
                        MSManagementConsolework.WorkerSupportsCancellation = true;
                        MSManagementConsolework.RunWorkerAsync();
                    }
                }
                else {
                    // Reached when none of the boxes from errorFile4 to MSConsole511 is checked.
                    // Unlike the other branches, Completework starts without an IsBusy check and
                    // without changing lbltype or a total label.
                    Completework.DoWork += new System.ComponentModel.DoWorkEventHandler(Completework_DoWork);
                    Completework.RunWorkerCompleted += new System.ComponentModel.RunWorkerCompletedEventHandler(Completework_RunWorkerCompleted);
                    Completework.WorkerSupportsCancellation = true;
                    Completework.RunWorkerAsync();
                }
            }
        }

        /// <summary>
        /// Counts the files under the CBSLogs folder on the worker thread and reports each one to
        /// the UI. It touches no control directly, since WPF controls may only be used from their
        /// own thread, and it never checks for cancellation, so once started it lists the whole
        /// folder.
        /// </summary>
        private void CBSClean_DoWork(object sender, System.ComponentModel.DoWorkEventArgs e) {
            try {
                // i and filecount both go up by one per file and so always hold the same value; i1
                // and j stay 0 for the whole loop.
                int i = 0;
                int i1 = 0;
                int filecount = 0;
                int j = 0;
                // If the folder is missing, nothing is posted at all, so CBScount and
                // systemfiletotal4 keep whatever values they held before.
                if (System.IO.Directory.Exists(CBSLogs)) {
                    // GetFiles with AllDirectories returns the full path of every file in the
                    // folder and all its subfolders as one array. It throws if any folder cannot
                    // be read, which sends control to the catch below.
                    System.Collections.Generic.IEnumerable<string> files = System.IO.Directory.GetFiles(CBSLogs, "*.*", System.IO.SearchOption.AllDirectories);
                    // An empty folder goes to the else branch, which posts the reset instead of
                    // any per-file update.
                    if (System.Linq.Enumerable.Count(files) != 0) {
                        foreach (string file in files) {
                            // f1 is only the name part, e.g. a.log for a path ending in
                            // \sub\a.log. The OnFile callback receives it but shows the full path
                            // instead.
                            string f1 = System.IO.Path.GetFileName(file);
                            i = (i + 1);
                            // Sleeping 5 ms per file makes the listing take at least five
                            // milliseconds times the file count, e.g. at least two seconds for 400
                            // files, and spaces out the posted updates.
                            System.Threading.Thread.Sleep(5);
                            filecount = filecount + 1;
                            double size = 0d;
                            // BeginInvoke queues the call and returns at once. The arguments map
                            // by position onto CBSWorkerCleanOnFile: i to i, file to file, f1 to f1,
                            // i1 to pro, j to pro1, filecount to filecount, and size to
                            // size. The shown "filecount" is therefore the running item number (3
                            // for the third file), and size always gets 0. The delegate must take
                            // these seven values in this order and type, or the call fails on the
                            // UI thread.
                            this.filelode.Dispatcher.BeginInvoke(System.Windows.Threading.DispatcherPriority.Normal, new NamedFileUpdate(this.CBSWorkerCleanOnFile), i, new object[] {
                                        file,
                                        f1,
                                        i1,
                                        j,
                                        filecount,
                                        size});
                        }
                    }
                    else {
                        // The value 1 sent here is ignored by CBSWorkerCleanOnEmpty, which resets
                        // to 0 regardless.
                        int empty = 1;
                        this.filelode.Dispatcher.BeginInvoke(System.Windows.Threading.DispatcherPriority.Normal, new StepUpdate(this.CBSWorkerCleanOnEmpty), empty);
                    }
                }
            }
            catch (System.Exception) {
                // Any exception, e.g. from GetFiles on a folder without access, resets the count
                // to 0. Per-file updates posted before the failure are queued ahead of this one at
                // the same priority, so the label still ends at 0.
                int i = 1;
                this.filelode.Dispatcher.BeginInvoke(System.Windows.Threading.DispatcherPriority.Normal, new StepUpdate(this.CBSWorkerCleanOnEmpty), i);
            }
        }

        /// <summary>
        /// Runs on the UI thread once for each posted file, and the last queued call wins. For a
        /// folder with 3 files the calls carry 1, 2 and 3, leaving CBScount showing "3" and
        /// systemfiletotal4 equal to 3, the file total. The parameters i, f1, pro, pro1 and size
        /// are not used here.
        /// </summary>
        private void CBSWorkerCleanOnFile(int i, string file, string f1, int pro, int pro1, int filecount, double size) {
            this.CBScount.Content = filecount.ToString();
            this.systemfiletotal4 = filecount;
            // lblfile shows the full path of the file just counted; the error reporting scan
            // writes to the same label.
            this.lblfile.Content = file;
        }

        /// <summary>
        /// Resets the CBS count, and the argument is unused. CBScount gets the int 0 rather than a
        /// string, and the label displays it as 0.
        /// </summary>
        private void CBSWorkerCleanOnEmpty(int i) {
            this.CBScount.Content = 0;
            this.systemfiletotal4 = 0;
        }

        /// <summary>
        /// Runs the same chain as after the CBS step, started one position later. The Windows Error
        /// Reporting box is not checked again, so the scan continues from Windows Update onward.
        /// </summary>
        private void ErrorReportingWorkerClean_RunWorkerCompleted(object sender, System.ComponentModel.RunWorkerCompletedEventArgs e) {
            // Cancelled is true when ErrorReportingClean_DoWork set e.Cancel after seeing a
            // pending cancel on tempWorkerClean; in that case no further scan and no Completework
            // start.
            if (!e.Cancelled) {
                // As before, a null IsChecked counts as unchecked, and a busy Windows Update
                // worker stops the chain here just as in the CBS handler.
                if (WindowsFile5.IsChecked == true) {
                    if (!WindowsUpdatework.IsBusy) {
                        lbltotal1.Visibility = System.Windows.Visibility.Visible;
                        lbltype.Content = "Scanning - Windows Update File";
                        WindowsUpdatework.DoWork += new System.ComponentModel.DoWorkEventHandler(WindowsupdateClean_DoWork);
                        WindowsUpdatework.RunWorkerCompleted += new System.ComponentModel.RunWorkerCompletedEventHandler(WindowsupdateWorkerClean_RunWorkerCompleted);
                        WindowsUpdatework.WorkerSupportsCancellation = true;
                        WindowsUpdatework.RunWorkerAsync();
                    }
                }
                else if (FeedsCache11.IsChecked == true) {
                    if (!FeedsCachework.IsBusy) {
                        lbltotal1.Visibility = System.Windows.Visibility.Visible;
                        lbltype.Content = "Scanning - Feeds Cache File";
                        FeedsCachework.DoWork += new System.ComponentModel.DoWorkEventHandler(FeedsCachework_DoWork);
                        FeedsCachework.RunWorkerCompleted += new System.ComponentModel.RunWorkerCompletedEventHandler(FeedsCachework_RunWorkerCompleted);
                        FeedsCachework.WorkerSupportsCancellation = true;
                        FeedsCachework.RunWorkerAsync();
                    }
                }
                else if (NetworkConnections11.IsChecked == true) {
                    if (!RecentNetworkConnectionswork.IsBusy) {
                        lbltotal1.Visibility = System.Windows.Visibility.Visible;
                        lbltype.Content = "Scanning - Recent Network Connections File";
                        RecentNetworkConnectionswork.DoWork += new System.ComponentModel.DoWorkEventHandler(RecentNetworkConnectionswork_DoWork);
                        RecentNetworkConnectionswork.RunWorkerCompleted += new System.ComponentModel.RunWorkerCompletedEventHandler(RecentNetworkConnectionswork_RunWorkerCompleted);
                        RecentNetworkConnectionswork.WorkerSupportsCancellation = true;
                        RecentNetworkConnectionswork.RunWorkerAsync();
                    }
                }
                else if (RecentFile31.IsChecked == true) {
                    if (!RecentFilework.IsBusy) {
                        lbltotal1.Visibility = System.Windows.Visibility.Visible;
                        lbltype.Content = "Scanning -Recent File";
                        RecentFilework.DoWork += new System.ComponentModel.DoWorkEventHandler(RecentFilework_DoWork);
                        RecentFilework.RunWorkerCompleted += new System.ComponentModel.RunWorkerCompletedEventHandler(RecentFilework_RunWorkerCompleted);
                        RecentFilework.WorkerSupportsCancellation = true;
                        RecentFilework.RunWorkerAsync();
                    }
                }
                else if (SearchHistory41.IsChecked == true) {
                    if (!SearchHistorywork.IsBusy) {
                        lbltotal1.Visibility = System.Windows.Visibility.Visible;
                        lbltype.Content = "Scanning -Search History File";
                        SearchHistorywork.DoWork += new System.ComponentModel.DoWorkEventHandler(SearchHistorywork_DoWork);
                        SearchHistorywork.RunWorkerCompleted += new System.ComponentModel.RunWorkerCompletedEventHandler(SearchHistorywork_RunWorkerCompleted);
                        SearchHistorywork.WorkerSupportsCancellation = true;
                        SearchHistorywork.RunWorkerAsync();
                    }
                }
                else if (Thumbnail51.IsChecked == true) {
                    if (!Thumbnailwork.IsBusy) {
                        lbltotal1.Visibility = System.Windows.Visibility.Visible;
                        lbltype.Content = "Scanning -Thumbnail File";
                        Thumbnailwork.DoWork += new System.ComponentModel.DoWorkEventHandler(Thumbnailwork_DoWork);
                        Thumbnailwork.RunWorkerCompleted += new System.ComponentModel.RunWorkerCompletedEventHandler(Thumbnailwork_RunWorkerCompleted);
                        Thumbnailwork.WorkerSupportsCancellation = true;
                        Thumbnailwork.RunWorkerAsync();
                    }
                }
                else if (DocumentHistory51.IsChecked == true) {
                    if (!DocumentHistorywork.IsBusy) {
                        lbltotal1.Visibility = System.Windows.Visibility.Visible;
                        lbltype.Content = "Scanning - Document History";
                        DocumentHistorywork.DoWork += new System.ComponentModel.DoWorkEventHandler(DocumentHistorywork_DoWork);
                        DocumentHistorywork.RunWorkerCompleted += new System.ComponentModel.RunWorkerCompletedEventHandler(DocumentHistorywork_RunWorkerCompleted);
                        DocumentHistorywork.WorkerSupportsCancellation = true;
                        DocumentHistorywork.RunWorkerAsync();
                    }
                }
                else if (Shortcuts1111.IsChecked == true) {
                    if (!ApplicationShortcutswork.IsBusy) {
                        // As in the CBS handler, the branches from here on make lbltotal2 visible.
                        lbltotal2.Visibility = System.Windows.Visibility.Visible;
                        lbltype.Content = "Scanning -Application Shortcuts File";
                        ApplicationShortcutswork.DoWork += new System.ComponentModel.DoWorkEventHandler(ApplicationShortcutswork_DoWork);
                        ApplicationShortcutswork.RunWorkerCompleted += new System.ComponentModel.RunWorkerCompletedEventHandler(ApplicationShortcutswork_RunWorkerCompleted);
                        ApplicationShortcutswork.WorkerSupportsCancellation = true;
                        ApplicationShortcutswork.RunWorkerAsync();
                    }
                }
                else if (GameExplorer21.IsChecked == true) {
                    if (!GameExplorerwork.IsBusy) {
                        lbltotal2.Visibility = System.Windows.Visibility.Visible;
                        lbltype.Content = "Scanning -Game Explorer";
                        GameExplorerwork.DoWork += new System.ComponentModel.DoWorkEventHandler(GameExplorerwork_DoWork);
                        GameExplorerwork.RunWorkerCompleted += new System.ComponentModel.RunWorkerCompletedEventHandler(GameExplorerwork_RunWorkerCompleted);
                        GameExplorerwork.WorkerSupportsCancellation = true;
                        GameExplorerwork.RunWorkerAsync();
                    }
                }
                else if (CDBurnFolder211.IsChecked == true) {
                    if (!CDBurnStorageFolderwork.IsBusy) {
                        lbltotal2.Visibility = System.Windows.Visibility.Visible;
                        lbltype.Content = "Scanning -CD Burn Storage";
                        CDBurnStorageFolderwork.DoWork += new System.ComponentModel.DoWorkEventHandler(CDBurnStorageFolderwork_DoWork);
                        CDBurnStorageFolderwork.RunWorkerCompleted += new System.ComponentModel.RunWorkerCompletedEventHandler(CDBurnStorageFolderwork_RunWorkerCompleted);
                        CDBurnStorageFolderwork.WorkerSupportsCancellation = true;
                        CDBurnStorageFolderwork.RunWorkerAsync();
                    }
                }
                else if (OfflineWebpages311.IsChecked == true) {
                    if (!OfflineWebpageswork.IsBusy) {
                        lbltotal2.Visibility = System.Windows.Visibility.Visible;
                        lbltype.Content = "Scanning - Offline Web Pages";
                        OfflineWebpageswork.DoWork += new System.ComponentModel.DoWorkEventHandler(OfflineWebpageswork_DoWork);
                        OfflineWebpageswork.RunWorkerCompleted += new System.ComponentModel.RunWorkerCompletedEventHandler(OfflineWebpageswork_RunWorkerCompleted);
                        OfflineWebpageswork.WorkerSupportsCancellation = true;
                        OfflineWebpageswork.RunWorkerAsync();
                    }
                }
                else if (WordPadFile.IsChecked == true) {
                    if (!MSwordwork.IsBusy) {
                        lbltotal2.Visibility = System.Windows.Visibility.Visible;
                        lbltype.Content = "Scanning - WordPad Recent File";
                        MSwordwork.DoWork += new System.ComponentModel.DoWorkEventHandler(MSwordwork_DoWork);
                        MSwordwork.RunWorkerCompleted += new System.ComponentModel.RunWorkerCompletedEventHandler(MSwordwork_RunWorkerCompleted);
                        MSwordwork.WorkerSupportsCancellation = true;
                        MSwordwork.RunWorkerAsync();
                    }
                }
                else if (MSConsole511.IsChecked == true) {
                    if (!MSManagementConsolework.IsBusy) {
                        lbltotal2.Visibility = System.Windows.Visibility.Visible;
                        lbltype.Content = "Scanning -MS Management Console";
                        MSManagementConsolework.DoWork += new System.ComponentModel.DoWorkEventHandler(MSManagementConsolework_DoWork);
                        MSManagementConsolework.RunWorkerCompleted += new System.ComponentModel.RunWorkerCompletedEventHandler(MSManagementConsolework_RunWorkerCompleted);
                        MSManagementConsolework.WorkerSupportsCancellation = true;
                        MSManagementConsolework.RunWorkerAsync();
                    }
                }
                else {
                    // With no later box checked, the run ends by starting Completework, the same
                    // end point the CBS handler reaches.
                    Completework.DoWork += new System.ComponentModel.DoWorkEventHandler(Completework_DoWork);
                    Completework.RunWorkerCompleted += new System.ComponentModel.RunWorkerCompletedEventHandler(Completework_RunWorkerCompleted);
                    Completework.WorkerSupportsCancellation = true;
                    Completework.RunWorkerAsync();
                }
            }
        }

        /// <summary>
        /// Performs the same listing as CBSClean_DoWork but over the windowsErrorReporting folder.
        /// Its totals go to errorcount and systemfiletotal5, and it checks for cancellation on
        /// every file.
        /// </summary>
        private void ErrorReportingClean_DoWork(object sender, System.ComponentModel.DoWorkEventArgs e) {
            try {
                int i = 0;
                int i1 = 0;
                int filecount = 0;
                int j = 0;
                // A missing folder posts nothing, leaving errorcount and systemfiletotal5
                // unchanged.
                if (System.IO.Directory.Exists(windowsErrorReporting)) {
                    System.Collections.Generic.IEnumerable<string> files = System.IO.Directory.GetFiles(windowsErrorReporting, "*.*", System.IO.SearchOption.AllDirectories);
                    if (System.Linq.Enumerable.Count(files) != 0) {
                        foreach (string file in files) {
                            string f1 = System.IO.Path.GetFileName(file);
                            i = (i + 1);
                            System.Threading.Thread.Sleep(5);
                            filecount = filecount + 1;
                            double size = 0;
                            // The flag polled here belongs to tempWorkerClean. When it is set, the
                            // loop stops before posting the current file, and e.Cancel makes the
                            // completed handler see Cancelled and end the chain. Files already
                            // posted stay counted: if the flag is seen on the fifth file, only
                            // four updates were posted, so errorcount ends at 4.
                            if (this.tempWorkerClean.CancellationPending) {
                                e.Cancel = true;
                                return;
                            }
                            // Same positional mapping as the CBS scan: filecount lands in the filecount
                            // parameter and the constant 0 lands in size.
                            this.filelode.Dispatcher.BeginInvoke(System.Windows.Threading.DispatcherPriority.Normal, new NamedFileUpdate(this.ErrorReportingWorkerCleanOnFile), i, new object[] {
                                        file,
                                        f1,
                                        i1,
                                        j,
                                        filecount,
                                        size});
                        }
                    }
                    else {
                        // Empty folder: the 1 is ignored by the callback and the count is reset to
                        // 0.
                        int empty = 1;
                        this.filelode.Dispatcher.BeginInvoke(System.Windows.Threading.DispatcherPriority.Normal, new StepUpdate(this.ErrorReportingWorkerCleanOnEmpty), empty);
                    }
                }
            }
            catch (System.Exception) {
                // A failure while listing or looping resets errorcount to 0, and this reset is
                // queued after any updates already posted.
                int i = 1;
                this.filelode.Dispatcher.BeginInvoke(System.Windows.Threading.DispatcherPriority.Normal, new StepUpdate(this.ErrorReportingWorkerCleanOnEmpty), i);
            }
        }

        /// <summary>
        /// Applies one per-file update on the UI thread. As in the CBS callback, the last call
        /// leaves the total file count in both systemfiletotal5 and errorcount, e.g. 12 for a
        /// folder of 12 files.
        /// </summary>
        private void ErrorReportingWorkerCleanOnFile(int i, string file, string f1, int pro, int pro1, int filecount, double size) {
            this.systemfiletotal5 = filecount;
            this.errorcount.Content = filecount.ToString();
            this.lblfile.Content = file;
        }

        /// <summary>
        /// Resets the error reporting count to zero, and the argument is unused.
        /// </summary>
        private void ErrorReportingWorkerCleanOnEmpty(int i) {
            this.errorcount.Content = 0;
            this.systemfiletotal5 = 0;
        }
    }
}

#pragma warning restore 1591
