/*
 * Deletes files for a chain of cleanup categories, running one BackgroundWorker at a time, and
 * keeps on-screen counters of the outcome. Each category's DoWork runs on a worker thread and
 * lists the matching files under its folder or folders. It then posts each path back to the UI
 * dispatcher, where an OnFile handler calls Quickscan.Filedeletepathwise and raises counters
 * according to the result. When a folder has no matching files, or the scan throws, an OnEmpty
 * handler zeroes that category's count label instead. Each RunWorkerCompleted handler advances the
 * progress arc, then starts the first later category whose box is checked, or Completework1 when
 * none is; the OnFile handlers all write the shared controls systemfilecount, systemfilecountused,
 * txtfile and tempfilelistbox.
 */
using System;
using System.ComponentModel;
using System.Data.SQLite;
using System.IO;
using System.Linq;
using System.Management;
using System.Security.AccessControl;
using System.Security.Principal;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Shapes;
using System.Windows.Threading;
using System.Threading;
using System.Windows.Media.Effects;
using System.Windows.Media.Animation;
using Microsoft.Expression.Shapes;
using System.Windows.Automation;
using System.Diagnostics.Eventing.Reader;
using System.Security.Cryptography;
using ICSharpCode.SharpZipLib.Zip;
using System.Windows.Forms;
using System.Xml.XPath;
using Microsoft.Win32;
using System.Runtime.CompilerServices;
using System.Security;
using System.Runtime.Serialization.Formatters;
using System.Runtime.Serialization.Json;

