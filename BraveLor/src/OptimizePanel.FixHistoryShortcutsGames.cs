/*
 * Passes every file found under a fixed series of folders to Quickscan.Filedeletepathwise, one
 * category at a time, through a chain of BackgroundWorkers. Each worker's DoWork lists its folder
 * recursively on a background thread and queues, for each file, an OnFile call on the UI
 * dispatcher; that call invokes Quickscan.Filedeletepathwise and bumps the running tallies kept in
 * the panel's text controls. Each RunWorkerCompleted handler advances the circular progress arc
 * and then starts the worker of the next category whose checkbox is ticked, so unticked categories
 * are skipped. When no later category is ticked, Completework1 is started instead. The static
 * folder paths and the counter controls are shared by every step of the chain.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Management;
using System.Security.Principal;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Forms;
using Microsoft.Win32;
using System.Threading;
using VTRegScan;
using System.ComponentModel;
using System.Windows.Threading;
using ICSharpCode.SharpZipLib.Zip;
using System.Data.SQLite;
using Application = System.Windows.Application;
using Button = System.Windows.Controls.Button;
using Label = System.Windows.Controls.Label;
using DataGrid = System.Windows.Controls.DataGrid;
using MessageBox = System.Windows.MessageBox;


namespace BraveLor
{
    /// <summary>
    /// Interaction logic for OptimizePanel.xaml
    /// </summary>
    public partial class OptimizePanel : System.Windows.Controls.UserControl

    {

        /// <summary>
        /// Folder roots for the categories, computed once when the class is first used: the current
        /// user's AppData and LocalAppData folders, plus the expanded %SYSTEMROOT% variable for
        /// offline pages. Each DoWork scans its root recursively. Because these fields are public
        /// and static, every OptimizePanel instance shares them.
        /// </summary>
        public static String DocumentHistory = Environment.GetFolderPath(Environment.SpecialFolder.ApplicationData) + "\\Microsoft\\Office\\Recent",
            ApplicationShortcuts = Environment.GetFolderPath(Environment.SpecialFolder.LocalApplicationData) + "\\Microsoft\\Windows\\Application Shortcuts",
            GameExplorer = Environment.GetFolderPath(Environment.SpecialFolder.LocalApplicationData) + "\\Microsoft\\Windows\\GameExplorer",
            CDBurn = Environment.GetFolderPath(Environment.SpecialFolder.LocalApplicationData) + "\\Microsoft\\Windows\\Burn\\Burn",
            OfflineWebpages = Environment.ExpandEnvironmentVariables("%SYSTEMROOT%") + "\\Offline Web Pages";

        /// <summary>
        /// Called when the document-history worker ends, on the thread that started it. DoWork
        /// catches its own exceptions, so a failed scan reaches this handler the same way a
        /// successful one does. The 70% step is always shown; only an uncancelled run goes on. The
        /// next step is the first ticked checkbox in the fixed order shortcuts, game explorer, CD
        /// burn, offline pages, WordPad, management console. If none is ticked, the chain jumps
        /// straight to Completework1.
        /// </summary>
        private void DocumentHistory1work_RunWorkerCompleted(object sender, RunWorkerCompletedEventArgs e)
        {

            // The arc angles in this chain follow angle = 3 × percent + 40. So 70% maps to 250,
            // and each 5% step adds 15 degrees, reaching 310 at 90%.
            circlepro.EndAngle = 250;
            lblpre.Content = "70%";

            // A cancelled run ends the chain here, yet the arc and label still show 70% because
            // they were set above.
            if (!e.Cancelled)
            {
                {
                    if (Shortcuts1111.IsChecked == true)
                    {
                        // RunWorkerAsync throws InvalidOperationException on a busy worker, so
                        // this check prevents that. If the worker is still running, nothing starts
                        // and the chain does not advance from this point.
                        if (!ApplicationShortcutswork1.IsBusy)
                        {
                            scanfiletype.Content = "Fix -Application Shortcuts File";
                            // The handlers are attached right before the start. The worker then
                            // runs ApplicationShortcuts1work_DoWork off the UI thread and reports
                            // to ApplicationShortcuts1work_RunWorkerCompleted, which carries the
                            // chain onward.
                            ApplicationShortcutswork1.DoWork += ApplicationShortcuts1work_DoWork;
                            ApplicationShortcutswork1.RunWorkerCompleted += ApplicationShortcuts1work_RunWorkerCompleted;
                            // Cancellation support must be enabled for CancelAsync on this worker
                            // to succeed; otherwise that call throws InvalidOperationException.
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
                        // Reached only when no later category is ticked. Complete1work_DoWork and
                        // its completion handler finish the sequence.
                        Completework1.DoWork += Complete1work_DoWork;
                        Completework1.RunWorkerCompleted += Complete1work_RunWorkerCompleted;
                        Completework1.WorkerSupportsCancellation = true;
                        Completework1.RunWorkerAsync();
                    }
                   

                }


            }

        }

        /// <summary>
        /// Runs on a worker thread, so it touches no control directly; all UI work goes through
        /// filelode's Dispatcher. It lists files under DocumentHistory and posts one
        /// DocumentHistory1workOnFile call per file that still exists. An empty or missing folder
        /// posts DocumentHistory1workOnEmpty with 1, and any exception posts it with 3.
        /// </summary>
        void DocumentHistory1work_DoWork(object sender, DoWorkEventArgs e)
        {
            try
            {

                // i, pro and pro1 stay 0 and are passed unchanged with every file. filecount is
                // the 1-based position of the file in the listing.
                int i = 0, pro = 0, pro1 = 0, filecount=0;
               

                if (Directory.Exists(DocumentHistory))
                {
                    // GetFiles builds the whole list before returning. An unreadable subfolder
                    // anywhere below the root throws here, and the catch block runs before any
                    // file of this group is posted.
                    IEnumerable<string> files = Directory.GetFiles(DocumentHistory, "*.*", SearchOption.AllDirectories);


                    // GetFiles returns an array, so Count() is just its length. Zero means the
                    // folder exists but holds no file at any depth.
                    if (files.Count() != 0)
                    {
                        foreach (string file in files)
                        {
                            // The 5 ms pause per file paces the posts to the dispatcher. For
                            // example, 200 files keep this loop busy for at least one second.
                            Thread.Sleep(5);

                            // The count rises before the existence check, so a vanished file still
                            // uses up a number. With files A, B, C and B gone, A is posted with 1
                            // and C with 3.
                            filecount = filecount + 1;

                            FileInfo _fileInfo = new FileInfo(file);

                            // A file that vanished after listing is passed over, and the rest of
                            // this group's files are still queued.
                            if (!_fileInfo.Exists)
                                continue;
                            // Length is a long, widened to double to fit the Action signature used
                            // for the post.
                            double filesize = _fileInfo.Length;

                            // BeginInvoke queues the call and returns at once, so the worker never
                            // waits for the UI update. The posts share Normal priority and run on
                            // the UI thread in the order queued.
                            filelode.Dispatcher.BeginInvoke(DispatcherPriority.Normal, (Action<int, string, int, int, int, double>)DocumentHistory1workOnFile, i, file, pro, pro1, filecount, filesize);

                        }
                    }
                    else

                    {
                        int ii = 1;
                        // An existing but empty folder takes the same path, with the same value,
                        // as a missing one.
                        filelode.Dispatcher.BeginInvoke(DispatcherPriority.Normal, (Action<int>)DocumentHistory1workOnEmpty, ii);
                    }
                }
                else

                {
                    int ii = 1;
                    // A missing folder is not an error here; the chain still continues through
                    // RunWorkerCompleted.
                    filelode.Dispatcher.BeginInvoke(DispatcherPriority.Normal, (Action<int>)DocumentHistory1workOnEmpty, ii);
                }




            }
            catch
            {
                // 3 marks the failure path, while 1 marks an empty or absent folder. Files posted
                // before the exception stay queued and are still handled.
                int ii = 3;
                filelode.Dispatcher.BeginInvoke(DispatcherPriority.Normal, (Action<int>)DocumentHistory1workOnEmpty, ii);
            }
        }
        // Call function
        void DocumentHistory1workOnFile(int i, string file, int pro, int pro1, int filecount, double size)
        {

            String filename = file;


            // Runs on the UI thread for one file. The result of Quickscan.Filedeletepathwise
            // decides which tally moves. A result of 0 bumps only windowsfilecountused. Any other
            // value adds the path to tempfilelistbox, shows it in txtfile, and bumps both
            // DocumentHistorycount11 and windowsfilecount.
            int a = Quickscan.Filedeletepathwise(filename);

            if (a == 0)
            {
                // The counter lives only in the control's text, so the text must parse as an
                // integer. For example, "4" becomes "5"; empty or non-numeric text makes
                // Convert.ToInt32 throw on the UI thread.
                int j = Convert.ToInt32(windowsfilecountused.Text) + 1;
                windowsfilecountused.Text = j.ToString();
            }
            else
            {
                // tempfilelistbox collects paths from every category, so it accumulates across the
                // whole chain.
                tempfilelistbox.Items.Add(filename);
                txtfile.Text = filename;
                // Each call in this branch adds one to the category counter and one to
                // windowsfilecount.
                int count = Convert.ToInt32(DocumentHistorycount11.Text) + 1;
                DocumentHistorycount11.Text = count.ToString();

                int j = Convert.ToInt32(windowsfilecount.Text) + 1;
                windowsfilecount.Text = j.ToString();
            }


        }
        /// <summary>
        /// Posted for an empty, absent or failed scan. Its body is empty, so those cases leave
        /// every counter unchanged.
        /// </summary>
        void DocumentHistory1workOnEmpty(int i)
        {


        }

        /// <summary>
        /// Second link of the chain, at 75%. It considers only the categories after application
        /// shortcuts, in the same order, so it never restarts an earlier step.
        /// </summary>
        private void ApplicationShortcuts1work_RunWorkerCompleted(object sender, RunWorkerCompletedEventArgs e)     
        {
          

            // 265 is 3 × 75 + 40 under the arc formula.
            circlepro.EndAngle = 265;
            lblpre.Content = "75%";

            // As before, cancellation stops the chain after the progress step is shown.
            if (!e.Cancelled)
            {
                {
                    if (GameExplorer21.IsChecked == true)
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
                        Completework1.DoWork += Complete1work_DoWork;
                        Completework1.RunWorkerCompleted += Complete1work_RunWorkerCompleted;
                        Completework1.WorkerSupportsCancellation = true;
                        Completework1.RunWorkerAsync();
                    }
                }







            }
            

        }
        /// <summary>
        /// The same scan as the document-history worker, over ApplicationShortcuts, with results
        /// sent to ApplicationShortcuts1workOnFile. Every non-file outcome here posts the value 1,
        /// including the catch path.
        /// </summary>
        void ApplicationShortcuts1work_DoWork(object sender, DoWorkEventArgs e)
        {
            try
            {
                int i = 0, pro = 0, pro1 = 0, filecount = 0;
               

                if (Directory.Exists(ApplicationShortcuts))
                {
                    // An access failure in any subfolder drops the whole listing into the catch
                    // block.
                    IEnumerable<string> files = Directory.GetFiles(ApplicationShortcuts, "*.*", SearchOption.AllDirectories);


                    if (files.Count() != 0)
                    {
                        foreach (string file in files)
                        {
                            // Same 5 ms pacing per file as the other workers.
                            Thread.Sleep(5);

                            // Counted before the existence check, so skipped files still advance
                            // the position.
                            filecount = filecount + 1;

                            FileInfo _fileInfo = new FileInfo(file);

                            // A file gone since the listing is skipped without posting anything.
                            if (!_fileInfo.Exists)
                                continue;
                            double filesize = _fileInfo.Length;

                            // Queued to the UI thread without waiting. The values are copied into
                            // the delegate arguments at this point.
                            filelode.Dispatcher.BeginInvoke(DispatcherPriority.Normal, (Action<int, string, int, int, int, double>)ApplicationShortcuts1workOnFile, i, file, pro, pro1, filecount, filesize);

                        }
                    }
                    else

                    {
                        int ii = 1;
                        filelode.Dispatcher.BeginInvoke(DispatcherPriority.Normal, (Action<int>)ApplicationShortcuts1workOnEmpty, ii);
                    }
                }
                else

                {
                    int ii = 1;
                    filelode.Dispatcher.BeginInvoke(DispatcherPriority.Normal, (Action<int>)ApplicationShortcutsworkOnEmpty, ii);
                }




            }
            catch
            {
                int ii = 1;
                filelode.Dispatcher.BeginInvoke(DispatcherPriority.Normal, (Action<int>)ApplicationShortcutsworkOnEmpty, ii);
            }
        }
        // Call function
        void ApplicationShortcuts1workOnFile(int i, string file, int pro, int pro1, int filecount, double size)
        {

            String filename = file;
          

            // Tallies go to utilityfilecount and utilityfilecountused. The game-explorer and
            // CD-burn steps add to these as well, so those totals sum all three categories. Only
            // Shortcutscount111 belongs to this category alone.
            int a = Quickscan.Filedeletepathwise(filename);

            if (a == 0)
            {
                int j = Convert.ToInt32(utilityfilecountused.Text) + 1;
                utilityfilecountused.Text = j.ToString();
            }
            else
            {
                tempfilelistbox.Items.Add(filename);
                txtfile.Text = filename;
                // As with every counter here, the control's text must hold an integer before the
                // increment.
                int count = Convert.ToInt32(Shortcutscount111.Text) + 1;
                Shortcutscount111.Text = count.ToString();

                int j = Convert.ToInt32(utilityfilecount.Text) + 1;
                utilityfilecount.Text = j.ToString();
            }


        }
        /// <summary>
        /// Its empty body leaves the counters as they are for an empty scan.
        /// </summary>
        void ApplicationShortcuts1workOnEmpty(int i)
        {


        }
        /// <summary>
        /// Third link, at 80%. Only CD burn, offline pages, WordPad and management console remain
        /// as candidates, tried in that order.
        /// </summary>
        private void GameExplorer1work_RunWorkerCompleted(object sender, RunWorkerCompletedEventArgs e)
        {
            // 280 is 3 × 80 + 40.
            circlepro.EndAngle = 280;
            lblpre.Content = "80%";

            // A cancelled game-explorer run leaves the arc at 80% and starts nothing further.
            if (!e.Cancelled)
            {
                {
                    if (CDBurnFolder211.IsChecked == true)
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
                        Completework1.DoWork += Complete1work_DoWork;
                        Completework1.RunWorkerCompleted += Complete1work_RunWorkerCompleted;
                        Completework1.WorkerSupportsCancellation = true;
                        Completework1.RunWorkerAsync();
                    }



                   
                }


            }
        }
        /// <summary>
        /// Scans GameExplorer the same way and feeds GameExplorer1workOnFile. Empty, missing and
        /// failed scans all post GameExplorer1workOnEmpty with 1.
        /// </summary>
        void GameExplorer1work_DoWork(object sender, DoWorkEventArgs e)
        {
            try
            {
                int i = 0, pro = 0, pro1 = 0, filecount = 0;

              

                if (Directory.Exists(GameExplorer))
                {
                    // The listing includes every subfolder, and an unreadable one sends control to
                    // the catch block.
                    IEnumerable<string> files = Directory.GetFiles(GameExplorer, "*.*", SearchOption.AllDirectories);


                    if (files.Count() != 0)
                    {
                        foreach (string file in files)
                        {
                            // Pacing pause before each file is counted and posted.
                            Thread.Sleep(5);

                            filecount = filecount + 1;

                            FileInfo _fileInfo = new FileInfo(file);

                            if (!_fileInfo.Exists)
                                continue;
                            double filesize = _fileInfo.Length;

                            // Posted in listing order, carrying the file's position and its size
                            // as a double.
                            filelode.Dispatcher.BeginInvoke(DispatcherPriority.Normal, (Action<int, string, int, int, int, double>)GameExplorer1workOnFile, i, file, pro, pro1, filecount, filesize);

                        }
                    }
                    else

                    {
                        int ii = 1;
                        filelode.Dispatcher.BeginInvoke(DispatcherPriority.Normal, (Action<int>)GameExplorer1workOnEmpty, ii);
                    }
                }
                else

                {
                    int ii = 1;
                    filelode.Dispatcher.BeginInvoke(DispatcherPriority.Normal, (Action<int>)GameExplorer1workOnEmpty, ii);
                }




            }
            catch
            {
                int ii = 1;
                filelode.Dispatcher.BeginInvoke(DispatcherPriority.Normal, (Action<int>)GameExplorer1workOnEmpty, ii);
            }
        }
        // Call function
        void GameExplorer1workOnFile(int i, string file, int pro, int pro1, int filecount, double size)
        {

            String filename = file;
         

            // A result of 0 counts the file in utilityfilecountused. Any other result lists it and
            // bumps GameExplorercount111 and utilityfilecount. Unlike the other OnFile methods,
            // this one leaves txtfile unchanged, so it keeps the path last shown by an earlier
            // category.
            int a = Quickscan.Filedeletepathwise(filename);

            if (a == 0)
            {
                int j = Convert.ToInt32(utilityfilecountused.Text) + 1;
                utilityfilecountused.Text = j.ToString();
            }
            else
            {
                tempfilelistbox.Items.Add(filename);

                int count = Convert.ToInt32(GameExplorercount111.Text) + 1;
                GameExplorercount111.Text = count.ToString();

                int j = Convert.ToInt32(utilityfilecount.Text) + 1;
                utilityfilecount.Text = j.ToString();
            }
           


        }
        /// <summary>
        /// Nothing is updated for an empty or failed game-explorer scan.
        /// </summary>
        void GameExplorer1workOnEmpty(int i)
        {


        }
        /// <summary>
        /// Fourth link, at 85%. Offline pages is tried first, then WordPad, then management
        /// console, then completion.
        /// </summary>
        private void CDBurnStorageFolder1work_RunWorkerCompleted(object sender, RunWorkerCompletedEventArgs e)
        {
            // 295 is 3 × 85 + 40.
            circlepro.EndAngle = 295;
            lblpre.Content = "85%";

            // Cancellation ends the chain with the arc left at 85%.
            if (!e.Cancelled)
            {
                {
                    if (OfflineWebpages311.IsChecked == true)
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
                        Completework1.DoWork += Complete1work_DoWork;
                        Completework1.RunWorkerCompleted += Complete1work_RunWorkerCompleted;
                        Completework1.WorkerSupportsCancellation = true;
                        Completework1.RunWorkerAsync();
                    }



                   
                }


            }
        }
        /// <summary>
        /// Scans CDBurn recursively and feeds CDBurnStorageFolder1workOnFile, one post per existing
        /// file.
        /// </summary>
        void CDBurnStorageFolder1work_DoWork(object sender, DoWorkEventArgs e)
        {
            try
            {
                int i = 0, pro = 0, pro1 = 0, filecount = 0;
               

                if (Directory.Exists(CDBurn))
                {
                    // The whole listing is built before the loop, so a mid-tree access error skips
                    // every file of this group.
                    IEnumerable<string> files = Directory.GetFiles(CDBurn, "*.*", SearchOption.AllDirectories);


                    if (files.Count() != 0)
                    {
                        foreach (string file in files)
                        {
                            // The same 5 ms pause per file as the other steps.
                            Thread.Sleep(5);

                            filecount = filecount + 1;

                            FileInfo _fileInfo = new FileInfo(file);

                            if (!_fileInfo.Exists)
                                continue;
                            double filesize = _fileInfo.Length;

                            // Queued to the UI thread. The loop keeps listing without waiting for
                            // each file to be handled.
                            filelode.Dispatcher.BeginInvoke(DispatcherPriority.Normal, (Action<int, string, int, int, int, double>)CDBurnStorageFolder1workOnFile, i, file, pro, pro1, filecount, filesize);

                        }
                    }
                    else

                    {
                        int ii = 1;
                        filelode.Dispatcher.BeginInvoke(DispatcherPriority.Normal, (Action<int>)CDBurnStorageFolder1workOnEmpty, ii);
                    }
                }
                else

                {
                    int ii = 1;
                    filelode.Dispatcher.BeginInvoke(DispatcherPriority.Normal, (Action<int>)CDBurnStorageFolder1workOnEmpty, ii);
                }




            }
            catch
            {
                int ii = 1;
                filelode.Dispatcher.BeginInvoke(DispatcherPriority.Normal, (Action<int>)GameExplorer1workOnEmpty, ii);
            }
        }
        // Call function
        void CDBurnStorageFolder1workOnFile(int i, string file, int pro, int pro1, int filecount, double size)
        {

            String filename = file;
           

            // Same tally rule as the other categories: 0 goes to utilityfilecountused. Any other
            // value lists the path, shows it in txtfile, and bumps CDBurnFoldercount111 and the
            // shared utilityfilecount.
            int a = Quickscan.Filedeletepathwise(filename);

            if (a == 0)
            {
                int j = Convert.ToInt32(utilityfilecountused.Text) + 1;
                utilityfilecountused.Text = j.ToString();
            }
            else
            {
                tempfilelistbox.Items.Add(filename);
                 txtfile.Text = filename;

                int count = Convert.ToInt32(CDBurnFoldercount111.Text) + 1;
                // Category counter for CD burn only, parsed from and written back to the control's
                // text.
                CDBurnFoldercount111.Text = count.ToString();

                int j = Convert.ToInt32(utilityfilecount.Text) + 1;
                utilityfilecount.Text = j.ToString();
            }
          

        }
        /// <summary>
        /// Empty handler, so an empty CD burn folder changes no counter.
        /// </summary>
        void CDBurnStorageFolder1workOnEmpty(int i)
        {


        }
        /// <summary>
        /// Fifth link, at 90%, the last step whose progress value is set in this part of the class.
        /// Only WordPad, management console or completion can follow.
        /// </summary>
        private void OfflineWebpages1work_RunWorkerCompleted(object sender, RunWorkerCompletedEventArgs e)
        {
            // 310 is 3 × 90 + 40.
            circlepro.EndAngle = 310;
            lblpre.Content = "90%";

            // A cancelled offline-pages run stops the chain at 90%.
            if (!e.Cancelled)
            {
                {
                    if (WordPadFile.IsChecked == true)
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
                        Completework1.DoWork += Complete1work_DoWork;
                        Completework1.RunWorkerCompleted += Complete1work_RunWorkerCompleted;
                        Completework1.WorkerSupportsCancellation = true;
                        Completework1.RunWorkerAsync();
                    }



                    
                }


            }
        }
        /// <summary>
        /// Scans the folder under %SYSTEMROOT% instead of the user profile, with the same flow as
        /// the other workers. Results go to OfflineWebpages1workOnFile, and empty, missing or
        /// failed scans go to OfflineWebpages1workOnEmpty. The catch block swallows any exception,
        /// so OfflineWebpages1work_RunWorkerCompleted still runs and the chain goes on.
        /// </summary>
        void OfflineWebpages1work_DoWork(object sender, DoWorkEventArgs e)
        {
            try
            {
                int i = 0, pro = 0, pro1 = 0, filecount = 0;

                

                // The expanded system root is resolved once, in the static field, not on each run.
                if (Directory.Exists(OfflineWebpages))
                {
                    // Listing under the system root can hit folders the user cannot read; that
                    // throws here and ends in the catch block.
                    IEnumerable<string> files = Directory.GetFiles(OfflineWebpages, "*.*", SearchOption.AllDirectories);


                    if (files.Count() != 0)
                    {
                        foreach (string file in files)
                        {
                            // 5 ms per file before each is counted and posted.
                            Thread.Sleep(5);

                            // Position counted before the existence check, matching the other
                            // workers.
                            filecount = filecount + 1;

                            FileInfo _fileInfo = new FileInfo(file);

                            if (!_fileInfo.Exists)
                                continue;
                            double filesize = _fileInfo.Length;

                            // Each existing file is handed to the UI thread with its position and
                            // size.
                            filelode.Dispatcher.BeginInvoke(DispatcherPriority.Normal, (Action<int, string, int, int, int, double>)OfflineWebpages1workOnFile, i, file, pro, pro1, filecount, filesize);

                        }
                    }
                    else

                    {
                        int ii = 1;
                        filelode.Dispatcher.BeginInvoke(DispatcherPriority.Normal, (Action<int>)OfflineWebpages1workOnEmpty, ii);
                    }
                }
                else

                {
                    int ii = 1;
                    filelode.Dispatcher.BeginInvoke(DispatcherPriority.Normal, (Action<int>)OfflineWebpages1workOnEmpty, ii);
                }




            }
            catch
            {
                // A failure posts the same value 1 as an empty or absent folder, so this step
                // cannot tell them apart.
                int ii = 1;
                filelode.Dispatcher.BeginInvoke(DispatcherPriority.Normal, (Action<int>)OfflineWebpages1workOnEmpty, ii);
            }
        }

    }
}
