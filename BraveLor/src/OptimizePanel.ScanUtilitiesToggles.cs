/*
 * Scans four folders for the utilities group, counts their files for the panel's totals, loads and
 * stores the on/off toggles, and relaunches the program elevated when needed. Each scan runs on a
 * BackgroundWorker thread, lists every file under its folder and posts each count to the UI
 * through filelode's dispatcher, where it is stored in one utilityfiletotal field and shown in one
 * count label. The completion handlers chain the scans in a fixed order: OfflineWebpages, then
 * WordPad if its toggle is on, then the management console if its toggle is on, then Completework.
 * Completework only posts CompleteworkShow, which adds the six system, six windows and six utility
 * totals into the result labels. So every counter must be written before that summary runs,
 * because it reads the fields rather than the labels.
 */
using System;
using System.ComponentModel;
using System.IO;
using System.Linq;
using System.Security.Principal;
using System.Threading;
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
        /// <summary>
        /// Runs on the worker thread and never touches controls directly. It lists every file under
        /// CDBurn, including subfolders, and queues one UI update per file. If the folder is
        /// missing, holds no files or cannot be listed, it instead queues a single reset that puts
        /// the count back to 0.
        /// </summary>
        private void CDBurnStorageFolderwork_DoWork(object sender, DoWorkEventArgs e)
        {
            try
            {
                int index = 0;
                int pro = 0;
                int filecount = 0;
                int pro1 = 0;

                // Directory.Exists returns false rather than throwing for a missing folder or an
                // invalid path, so those cases take the reset branch below.
                if (Directory.Exists(CDBurn) == true)
                {
                    // The whole tree is listed before the loop starts. One unreadable subfolder
                    // makes GetFiles throw, so control jumps to the catch and no file of this
                    // folder is reported.
                    var files = Directory.GetFiles(CDBurn, "*.*", SearchOption.AllDirectories);
                    if (files.Count() != 0)
                    {
                        foreach (string file in files)
                        {
                            // Paces the scan so progress stays visible. At 5 ms per file, a folder
                            // of 400 files takes at least 2 seconds.
                            Thread.Sleep(5);

                            filecount = filecount + 1;
                            FileInfo ff = new FileInfo(file);
                            // A file listed earlier may be gone by now. It is then skipped without
                            // a UI update, though filecount has already moved on.
                            if (!ff.Exists)
                                continue;
                            double size = ff.Length;
                            // The flag is read from CBSLogswork. When it is set, e.Cancel marks
                            // this run as cancelled and the loop stops before posting the current
                            // file.
                            if (CBSLogswork.CancellationPending)
                            {
                                e.Cancel = true;
                                break;
                            }

                            // BeginInvoke passes index first and then the array items in order, so
                            // the label method receives i = index, file = file, pro = pro, pro1 =
                            // pro1, filecount = filecount and size = size. The count shown is
                            // therefore filecount, the running number of files reported so far.
                            filelode.Dispatcher.BeginInvoke(DispatcherPriority.Normal, new FileUpdate(CDBurnStorageFolderworkOnFile), index, new object[] { file, pro, pro1, filecount, size });
                        }
                    }
                    else
                    {
                        // The value is only there to fit the StepUpdate signature; the reset
                        // handler does not read it.
                        int i = 1;
                        filelode.Dispatcher.BeginInvoke(DispatcherPriority.Normal, new StepUpdate(CDBurnStorageFolderworkOnEmpty), i);
                    }
                }
                else
                {
                    int i = 1;
                    filelode.Dispatcher.BeginInvoke(DispatcherPriority.Normal, new StepUpdate(CDBurnStorageFolderworkOnEmpty), i);
                }
            }
            catch
            {
                // Updates queued before the failure run first, because Normal-priority dispatcher
                // items run in order. So the label and the group's count end at 0 even after some
                // files were reported.
                int i = 1;
                filelode.Dispatcher.BeginInvoke(DispatcherPriority.Normal, new StepUpdate(CDBurnStorageFolderworkOnEmpty), i);
            }

        }

        /// <summary>
        /// Runs on the UI thread once per file. Its filecount parameter holds the worker's filecount,
        /// so after the third file the label and utilityfiletotal3 read 3, and a folder of 12 files
        /// ends at 12.
        /// </summary>
        private void CDBurnStorageFolderworkOnFile(int i, string file, int pro, int pro1, int filecount, double size)
        {
            CDBurnFoldercount11.Content = filecount.ToString();
            utilityfiletotal3 = filecount;
            lblfile.Content = file;
        }
        /// <summary>
        /// Resets the label and utilityfiletotal3 together, so the totals count what the label
        /// shows.
        /// </summary>
        private void CDBurnStorageFolderworkOnEmpty(int i)
        {
            CDBurnFoldercount11.Content = "0";
            utilityfiletotal3 = 0;
        }

        /// <summary>
        /// Picks the next scan on the UI thread after the offline-pages scan ends. WordPad comes
        /// first, then the management console, and if neither toggle is on it goes straight to the
        /// summary. It reads the controls' current IsChecked values, so a toggle changed during the
        /// scan is respected. If the chosen worker is still busy, nothing is started and the chain
        /// stops here.
        /// </summary>
        private void OfflineWebpageswork_RunWorkerCompleted(object sender, RunWorkerCompletedEventArgs e)
        {
            // A cancelled scan starts nothing further, so the completion summary in
            // CompleteworkShow is never shown.
            if (e.Cancelled == false)
            {
                if (WordPadFile.IsChecked == true)
                {
                    // RunWorkerAsync throws InvalidOperationException on a worker that is already
                    // running, which this check avoids.
                    if (MSwordwork.IsBusy != true)
                    {
                        lbltype.Content = "Scanning - WordPad Recent File";
                        this.MSwordwork.DoWork += new DoWorkEventHandler(MSwordwork_DoWork);
                        this.MSwordwork.RunWorkerCompleted += new RunWorkerCompletedEventHandler(MSwordwork_RunWorkerCompleted);
                        // Without WorkerSupportsCancellation set to true, a CancelAsync call on
                        // this worker would throw InvalidOperationException.
                        this.MSwordwork.WorkerSupportsCancellation = true;
                        MSwordwork.RunWorkerAsync();
                    }
                }
                else if (MSConsole511.IsChecked == true)
                {
                    if (MSManagementConsolework.IsBusy != true)
                    {
                        lbltype.Content = "Scanning -MS Management Console";
                        this.MSManagementConsolework.DoWork += new DoWorkEventHandler(MSManagementConsolework_DoWork);
                        this.MSManagementConsolework.RunWorkerCompleted += new RunWorkerCompletedEventHandler(MSManagementConsolework_RunWorkerCompleted);
                        this.MSManagementConsolework.WorkerSupportsCancellation = true;
                        MSManagementConsolework.RunWorkerAsync();
                    }

                }
                else
                {
                    // No scan toggle is on, so the chain goes straight to the summary step.
                    this.Completework.DoWork += new DoWorkEventHandler(Completework_DoWork);
                    this.Completework.RunWorkerCompleted += new RunWorkerCompletedEventHandler(Completework_RunWorkerCompleted);
                    this.Completework.WorkerSupportsCancellation = true;
                    Completework.RunWorkerAsync();
                }

            }

            else
            {

            }
        }

        /// <summary>
        /// Same pattern as the CDBurn scan, applied to the OfflineWebpages folder. Its results go
        /// to OfflineWebpagescount11 and utilityfiletotal4. If it is cancelled, its completion
        /// handler starts no further scan.
        /// </summary>
        private void OfflineWebpageswork_DoWork(object sender, DoWorkEventArgs e)
        {
            try
            {
                int index = 0;
                int pro = 0;
                int filecount = 0;
                int pro1 = 0;

                if (Directory.Exists(OfflineWebpages) == true)
                {
                    var files = Directory.GetFiles(OfflineWebpages, "*.*", SearchOption.AllDirectories);
                    // An empty folder sends one reset, so a value left from an earlier run is
                    // cleared to 0.
                    if (files.Count() != 0)
                    {
                        foreach (string file in files)
                        {
                            Thread.Sleep(5);

                            filecount = filecount + 1;
                            FileInfo ff = new FileInfo(file);
                            if (!ff.Exists)
                                continue;
                            double size = ff.Length;
                            if (CBSLogswork.CancellationPending)
                            {
                                e.Cancel = true;
                                break;
                            }

                            // The values are boxed into the array at this moment, so each queued
                            // update keeps its own number. The third file's update still shows 3
                            // even if the loop has reached 5 by the time the dispatcher runs it.
                            filelode.Dispatcher.BeginInvoke(DispatcherPriority.Normal, new FileUpdate(OfflineWebpagesworkOnFile), index, new object[] { file, pro, pro1, filecount, size });
                        }
                    }
                    else
                    {
                        int i = 1;
                        filelode.Dispatcher.BeginInvoke(DispatcherPriority.Normal, new StepUpdate(OfflineWebpagesworkOnEmpty), i);
                    }
                }
                else
                {
                    int i = 1;
                    filelode.Dispatcher.BeginInvoke(DispatcherPriority.Normal, new StepUpdate(OfflineWebpagesworkOnEmpty), i);
                }
            }
            catch
            {
                // Any failure, such as access being denied partway through the listing, resets
                // this group's count to 0.
                int i = 1;
                filelode.Dispatcher.BeginInvoke(DispatcherPriority.Normal, new StepUpdate(OfflineWebpagesworkOnEmpty), i);
            }

        }

        /// <summary>
        /// The updates run in the order they were queued, so the last one leaves utilityfiletotal4
        /// equal to the worker's final filecount.
        /// </summary>
        private void OfflineWebpagesworkOnFile(int i, string file, int pro, int pro1, int filecount, double size)
        {
            OfflineWebpagescount11.Content = filecount.ToString();
            utilityfiletotal4 = filecount;
            lblfile.Content = file;
        }
        private void OfflineWebpagesworkOnEmpty(int i)
        {
            OfflineWebpagescount11.Content = "0";
            utilityfiletotal4 = 0;
        }

        /// <summary>
        /// Runs after the WordPad scan ends. It moves on to the management console scan if that
        /// toggle is on, and otherwise to the summary. A cancelled run starts nothing.
        /// </summary>
        private void MSwordwork_RunWorkerCompleted(object sender, RunWorkerCompletedEventArgs e)
        {
            if (e.Cancelled == false)
            {
                if (MSConsole511.IsChecked == true)
                {
                    if (MSManagementConsolework.IsBusy != true)
                    {
                        lbltype.Content = "Scanning -MS Management Console";
                        this.MSManagementConsolework.DoWork += new DoWorkEventHandler(MSManagementConsolework_DoWork);
                        this.MSManagementConsolework.RunWorkerCompleted += new RunWorkerCompletedEventHandler(MSManagementConsolework_RunWorkerCompleted);
                        this.MSManagementConsolework.WorkerSupportsCancellation = true;
                        MSManagementConsolework.RunWorkerAsync();
                    }

                }
                else
                {
                    this.Completework.DoWork += new DoWorkEventHandler(Completework_DoWork);
                    this.Completework.RunWorkerCompleted += new RunWorkerCompletedEventHandler(Completework_RunWorkerCompleted);
                    this.Completework.WorkerSupportsCancellation = true;
                    Completework.RunWorkerAsync();
                }

            }

            else
            {

            }

        }

        /// <summary>
        /// Scans the MSword folder with the same steps as the other folder scans. It fills
        /// WordPadFileListcount11 and utilityfiletotal5.
        /// </summary>
        private void MSwordwork_DoWork(object sender, DoWorkEventArgs e)
        {
            try
            {
                int index = 0;
                int pro = 0;
                int filecount = 0;
                int pro1 = 0;
                if (Directory.Exists(MSword) == true)
                {
                    var files = Directory.GetFiles(MSword, "*.*", SearchOption.AllDirectories);
                    if (files.Count() != 0)
                    {
                        foreach (string file in files)
                        {
                            Thread.Sleep(5);

                            filecount = filecount + 1;
                            FileInfo ff = new FileInfo(file);
                            if (!ff.Exists)
                                continue;
                            double size = ff.Length;
                            if (CBSLogswork.CancellationPending)
                            {
                                e.Cancel = true;
                                break;
                            }

                            // Index, pro and pro1 stay 0 throughout; only file and filecount
                            // change from one update to the next.
                            filelode.Dispatcher.BeginInvoke(DispatcherPriority.Normal, new FileUpdate(MSwordworkOnFile), index, new object[] { file, pro, pro1, filecount, size });
                        }
                    }
                    else
                    {
                        int i = 1;
                        filelode.Dispatcher.BeginInvoke(DispatcherPriority.Normal, new StepUpdate(MSwordworkOnEmpty), i);
                    }
                }
                else
                {
                    int i = 1;
                    filelode.Dispatcher.BeginInvoke(DispatcherPriority.Normal, new StepUpdate(MSwordworkOnEmpty), i);
                }
            }
            catch
            {
                int i = 1;
                filelode.Dispatcher.BeginInvoke(DispatcherPriority.Normal, new StepUpdate(MSwordworkOnEmpty), i);
            }

        }

        /// <summary>
        /// Sets the total before the label, unlike the other file handlers. Both lines run in one
        /// dispatcher item, so no reader on the UI thread sees one without the other.
        /// </summary>
        private void MSwordworkOnFile(int i, string file, int pro, int pro1, int filecount, double size)
        {
            utilityfiletotal5 = filecount;
            WordPadFileListcount11.Content = filecount.ToString();
            lblfile.Content = file;
        }
        private void MSwordworkOnEmpty(int i)
        {
            WordPadFileListcount11.Content = "0";
            utilityfiletotal5 = 0;
        }



        /// <summary>
        /// Runs after the last folder scan. It writes an interim utility total before the summary
        /// is requested. For example, utilityfiletotal1 to 6 of 0, 0, 12, 3, 2 and 5 give "22".
        /// CompleteworkShow later sums the same six fields again and overwrites this label.
        /// </summary>
        private void MSManagementConsolework_RunWorkerCompleted(object sender, RunWorkerCompletedEventArgs e)
        {

            if (e.Cancelled == false)
            {
                int total = utilityfiletotal1 + utilityfiletotal2 + utilityfiletotal3 + utilityfiletotal4 + utilityfiletotal5 + utilityfiletotal6;
                lbltotal2.Text = total.ToString();

                // If Completework is already running, no summary is requested from here.
                if (Completework.IsBusy != true)
                {
                    this.Completework.DoWork += new DoWorkEventHandler(Completework_DoWork);
                    this.Completework.RunWorkerCompleted += new RunWorkerCompletedEventHandler(Completework_RunWorkerCompleted);
                    this.Completework.WorkerSupportsCancellation = true;
                    Completework.RunWorkerAsync();
                }

            }

            else
            {

            }

        }

        /// <summary>
        /// Scans the MSManagementConsole folder. It fills MSConsolecount11 and utilityfiletotal6,
        /// the last utility counter the summary adds.
        /// </summary>
        private void MSManagementConsolework_DoWork(object sender, DoWorkEventArgs e)
        {
            try
            {
                int index = 0;
                int pro = 0;
                int filecount = 0;
                int pro1 = 0;

                if (Directory.Exists(MSManagementConsole) == true)
                {
                    var files = Directory.GetFiles(MSManagementConsole, "*.*", SearchOption.AllDirectories);
                    if (files.Count() != 0)
                    {
                        foreach (string file in files)
                        {
                            Thread.Sleep(5);

                            filecount = filecount + 1;
                            FileInfo ff = new FileInfo(file);
                            if (!ff.Exists)
                                continue;
                            double size = ff.Length;
                            // When the flag is set, MSManagementConsolework_RunWorkerCompleted
                            // sees Cancelled and skips both the interim total and the summary.
                            if (CBSLogswork.CancellationPending)
                            {
                                e.Cancel = true;
                                break;
                            }

                            filelode.Dispatcher.BeginInvoke(DispatcherPriority.Normal, new FileUpdate(MSManagementConsoleworkOnFile), index, new object[] { file, pro, pro1, filecount, size });
                        }
                    }
                    else
                    {
                        int i = 1;
                        filelode.Dispatcher.BeginInvoke(DispatcherPriority.Normal, new StepUpdate(MSManagementConsoleworkOnEmpty), i);
                    }
                }
                else
                {
                    int i = 1;
                    filelode.Dispatcher.BeginInvoke(DispatcherPriority.Normal, new StepUpdate(MSManagementConsoleworkOnEmpty), i);
                }
            }
            catch
            {
                int i = 1;
                filelode.Dispatcher.BeginInvoke(DispatcherPriority.Normal, new StepUpdate(MSManagementConsoleworkOnEmpty), i);
            }
        }

        private void MSManagementConsoleworkOnFile(int i, string file, int pro, int pro1, int filecount, double size)
        {
            // This total is one of the six summed by MSManagementConsolework_RunWorkerCompleted
            // and CompleteworkShow.
            utilityfiletotal6 = filecount;

            MSConsolecount11.Content = filecount.ToString();
            lblfile.Content = file;
        }
        private void MSManagementConsoleworkOnEmpty(int i)
        {
            MSConsolecount11.Content = "0";
            utilityfiletotal6 = 0;
        }

        /// <summary>
        /// Starts Completeworklast once Completework has finished. Completework's DoWork only
        /// queues the summary, so that dispatcher item may still be pending when this handler runs.
        /// </summary>
        private void Completework_RunWorkerCompleted(object sender, RunWorkerCompletedEventArgs e)
        {
            if (e.Cancelled == false)
            {
                if (Completeworklast.IsBusy != true)
                {
                    this.Completeworklast.DoWork += new DoWorkEventHandler(Completeworklast_DoWork);
                    this.Completeworklast.RunWorkerCompleted += new RunWorkerCompletedEventHandler(Completeworklast_RunWorkerCompleted);
                    this.Completeworklast.WorkerSupportsCancellation = true;
                    Completeworklast.RunWorkerAsync();
                }

            }

            else
            {

            }
        }

        /// <summary>
        /// Does no work of its own. It only hands the summary to the UI thread, because
        /// CompleteworkShow touches controls that may only be used on their owning thread.
        /// </summary>
        private void Completework_DoWork(object sender, DoWorkEventArgs e)
        {
            try
            {
                int i = 1;
                // The try covers only the queuing. An exception thrown inside CompleteworkShow
                // happens later on the UI thread, outside this handler.
                filelode.Dispatcher.BeginInvoke(DispatcherPriority.Normal, new StepUpdate(CompleteworkShow), i);
            }
            catch
            {

            }

        }


        /// <summary>
        /// Runs on the UI thread and builds the final result. Each of the three labels gets the sum
        /// of its six counters, for example six system counters of 2, 0, 5, 1, 0 and 2 give 10. It
        /// then stops the "main" storyboard; FindResource throws if no resource with that key is in
        /// scope, and the visibility and text changes after it then do not happen.
        /// </summary>
        private void CompleteworkShow(int i)
        {
            int total1 = systemfiletotal1 + systemfiletotal2 + systemfiletotal3 + systemfiletotal4 + systemfiletotal5 + systemfiletotal6;
            lbltotal.Text = total1.ToString();

            int total2 = windowsfiletotal1 + windowsfiletotal2 + windowsfiletotal3 + windowsfiletotal4 + windowsfiletotal5 + windowsfiletotal6;
            lbltotal1.Text = total2.ToString();

            int total3 = utilityfiletotal1 + utilityfiletotal2 + utilityfiletotal3 + utilityfiletotal4 + utilityfiletotal5 + utilityfiletotal6;
            lbltotal2.Text = total3.ToString();

            ((Storyboard)FindResource("main")).Stop();
            // Hiding the spinner and showing the fix button together switches the panel from its
            // scanning state to its result state.
            Circle1.Visibility = Visibility.Hidden;
            btnfix.Visibility = Visibility.Visible;
            imgprog1.Visibility = Visibility.Visible;
            btnfix.Visibility = Visibility.Visible;
            lbltype.Content = "Scan has been completed";
            // Parses the three label texts back to numbers. They were written from ints a few
            // lines earlier, so Convert.ToInt32 succeeds. With 10, 4 and 7 the line reads "Total
            // File 21 Found".
            int t = Convert.ToInt32(lbltotal.Text) + Convert.ToInt32(lbltotal1.Text) + Convert.ToInt32(lbltotal2.Text);
            lblfile.Content = "Total File " + t.ToString() + " Found";
        }

        /// <summary>
        /// Last link of the chain. No further worker is started from either branch.
        /// </summary>
        private void Completeworklast_RunWorkerCompleted(object sender, RunWorkerCompletedEventArgs e)
        {
            if (e.Cancelled == false)
            {

            }

            else
            {

            }
        }

        /// <summary>
        /// Runs on a worker thread and queues CompleteworklastShow on the UI thread with the value
        /// 2.
        /// </summary>
        private void Completeworklast_DoWork(object sender, DoWorkEventArgs e)
        {
            try
            {
                int i = 2;
                filelode.Dispatcher.BeginInvoke(DispatcherPriority.Normal, new StepUpdate(CompleteworklastShow), i);
            }
            catch
            {

            }

        }

        private void CompleteworklastShow(int i)
        {
            if (filelode.Items.Count > 0)
            {

            }

            else
            {

            }
        }

        /// <summary>
        /// Copies 18 saved settings into the matching toggles, each setting named like its control.
        /// Any exception is swallowed, so a failure partway leaves the toggles after that point
        /// unchanged.
        /// </summary>
        public void check()
        {
            try
            {
                // Assigning a new IsChecked value raises the Checked or Unchecked handlers below.
                // They write the same value back to the setting, so loading does not change any
                // saved choice.
                cheLogFile.IsChecked = BraveLor.Properties.Settings.Default.cheLogFile;
                Temporary.IsChecked = BraveLor.Properties.Settings.Default.Temporary;
                Prefetch2.IsChecked = BraveLor.Properties.Settings.Default.Prefetch2;
                CBSFile3.IsChecked = BraveLor.Properties.Settings.Default.CBSFile3;
                errorFile4.IsChecked = BraveLor.Properties.Settings.Default.errorFile4;
                WindowsFile5.IsChecked = BraveLor.Properties.Settings.Default.WindowsFile5;
                FeedsCache11.IsChecked = BraveLor.Properties.Settings.Default.FeedsCache11;
                NetworkConnections11.IsChecked = BraveLor.Properties.Settings.Default.NetworkConnections11;
                RecentFile31.IsChecked = BraveLor.Properties.Settings.Default.RecentFile31;
                SearchHistory41.IsChecked = BraveLor.Properties.Settings.Default.SearchHistory41;
                Thumbnail51.IsChecked = BraveLor.Properties.Settings.Default.Thumbnail51;
                DocumentHistory51.IsChecked = BraveLor.Properties.Settings.Default.DocumentHistory51;
                Shortcuts1111.IsChecked = BraveLor.Properties.Settings.Default.Shortcuts1111;
                GameExplorer21.IsChecked = BraveLor.Properties.Settings.Default.GameExplorer21;
                CDBurnFolder211.IsChecked = BraveLor.Properties.Settings.Default.CDBurnFolder211;
                OfflineWebpages311.IsChecked = BraveLor.Properties.Settings.Default.OfflineWebpages311;
                WordPadFile.IsChecked = BraveLor.Properties.Settings.Default.WordPadFile;
                MSConsole511.IsChecked = BraveLor.Properties.Settings.Default.MSConsole511;
            }
            catch
            {
            }
        }

        /// <summary>
        /// Each toggle handler keeps the control and its setting in step. The value stays in memory
        /// until a scan starts, which saves it (Activate_Click_2).
        /// </summary>
        private void ToggleButton_Checked_1(object sender, RoutedEventArgs e)
        {
            // The control is already checked when this event fires, so assigning true again raises
            // no second event and the handler does not recurse.
            cheLogFile.IsChecked = true;
            BraveLor.Properties.Settings.Default.cheLogFile = true;
        }

        private void ToggleButton_Unchecked_1(object sender, RoutedEventArgs e)
        {
            cheLogFile.IsChecked = false;
            BraveLor.Properties.Settings.Default.cheLogFile = false;
        }

        private void NetworkConnections11_Checked_1(object sender, RoutedEventArgs e)
        {
            NetworkConnections11.IsChecked = true;
            BraveLor.Properties.Settings.Default.NetworkConnections11 = true;
        }

        private void NetworkConnections11_Unchecked_1(object sender, RoutedEventArgs e)
        {
            NetworkConnections11.IsChecked = false;
            BraveLor.Properties.Settings.Default.NetworkConnections11 = false;
        }

        private void FeedsCache11_Checked_1(object sender, RoutedEventArgs e)
        {
            FeedsCache11.IsChecked = true;
            BraveLor.Properties.Settings.Default.FeedsCache11 = true;
        }

        private void FeedsCache11_Unchecked_1(object sender, RoutedEventArgs e)
        {
            FeedsCache11.IsChecked = false;
            BraveLor.Properties.Settings.Default.FeedsCache11 = false;
        }

        private void RecentFile31_Checked_1(object sender, RoutedEventArgs e)
        {
            RecentFile31.IsChecked = true;
            BraveLor.Properties.Settings.Default.RecentFile31 = true;
        }

        private void RecentFile31_Unchecked_1(object sender, RoutedEventArgs e)
        {
            RecentFile31.IsChecked = false;
            BraveLor.Properties.Settings.Default.RecentFile31 = false;
        }

        private void SearchHistory41_Checked_1(object sender, RoutedEventArgs e)
        {
            SearchHistory41.IsChecked = true;
            BraveLor.Properties.Settings.Default.SearchHistory41 = true;
        }

        private void SearchHistory41_Unchecked_1(object sender, RoutedEventArgs e)
        {
            SearchHistory41.IsChecked = false;
            BraveLor.Properties.Settings.Default.SearchHistory41 = false;
        }

        private void Thumbnail51_Checked_1(object sender, RoutedEventArgs e)
        {
            Thumbnail51.IsChecked = true;
            BraveLor.Properties.Settings.Default.Thumbnail51 = true;
        }

        private void Thumbnail51_Unchecked_1(object sender, RoutedEventArgs e)
        {
            Thumbnail51.IsChecked = false;
            BraveLor.Properties.Settings.Default.Thumbnail51 = false;
        }

        private void DocumentHistory51_Checked_1(object sender, RoutedEventArgs e)
        {
            DocumentHistory51.IsChecked = true;
            BraveLor.Properties.Settings.Default.DocumentHistory51 = true;
        }

        private void DocumentHistory51_Unchecked_1(object sender, RoutedEventArgs e)
        {
            DocumentHistory51.IsChecked = false;
            BraveLor.Properties.Settings.Default.DocumentHistory51 = false;
        }

        /// <summary>
        /// The handler name lacks the suffix, but it drives the GameExplorer21 control and the
        /// setting of the same name.
        /// </summary>
        private void GameExplorer_Checked_1(object sender, RoutedEventArgs e)
        {
            GameExplorer21.IsChecked = true;
            BraveLor.Properties.Settings.Default.GameExplorer21 = true;
        }

        private void GameExplorer_Unchecked_1(object sender, RoutedEventArgs e)
        {
            GameExplorer21.IsChecked = false;
            BraveLor.Properties.Settings.Default.GameExplorer21 = false;
        }

        private void Shortcuts1111_Checked_1(object sender, RoutedEventArgs e)
        {
            Shortcuts1111.IsChecked = true;
            BraveLor.Properties.Settings.Default.Shortcuts1111 = true;
        }

        private void Shortcuts1111_Unchecked_1(object sender, RoutedEventArgs e)
        {
            Shortcuts1111.IsChecked = false;
            BraveLor.Properties.Settings.Default.Shortcuts1111 = false;
        }

        /// <summary>
        /// Unlike WordPadFile and MSConsole511, this toggle is not read by any scan-chain handler
        /// in this class.
        /// </summary>
        private void CDBurnFolder211_Checked_1(object sender, RoutedEventArgs e)
        {
            CDBurnFolder211.IsChecked = true;
            BraveLor.Properties.Settings.Default.CDBurnFolder211 = true;
        }

        private void CDBurnFolder211_Unchecked_1(object sender, RoutedEventArgs e)
        {
            CDBurnFolder211.IsChecked = false;
            BraveLor.Properties.Settings.Default.CDBurnFolder211 = false;
        }

        private void OfflineWebpages311_Checked_1(object sender, RoutedEventArgs e)
        {
            OfflineWebpages311.IsChecked = true;
            BraveLor.Properties.Settings.Default.OfflineWebpages311 = true;
        }

        private void OfflineWebpages311_Unchecked_1(object sender, RoutedEventArgs e)
        {
            OfflineWebpages311.IsChecked = false;
            BraveLor.Properties.Settings.Default.OfflineWebpages311 = false;
        }

        /// <summary>
        /// MSManagementConsolework is started only while this control is checked when an earlier
        /// scan finishes. Turning it off makes the chain go straight to Completework.
        /// </summary>
        private void MSConsole511_Checked_1(object sender, RoutedEventArgs e)
        {
            MSConsole511.IsChecked = true;
            BraveLor.Properties.Settings.Default.MSConsole511 = true;
        }

        private void MSConsole511_Unchecked_1(object sender, RoutedEventArgs e)
        {
            MSConsole511.IsChecked = false;
            BraveLor.Properties.Settings.Default.MSConsole511 = false;
        }

        private void Temporary_Checked_1(object sender, RoutedEventArgs e)
        {
            Temporary.IsChecked = true;
            BraveLor.Properties.Settings.Default.Temporary = true;
        }

        private void Temporary_Unchecked_1(object sender, RoutedEventArgs e)
        {
            Temporary.IsChecked = false;
            BraveLor.Properties.Settings.Default.Temporary = false;
        }

        private void Prefetch2_Checked_1(object sender, RoutedEventArgs e)
        {
            Prefetch2.IsChecked = true;
            BraveLor.Properties.Settings.Default.Prefetch2 = true;
        }
        /// <summary>
        /// Makes sure the process runs elevated. If it is not, it starts a new copy of the entry
        /// assembly through the shell with the runas verb and ends this process. So a return from
        /// this method means the current process already has administrator rights. No command-line
        /// arguments are forwarded to the new copy.
        /// </summary>
        public static void RelaunchIfNotAdmin()
        {
            if (!IsUserAdministrator())
            {

                // Launch itself as administrator
                System.Diagnostics.ProcessStartInfo proc = new System.Diagnostics.ProcessStartInfo();
                proc.UseShellExecute = true;
                proc.WorkingDirectory = Environment.CurrentDirectory;
                proc.FileName = System.Reflection.Assembly.GetEntryAssembly().Location;
                // The runas verb takes effect only through shell execution, which is why
                // UseShellExecute is set above. It makes Windows ask for elevation before starting
                // the new copy.
                proc.Verb = "runas";

                try
                {
                    System.Diagnostics.Process.Start(proc);
                    // Exits right after the elevated copy starts, so only that copy stays running.
                    Environment.Exit(0);
                }
                catch (Exception)
                {
                    // Reached when the start fails, for example when the user declines the
                    // elevation prompt. The program still exits rather than running without
                    // rights.
                    Environment.Exit(0);
                }
            }
        }
        /// <summary>
        /// Checks whether the current Windows token belongs to the built-in Administrators role.
        /// Under UAC an administrator who has not elevated gets false. Any exception also gives
        /// false, which makes RelaunchIfNotAdmin try to elevate.
        /// </summary>
        public static bool IsUserAdministrator()
        {
            try
            {
                //get the currently logged in user
                WindowsIdentity user = WindowsIdentity.GetCurrent();
                WindowsPrincipal principal = new WindowsPrincipal(user);
                return principal.IsInRole(WindowsBuiltInRole.Administrator);
            }
            catch (UnauthorizedAccessException)
            {
                return false;
            }
            catch (Exception)
            {
                return false;
            }
        }
        /// <summary>
        /// Paired with Prefetch2_Checked_1, which sits above the elevation helpers.
        /// </summary>
        private void Prefetch2_Unchecked_1(object sender, RoutedEventArgs e)
        {
            Prefetch2.IsChecked = false;
            BraveLor.Properties.Settings.Default.Prefetch2 = false;
        }

        private void CBSFile3_Checked_1(object sender, RoutedEventArgs e)
        {
            CBSFile3.IsChecked = true;
            BraveLor.Properties.Settings.Default.CBSFile3 = true;
        }

        private void CBSFile3_Unchecked_1(object sender, RoutedEventArgs e)
        {
            CBSFile3.IsChecked = false;
            BraveLor.Properties.Settings.Default.CBSFile3 = false;
        }

        private void errorFile4_Checked_1(object sender, RoutedEventArgs e)
        {
            errorFile4.IsChecked = true;
            BraveLor.Properties.Settings.Default.errorFile4 = true;
        }

        private void errorFile4_Unchecked_1(object sender, RoutedEventArgs e)
        {
            errorFile4.IsChecked = false;
            BraveLor.Properties.Settings.Default.errorFile4 = false;
        }

        private void WindowsFile5_Checked_1(object sender, RoutedEventArgs e)
        {
            WindowsFile5.IsChecked = true;
            BraveLor.Properties.Settings.Default.WindowsFile5 = true;
        }

        private void WindowsFile5_Unchecked_1(object sender, RoutedEventArgs e)
        {
            WindowsFile5.IsChecked = false;
            BraveLor.Properties.Settings.Default.WindowsFile5 = false;
        }

        /// <summary>
        /// OfflineWebpageswork_RunWorkerCompleted reads this control rather than the setting. So
        /// turning it on sends the chain into the WordPad scan even before settings are saved.
        /// </summary>
        private void WordPadFile_Checked_1(object sender, RoutedEventArgs e)
        {
            WordPadFile.IsChecked = true;
            BraveLor.Properties.Settings.Default.WordPadFile = true;
        }

        private void WordPadFile_Unchecked_1(object sender, RoutedEventArgs e)
        {
            WordPadFile.IsChecked = false;
            BraveLor.Properties.Settings.Default.WordPadFile = false;
        }
    }
}