namespace BraveLor
{
    /// <summary>
    /// Interaction logic for OptimizePanel.xaml
    /// </summary>
    public partial class OptimizePanel : System.Windows.Controls.UserControl
    {
        /// <summary>
        /// Runs when the temp-file worker finishes and picks the next category from the else-if
        /// chain below. Only the first checked box in that order gets a worker here. The categories
        /// after it are reached when that worker's own completion handler makes the same kind of
        /// selection, as Prefetch1WorkerClean_RunWorkerCompleted does for the Prefetch worker.
        /// </summary>
        void temp1WorkerClean_RunWorkerCompleted(object sender, RunWorkerCompletedEventArgs e)
        {
           // The arc and percentage move to 52 and 12% before the Cancelled test, so they update
           // even when the chain stops at this step.
           circlepro.EndAngle = 52;
           lblpre.Content = "12%";
           // On cancellation neither a category worker nor Completework1 is started, so the run
           // ends here with no completion work.
           if ((e.Cancelled != true))
           {

               // The checks run top to bottom and the first checked box wins. For example, with
               // Prefetch2 and CBSFile3 unchecked and errorFile4 checked,
               // windowsErrorReportingwork1 starts and scanfiletype shows the error-reporting
               // label, while WindowsFile5 and every later box wait for a later completion
               // handler. A null IsChecked counts as unchecked.
               if (Prefetch2.IsChecked == true && Prefetch2.IsChecked != null)
               {
                   // If the chosen worker is already busy, nothing starts. The chain also does not
                   // fall through to the next checked category, because this else-if branch has
                   // already been taken.
                   if (prefetchwork1.IsBusy != true)
                   {
                       scanfiletype.Content = "Fix - Prefetch File";
                       // Both handlers are attached before RunWorkerAsync so that the worker has a
                       // body to run and its completion carries the chain on to the next category.
                       prefetchwork1.DoWork += new DoWorkEventHandler(Prefetch1Clean_DoWork);
                       prefetchwork1.RunWorkerCompleted += new RunWorkerCompletedEventHandler(Prefetch1WorkerClean_RunWorkerCompleted);
                       // WorkerSupportsCancellation lets CancelAsync be called on this worker;
                       // without it, CancelAsync throws InvalidOperationException.
                       prefetchwork1.WorkerSupportsCancellation = true;
                       prefetchwork1.RunWorkerAsync();
                   }
               }
               else if (CBSFile3.IsChecked == true && CBSFile3.IsChecked != null)
               {
                   // Reached only when Prefetch2 is unchecked. When Prefetch2 was checked, this
                   // same CBS worker is started later from Prefetch1WorkerClean_RunWorkerCompleted
                   // instead.
                   if (CBSLogswork1.IsBusy != true)
                   {
                       scanfiletype.Content = "Fix - CBSLog File";
                       CBSLogswork1.DoWork += new DoWorkEventHandler(CBS1Clean_DoWork);
                       CBSLogswork1.RunWorkerCompleted += new RunWorkerCompletedEventHandler(CBS1WorkerClean_RunWorkerCompleted);
                       CBSLogswork1.WorkerSupportsCancellation = true;
                       CBSLogswork1.RunWorkerAsync();
                   }
               }
               else if (errorFile4.IsChecked == true && errorFile4.IsChecked != null)
               {
                   if (windowsErrorReportingwork1.IsBusy != true)
                   {
                       scanfiletype.Content = "Fix - Windows Error Reporting File";
                       windowsErrorReportingwork1.DoWork += new DoWorkEventHandler(ErrorReporting1Clean_DoWork);
                       windowsErrorReportingwork1.RunWorkerCompleted += new RunWorkerCompletedEventHandler(ErrorReporting1WorkerClean_RunWorkerCompleted);
                       windowsErrorReportingwork1.WorkerSupportsCancellation = true;
                       windowsErrorReportingwork1.RunWorkerAsync();
                   }
               }
               else if (WindowsFile5.IsChecked == true && WindowsFile5.IsChecked != null)
               {
                   if (WindowsUpdatework1.IsBusy != true)
                   {
                       scanfiletype.Content = "Fix - Windows Update File";
                       WindowsUpdatework1.DoWork += new DoWorkEventHandler(Windowsupdate1Clean_DoWork);
                       WindowsUpdatework1.RunWorkerCompleted += new RunWorkerCompletedEventHandler(Windowsupdate1WorkerClean_RunWorkerCompleted);
                       WindowsUpdatework1.WorkerSupportsCancellation = true;
                       WindowsUpdatework1.RunWorkerAsync();
                   }
               }
               else if (FeedsCache11.IsChecked == true && FeedsCache11.IsChecked != null)
               {
                   if (FeedsCachework1.IsBusy != true)
                   {
                       scanfiletype.Content = "Fix - Feeds Cache File";
                       FeedsCachework1.DoWork += new DoWorkEventHandler(FeedsCache1work_DoWork);
                       FeedsCachework1.RunWorkerCompleted += new RunWorkerCompletedEventHandler(FeedsCache1work_RunWorkerCompleted);
                       FeedsCachework1.WorkerSupportsCancellation = true;
                       FeedsCachework1.RunWorkerAsync();
                   }
               }
               else if (NetworkConnections11.IsChecked == true && NetworkConnections11.IsChecked != null)
               {
                   if (RecentNetworkConnectionswork1.IsBusy != true)
                   {
                       scanfiletype.Content = "Fix - Recent Network Connections File";
                       RecentNetworkConnectionswork1.DoWork += new DoWorkEventHandler(RecentNetworkConnections1work_DoWork);
                       RecentNetworkConnectionswork1.RunWorkerCompleted += new RunWorkerCompletedEventHandler(RecentNetworkConnections1work_RunWorkerCompleted);
                       RecentNetworkConnectionswork1.WorkerSupportsCancellation = true;
                       RecentNetworkConnectionswork1.RunWorkerAsync();
                   }
               }
               else if (RecentFile31.IsChecked == true && RecentFile31.IsChecked != null)
               {
                   if (RecentFilework1.IsBusy != true)
                   {
                       scanfiletype.Content = "Fix -Recent File";
                       RecentFilework1.DoWork += new DoWorkEventHandler(RecentFile1work_DoWork);
                       RecentFilework1.RunWorkerCompleted += new RunWorkerCompletedEventHandler(RecentFile1work_RunWorkerCompleted);
                       RecentFilework1.WorkerSupportsCancellation = true;
                       RecentFilework1.RunWorkerAsync();
                   }
               }
               else if (SearchHistory41.IsChecked == true && SearchHistory41.IsChecked != null)
               {
                   if (SearchHistorywork1.IsBusy != true)
                   {
                       scanfiletype.Content = "Fix -Search History File";
                       SearchHistorywork1.DoWork += new DoWorkEventHandler(SearchHistory1work_DoWork);
                       SearchHistorywork1.RunWorkerCompleted += new RunWorkerCompletedEventHandler(SearchHistory1work_RunWorkerCompleted);
                       SearchHistorywork1.WorkerSupportsCancellation = true;
                       SearchHistorywork1.RunWorkerAsync();
                   }
               }
               else if (Thumbnail51.IsChecked == true && Thumbnail51.IsChecked != null)
               {
                   if (Thumbnailwork1.IsBusy != true)
                   {
                       scanfiletype.Content = "Fix -Thumbnail File";
                       Thumbnailwork1.DoWork += new DoWorkEventHandler(Thumbnail1work_DoWork);
                       Thumbnailwork1.RunWorkerCompleted += new RunWorkerCompletedEventHandler(Thumbnail1work_RunWorkerCompleted);
                       Thumbnailwork1.WorkerSupportsCancellation = true;
                       Thumbnailwork1.RunWorkerAsync();
                   }
               }
               else if (DocumentHistory51.IsChecked == true && DocumentHistory51.IsChecked != null)
               {
                   if (DocumentHistorywork1.IsBusy != true)
                   {
                       scanfiletype.Content = "Fix - Document History";
                       DocumentHistorywork1.DoWork += new DoWorkEventHandler(DocumentHistory1work_DoWork);
                       DocumentHistorywork1.RunWorkerCompleted += new RunWorkerCompletedEventHandler(DocumentHistory1work_RunWorkerCompleted);
                       DocumentHistorywork1.WorkerSupportsCancellation = true;
                       DocumentHistorywork1.RunWorkerAsync();
                   }
               }
               else if (Shortcuts1111.IsChecked == true && Shortcuts1111.IsChecked != null)
               {
                   if (ApplicationShortcutswork1.IsBusy != true)
                   {
                       scanfiletype.Content = "Fix -Application Shortcuts File";
                       ApplicationShortcutswork1.DoWork += new DoWorkEventHandler(ApplicationShortcuts1work_DoWork);
                       ApplicationShortcutswork1.RunWorkerCompleted += new RunWorkerCompletedEventHandler(ApplicationShortcuts1work_RunWorkerCompleted);
                       ApplicationShortcutswork1.WorkerSupportsCancellation = true;
                       ApplicationShortcutswork1.RunWorkerAsync();
                   }
               }
               else if (GameExplorer21.IsChecked == true && GameExplorer21.IsChecked != null)
               {
                   if (GameExplorerwork1.IsBusy != true)
                   {
                       scanfiletype.Content = "Fix -Game Explorer";
                       GameExplorerwork1.DoWork += new DoWorkEventHandler(GameExplorer1work_DoWork);
                       GameExplorerwork1.RunWorkerCompleted += new RunWorkerCompletedEventHandler(GameExplorer1work_RunWorkerCompleted);
                       GameExplorerwork1.WorkerSupportsCancellation = true;
                       GameExplorerwork1.RunWorkerAsync();
                   }
               }
               else if (CDBurnFolder211.IsChecked == true && CDBurnFolder211.IsChecked != null)
               {
                   if (CDBurnStorageFolderwork1.IsBusy != true)
                   {
                       scanfiletype.Content = "Fix -CD Burn Storage";
                       CDBurnStorageFolderwork1.DoWork += new DoWorkEventHandler(CDBurnStorageFolder1work_DoWork);
                       CDBurnStorageFolderwork1.RunWorkerCompleted += new RunWorkerCompletedEventHandler(CDBurnStorageFolder1work_RunWorkerCompleted);
                       CDBurnStorageFolderwork1.WorkerSupportsCancellation = true;
                       CDBurnStorageFolderwork1.RunWorkerAsync();
                   }
               }
               else if (OfflineWebpages311.IsChecked == true && OfflineWebpages311.IsChecked != null)
               {
                   if (OfflineWebpageswork1.IsBusy != true)
                   {
                       scanfiletype.Content = "Fix - Offline Web Pages";
                       OfflineWebpageswork1.DoWork += new DoWorkEventHandler(OfflineWebpages1work_DoWork);
                       OfflineWebpageswork1.RunWorkerCompleted += new RunWorkerCompletedEventHandler(OfflineWebpages1work_RunWorkerCompleted);
                       OfflineWebpageswork1.WorkerSupportsCancellation = true;
                       OfflineWebpageswork1.RunWorkerAsync();
                   }
               }
               else if (WordPadFile.IsChecked == true && WordPadFile.IsChecked != null)
               {
                   // The WordPadFile checkbox drives MSwordwork1 and the MSword1work handlers.
                   if (MSwordwork1.IsBusy != true)
                   {
                       scanfiletype.Content = "Fix - WordPad Recent File";
                       MSwordwork1.DoWork += new DoWorkEventHandler(MSword1work_DoWork);
                       MSwordwork1.RunWorkerCompleted += new RunWorkerCompletedEventHandler(MSword1work_RunWorkerCompleted);
                       MSwordwork1.WorkerSupportsCancellation = true;
                       MSwordwork1.RunWorkerAsync();
                   }
               }
               else if (MSConsole511.IsChecked == true && MSConsole511.IsChecked != null)
               {
                   if (MSManagementConsolework1.IsBusy != true)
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
                   // Reached when every box from Prefetch2 down to MSConsole511 is unchecked, so
                   // the run goes straight to Completework1 without any further category.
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
        /// Walks temp_file_path and then temp_file_path1 on the worker thread. Nothing is deleted
        /// here. Each path is posted to the dispatcher of filelode, and temp1WorkerCleanOnFile
        /// deletes it on the UI thread, so all control access stays on that thread.
        /// </summary>
        private void temp1WorkerClean_DoWork(object sender, DoWorkEventArgs e)
        {
            try
            {
                // i and pro both count queued files and are not reset between the two folders,
                // while j and pro1 stay 0 throughout. With 3 files in the first folder and 2 in
                // the second, the posts carry i and pro of 1 to 5.
                int i = 0;
                int j = 0;
                int pro = 0;
                int pro1 = 0;
                // A missing folder posts nothing, so the Temporarycount label keeps its previous
                // value; only an existing empty folder resets it.
                if (System.IO.Directory.Exists(temp_file_path))
                {
                    // GetFiles with AllDirectories builds the full array before the loop starts,
                    // and "*.*" matches every file name. If any subfolder cannot be read, GetFiles
                    // throws and no file of this folder is queued.
                    var Allfiles = from file in System.IO.Directory.GetFiles(temp_file_path, "*.*", System.IO.SearchOption.AllDirectories) select file;
                    // Count() only separates out the empty case; the foreach then walks the same
                    // array again.
                    if (Allfiles.Count() != 0)
                    {
                        foreach (string file in Allfiles)
                        {
                            string file1 = file;
                            // name is passed as the f1 argument, which temp1WorkerCleanOnFile does
                            // not read.
                            string name = System.IO.Path.GetFileName(file1);
                            i += 1;
                            // The 5 ms pause per file spaces out the posts to the UI queue, so 400
                            // files take at least 2 seconds of worker time.
                            Thread.Sleep(5);
                            pro = pro + 1;
                            double size = 0;
                            // Arguments bind to temp1WorkerCleanOnFile by position. j goes to its pro
                            // parameter, pro1 to pro1, pro to filecount, and size (always 0 here)
                            // to size.
                            filelode.Dispatcher.BeginInvoke(System.Windows.Threading.DispatcherPriority.Normal, new NamedFileUpdate(temp1WorkerCleanOnFile), i, file1, name, j, pro1, pro, size);
                        }
                    }
                    else
                    {
                        // The value passed is ignored by temp1WorkerCleanOnEmpty.
                        int i1 = 1;

                        // An empty folder resets Temporarycount to 0 instead of touching the
                        // per-file counters.
                        filelode.Dispatcher.BeginInvoke(System.Windows.Threading.DispatcherPriority.Normal, new StepUpdate(temp1WorkerCleanOnEmpty), i1);

                    }
                }
                // The second folder is scanned whether the first existed, was empty or held files,
                // and its files continue the numbering from the first.
                if (System.IO.Directory.Exists(temp_file_path1))
                {
                    var Allfiles = from file in System.IO.Directory.GetFiles(temp_file_path1, "*.*", System.IO.SearchOption.AllDirectories) select file;
                    if (Allfiles.Count() != 0)
                    {
                        foreach (string file in Allfiles)
                        {
                            string file1 = file;
                            string name = System.IO.Path.GetFileName(file1);

                            i += 1;
                            Thread.Sleep(5);
                            pro = pro + 1;
                            double size = 0;
                            filelode.Dispatcher.BeginInvoke(System.Windows.Threading.DispatcherPriority.Normal, new NamedFileUpdate(temp1WorkerCleanOnFile), i, file1, name, j, pro1, pro, size);
                        }
                    }
                    else
                    {
                        int i1 = 1;

                        // The reset happens even when the first folder queued files. Those files
                        // are counted in Temporarycount1, which this reset does not touch.
                        filelode.Dispatcher.BeginInvoke(System.Windows.Threading.DispatcherPriority.Normal, new StepUpdate(temp1WorkerCleanOnEmpty), i1);
                    }
                }
            }
            catch
            {
                // Any exception ends the whole scan, including files not yet queued and the second
                // folder. The handler then resets Temporarycount to 0. Files already queued are
                // still deleted by their dispatcher callbacks.
                int i1 = 1;

                // Because the exception is swallowed, the worker finishes without an error and
                // temp1WorkerClean_RunWorkerCompleted still moves on to the next category.
                filelode.Dispatcher.BeginInvoke(System.Windows.Threading.DispatcherPriority.Normal, new StepUpdate(temp1WorkerCleanOnEmpty), i1);
              }



        }
        /// <summary>
        /// Runs on the UI thread once for each queued path. Only file is read, so i, f1, pro, pro1,
        /// filecount and size have no effect on the outcome.
        /// </summary>
        private void temp1WorkerCleanOnFile(int i, string file, string f1, int pro, int pro1, int filecount, double size)
        {
            string file1 = file;
            // A result of 0 counts the file only in systemfilecountused. Any other value lists the
            // path and raises both Temporarycount1 and systemfilecount.
            int ii = Quickscan.Filedeletepathwise(file1);
            if (ii == 0)
            {
                // The counters round-trip through their Text, so each must hold integer text.
                // Convert.ToInt32 throws FormatException on empty or non-numeric text, and it does
                // so inside this dispatcher callback, outside the worker's try block.
                int count = Convert.ToInt32(systemfilecountused.Text) + 1;
                systemfilecountused.Text = count.ToString();
            }
            else
            {
                // tempfilelistbox grows by one item for each file in this branch, and txtfile
                // shows the most recent path.
                tempfilelistbox.Items.Add(file1);

                txtfile.Text = file1;
                int count = Convert.ToInt32(Temporarycount1.Text) + 1;
                Temporarycount1.Text = count.ToString();
                // systemfilecount is also raised by Prefetch1WorkerCleanOnFile. After 3 temp files
                // and 2 prefetch files reach this branch, it reads 5 more than it started with.
                Int32 count1 = Convert.ToInt32(systemfilecount.Text) + 1;
                systemfilecount.Text = count1.ToString();
            }
        }
        /// <summary>
        /// Zeroes the Content of the Temporarycount label with an int rather than a string.
        /// Temporarycount1, the per-file tally, is left as it is.
        /// </summary>
        private void temp1WorkerCleanOnEmpty(int i)
        {
            Temporarycount.Content = 0;
        }
        /// <summary>
        /// Continues the chain after the Prefetch worker, using the same selection rules as
        /// temp1WorkerClean_RunWorkerCompleted. It starts one category later, at CBSFile3, so the
        /// Prefetch worker is not run again.
        /// </summary>
        void Prefetch1WorkerClean_RunWorkerCompleted(object sender, RunWorkerCompletedEventArgs e)
        {
          // The arc at 67 and the label at 16% are set before the Cancelled test, so they show
          // even if the chain stops here.
          circlepro.EndAngle = 67;
          lblpre.Content = "16%";
          // A cancelled Prefetch run starts nothing further, not even Completework1.
          if ((e.Cancelled != true))
          {
              // From CBSFile3 onward this matches the temp handler: the first checked box wins,
              // and a null IsChecked counts as unchecked. A busy worker means nothing starts, with
              // no fall-through to the next box.
              if (CBSFile3.IsChecked == true && CBSFile3.IsChecked != null)
              {
                  if (CBSLogswork1.IsBusy != true)
                  {
                      scanfiletype.Content = "Fix - CBSLog File";
                      CBSLogswork1.DoWork += new DoWorkEventHandler(CBS1Clean_DoWork);
                      CBSLogswork1.RunWorkerCompleted += new RunWorkerCompletedEventHandler(CBS1WorkerClean_RunWorkerCompleted);
                      CBSLogswork1.WorkerSupportsCancellation = true;
                      CBSLogswork1.RunWorkerAsync();
                  }
              }
              else if (errorFile4.IsChecked == true && errorFile4.IsChecked != null)
              {
                  if (windowsErrorReportingwork1.IsBusy != true)
                  {
                      scanfiletype.Content = "Fix - Windows Error Reporting File";
                      windowsErrorReportingwork1.DoWork += new DoWorkEventHandler(ErrorReporting1Clean_DoWork);
                      windowsErrorReportingwork1.RunWorkerCompleted += new RunWorkerCompletedEventHandler(ErrorReporting1WorkerClean_RunWorkerCompleted);
                      windowsErrorReportingwork1.WorkerSupportsCancellation = true;
                      windowsErrorReportingwork1.RunWorkerAsync();
                  }
              }
              else if (WindowsFile5.IsChecked == true && WindowsFile5.IsChecked != null)
              {
                  if (WindowsUpdatework1.IsBusy != true)
                  {
                      scanfiletype.Content = "Fix - Windows Update File";
                      WindowsUpdatework1.DoWork += new DoWorkEventHandler(Windowsupdate1Clean_DoWork);
                      WindowsUpdatework1.RunWorkerCompleted += new RunWorkerCompletedEventHandler(Windowsupdate1WorkerClean_RunWorkerCompleted);
                      WindowsUpdatework1.WorkerSupportsCancellation = true;
                      WindowsUpdatework1.RunWorkerAsync();
                  }
              }
              else if (FeedsCache11.IsChecked == true && FeedsCache11.IsChecked != null)
              {
                  if (FeedsCachework1.IsBusy != true)
                  {
                      scanfiletype.Content = "Fix - Feeds Cache File";
                      FeedsCachework1.DoWork += new DoWorkEventHandler(FeedsCache1work_DoWork);
                      FeedsCachework1.RunWorkerCompleted += new RunWorkerCompletedEventHandler(FeedsCache1work_RunWorkerCompleted);
                      FeedsCachework1.WorkerSupportsCancellation = true;
                      FeedsCachework1.RunWorkerAsync();
                  }
              }
              else if (NetworkConnections11.IsChecked == true && NetworkConnections11.IsChecked != null)
              {
                  if (RecentNetworkConnectionswork1.IsBusy != true)
                  {
                      scanfiletype.Content = "Fix - Recent Network Connections File";
                      RecentNetworkConnectionswork1.DoWork += new DoWorkEventHandler(RecentNetworkConnections1work_DoWork);
                      RecentNetworkConnectionswork1.RunWorkerCompleted += new RunWorkerCompletedEventHandler(RecentNetworkConnections1work_RunWorkerCompleted);
                      RecentNetworkConnectionswork1.WorkerSupportsCancellation = true;
                      RecentNetworkConnectionswork1.RunWorkerAsync();
                  }
              }
              else if (RecentFile31.IsChecked == true && RecentFile31.IsChecked != null)
              {
                  if (RecentFilework1.IsBusy != true)
                  {
                      scanfiletype.Content = "Fix -Recent File";
                      RecentFilework1.DoWork += new DoWorkEventHandler(RecentFile1work_DoWork);
                      RecentFilework1.RunWorkerCompleted += new RunWorkerCompletedEventHandler(RecentFile1work_RunWorkerCompleted);
                      RecentFilework1.WorkerSupportsCancellation = true;
                      RecentFilework1.RunWorkerAsync();
                  }
              }
              else if (SearchHistory41.IsChecked == true && SearchHistory41.IsChecked != null)
              {
                  if (SearchHistorywork1.IsBusy != true)
                  {
                      scanfiletype.Content = "Fix -Search History File";
                      SearchHistorywork1.DoWork += new DoWorkEventHandler(SearchHistory1work_DoWork);
                      SearchHistorywork1.RunWorkerCompleted += new RunWorkerCompletedEventHandler(SearchHistory1work_RunWorkerCompleted);
                      SearchHistorywork1.WorkerSupportsCancellation = true;
                      SearchHistorywork1.RunWorkerAsync();
                  }
              }
              else if (Thumbnail51.IsChecked == true && Thumbnail51.IsChecked != null)
              {
                  if (Thumbnailwork1.IsBusy != true)
                  {
                      scanfiletype.Content = "Fix -Thumbnail File";
                      Thumbnailwork1.DoWork += new DoWorkEventHandler(Thumbnail1work_DoWork);
                      Thumbnailwork1.RunWorkerCompleted += new RunWorkerCompletedEventHandler(Thumbnail1work_RunWorkerCompleted);
                      Thumbnailwork1.WorkerSupportsCancellation = true;
                      Thumbnailwork1.RunWorkerAsync();
                  }
              }
              else if (DocumentHistory51.IsChecked == true && DocumentHistory51.IsChecked != null)
              {
                  if (DocumentHistorywork1.IsBusy != true)
                  {
                      scanfiletype.Content = "Fix - Document History";
                      DocumentHistorywork1.DoWork += new DoWorkEventHandler(DocumentHistory1work_DoWork);
                      DocumentHistorywork1.RunWorkerCompleted += new RunWorkerCompletedEventHandler(DocumentHistory1work_RunWorkerCompleted);
                      DocumentHistorywork1.WorkerSupportsCancellation = true;
                      DocumentHistorywork1.RunWorkerAsync();
                  }
              }
              else if (Shortcuts1111.IsChecked == true && Shortcuts1111.IsChecked != null)
              {
                  if (ApplicationShortcutswork1.IsBusy != true)
                  {
                      scanfiletype.Content = "Fix -Application Shortcuts File";
                      ApplicationShortcutswork1.DoWork += new DoWorkEventHandler(ApplicationShortcuts1work_DoWork);
                      ApplicationShortcutswork1.RunWorkerCompleted += new RunWorkerCompletedEventHandler(ApplicationShortcuts1work_RunWorkerCompleted);
                      ApplicationShortcutswork1.WorkerSupportsCancellation = true;
                      ApplicationShortcutswork1.RunWorkerAsync();
                  }
              }
              else if (GameExplorer21.IsChecked == true && GameExplorer21.IsChecked != null)
              {
                  if (GameExplorerwork1.IsBusy != true)
                  {
                      scanfiletype.Content = "Fix -Game Explorer";
                      GameExplorerwork1.DoWork += new DoWorkEventHandler(GameExplorer1work_DoWork);
                      GameExplorerwork1.RunWorkerCompleted += new RunWorkerCompletedEventHandler(GameExplorer1work_RunWorkerCompleted);
                      GameExplorerwork1.WorkerSupportsCancellation = true;
                      GameExplorerwork1.RunWorkerAsync();
                  }
              }
              else if (CDBurnFolder211.IsChecked == true && CDBurnFolder211.IsChecked != null)
              {
                  if (CDBurnStorageFolderwork1.IsBusy != true)
                  {
                      scanfiletype.Content = "Fix -CD Burn Storage";
                      CDBurnStorageFolderwork1.DoWork += new DoWorkEventHandler(CDBurnStorageFolder1work_DoWork);
                      CDBurnStorageFolderwork1.RunWorkerCompleted += new RunWorkerCompletedEventHandler(CDBurnStorageFolder1work_RunWorkerCompleted);
                      CDBurnStorageFolderwork1.WorkerSupportsCancellation = true;
                      CDBurnStorageFolderwork1.RunWorkerAsync();
                  }
              }
              else if (OfflineWebpages311.IsChecked == true && OfflineWebpages311.IsChecked != null)
              {
                  if (OfflineWebpageswork1.IsBusy != true)
                  {
                      scanfiletype.Content = "Fix - Offline Web Pages";
                      OfflineWebpageswork1.DoWork += new DoWorkEventHandler(OfflineWebpages1work_DoWork);
                      OfflineWebpageswork1.RunWorkerCompleted += new RunWorkerCompletedEventHandler(OfflineWebpages1work_RunWorkerCompleted);
                      OfflineWebpageswork1.WorkerSupportsCancellation = true;
                      OfflineWebpageswork1.RunWorkerAsync();
                  }
              }
              else if (WordPadFile.IsChecked == true && WordPadFile.IsChecked != null)
              {
                  if (MSwordwork1.IsBusy != true)
                  {
                      scanfiletype.Content = "Fix - WordPad Recent File";
                      MSwordwork1.DoWork += new DoWorkEventHandler(MSword1work_DoWork);
                      MSwordwork1.RunWorkerCompleted += new RunWorkerCompletedEventHandler(MSword1work_RunWorkerCompleted);
                      MSwordwork1.WorkerSupportsCancellation = true;
                      MSwordwork1.RunWorkerAsync();
                  }
              }
              else if (MSConsole511.IsChecked == true && MSConsole511.IsChecked != null)
              {
                  if (MSManagementConsolework1.IsBusy != true)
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
                  // Reached when every box from CBSFile3 to MSConsole511 is unchecked, for example
                  // when Prefetch2 was the only category left to run.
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
        /// Scans the prefetch folder on the worker thread and posts each matching path to
        /// Prefetch1WorkerCleanOnFile through the dispatcher of filelode. Only one folder is
        /// scanned, so when it is missing nothing is posted and Prefetchcount keeps its value.
        /// </summary>
        private void Prefetch1Clean_DoWork(object sender, DoWorkEventArgs e)
        {
          try
          {
              // i and pro climb together by 1 for each queued file, while j and pro1 stay 0. With
              // 4 .pf files the posts carry 1, 2, 3 and 4.
              int i=0;int j=0;
              int pro = 0;
              int pro1 = 0;
              if (System.IO.Directory.Exists(prefetch))
              {
                  // Only names ending in .pf are listed, across every subfolder, and other files
                  // are never queued. An unreadable subfolder makes GetFiles throw before any file
                  // is posted.
                  var Allfiles = from file in System.IO.Directory.GetFiles(prefetch, "*.pf", System.IO.SearchOption.AllDirectories) select file;
                  if (Allfiles.Count() != 0)
                  {
                      foreach (string file in Allfiles)
                      {
                          string name = System.IO.Path.GetFileName(file);
                          i += 1;
                          // At 5 ms per file, 200 files take at least a second before this worker
                          // can complete.
                          Thread.Sleep(5);
                          pro = pro + 1;
                          double size = 0;
                          // Arguments bind by position to Prefetch1WorkerCleanOnFile in the same way
                          // as the temp scan: j goes to pro, pro1 to pro1, pro to filecount.
                          filelode.Dispatcher.BeginInvoke(System.Windows.Threading.DispatcherPriority.Normal, new NamedFileUpdate(Prefetch1WorkerCleanOnFile), i, file, name, j, pro1, pro,size);
                      }
                  }
                  else
                  {
                      // The value passed is ignored by Prefetch1WorkerCleanOnEmpty.
                      int i1 = 1;

                      filelode.Dispatcher.BeginInvoke(System.Windows.Threading.DispatcherPriority.Normal, new StepUpdate(Prefetch1WorkerCleanOnEmpty), i1);
                  }
              }
   
          }
          catch
          {

              // Any failure, including one from GetFiles, resets Prefetchcount to 0 and ends the
              // scan. Paths already posted are still handled by their callbacks. The exception is
              // swallowed, so Prefetch1WorkerClean_RunWorkerCompleted still advances the chain.
              int i1 = 1;

              filelode.Dispatcher.BeginInvoke(System.Windows.Threading.DispatcherPriority.Normal, new StepUpdate(Prefetch1WorkerCleanOnEmpty), i1);
          }
        }
        /// <summary>
        /// Runs on the UI thread for each posted .pf path. As in the temp handler, only file is
        /// read, and the result of Quickscan.Filedeletepathwise chooses between the used counter
        /// and the listed, counted branch.
        /// </summary>
        private void Prefetch1WorkerCleanOnFile(int i, string file, string f1,int pro, int pro1,int filecount, double size)
        {
            string file1 = file;
            // A result of 0 adds one to systemfilecountused only. Any other result adds the path
            // to tempfilelistbox, shows it in txtfile and raises Prefetchcount1 and
            // systemfilecount.
            int ii=Quickscan.Filedeletepathwise(file1);
            if (ii == 0)
            {
                int count = Convert.ToInt32(systemfilecountused.Text) + 1;
                systemfilecountused.Text = count.ToString();
            }
            else
            {
            tempfilelistbox.Items.Add(file1);

            txtfile.Text = file1;
            // Prefetchcount1 is this category's tally, while systemfilecount carries on from the
            // temp category's total. Both are parsed with Convert.ToInt32, so non-integer text
            // throws inside this dispatcher callback.
            int count = Convert.ToInt32(Prefetchcount1.Text) + 1;
            Prefetchcount1.Text = count.ToString();
            Int32 count1 = Convert.ToInt32(systemfilecount.Text) + 1;
            systemfilecount.Text = count1.ToString();
            }
        

        }

        /// <summary>
        /// Sets the Prefetchcount label to 0 for an empty folder or a failed scan. Prefetchcount1,
        /// the tally raised for each file, is left unchanged.
        /// </summary>
        private void Prefetch1WorkerCleanOnEmpty(int i)
        {
            Prefetchcount.Content = 0;
        }

    }
}
