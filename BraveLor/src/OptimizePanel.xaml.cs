/*
 * Runs an optimisation pass from a WPF panel. A click on Activate shows a progress animation,
 * writes the scan dates to the registry, saves the settings and calls startopti. startopti zeroes
 * the labels and the eighteen per-category totals, then starts the Log worker. That worker counts
 * the *.log files under the Windows Logs folder on a background thread and posts each count to the
 * UI through the dispatcher. When it finishes, Log_RunWorkerCompleted reads the category toggles
 * on the UI thread and starts the worker for the first ticked category, or Completework if none is
 * ticked.
 */
using Microsoft.Expression.Shapes;
using Microsoft.Win32;
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Data.SQLite;
using System.IO;
using System.Linq;
using System.Management;
using System.Threading;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Controls.Primitives;
using System.Windows.Markup;
using System.Windows.Media.Animation;
using System.Windows.Shapes;
using System.Windows.Threading;

namespace BraveLor
{
  public partial class OptimizePanel : UserControl, IComponentConnector
  {
    /// <summary>
    /// Created in the constructor, where its Path is set to a file name built from the time of
    /// creation.
    /// </summary>
    private DBCON conDB;
    private IEnumerable<string> filesListforBrowserCache;
    /// <summary>
    /// Per-category counts, reset together by totfile before each run. systemfiletotal1 holds the
    /// log file count and is written only by LogOnFile and LogOnEmpty, which run on the UI thread.
    /// </summary>
    private int systemfiletotal1;
    private int systemfiletotal2;
    private int systemfiletotal3;
    private int systemfiletotal4;
    private int systemfiletotal5;
    private int systemfiletotal6;
    /// <summary>
    /// Second group of six counts, zeroed by totfile along with the other two groups.
    /// </summary>
    private int windowsfiletotal1;
    private int windowsfiletotal2;
    private int windowsfiletotal3;
    private int windowsfiletotal4;
    private int windowsfiletotal5;
    private int windowsfiletotal6;
    /// <summary>
    /// Third group of six counts, also zeroed by totfile at the start of every run.
    /// </summary>
    private int utilityfiletotal1;
    private int utilityfiletotal2;
    private int utilityfiletotal3;
    private int utilityfiletotal4;
    private int utilityfiletotal5;
    private int utilityfiletotal6;
    /// <summary>
    /// The folder paths are expanded once, when the control is built. If a variable such as
    /// %SYSTEMROOT% is not defined, ExpandEnvironmentVariables leaves the token in the string
    /// unchanged, so the path names a folder that does not exist.
    /// </summary>
    public string prefetch = Environment.ExpandEnvironmentVariables("%SYSTEMROOT%") + "\\Prefetch";
    private string recent_path = Environment.GetFolderPath(Environment.SpecialFolder.Recent);
    /// <summary>
    /// Static, so Log_DoWork can read it from the worker thread without touching instance UI state.
    /// It is searched recursively for *.log files.
    /// </summary>
    public static string Log2 = Environment.ExpandEnvironmentVariables("%SYSTEMROOT%") + "\\Logs";
    /// <summary>
    /// The per-user temp folder, as opposed to the Windows Temp folder on the next line.
    /// </summary>
    private string temp_file_path = Environment.ExpandEnvironmentVariables("%TEMP%");
    private string temp_file_path1 = Environment.ExpandEnvironmentVariables("%SYSTEMROOT%") + "\\Temp";
    /// <summary>
    /// The folder where Windows Update keeps downloaded packages before installing them.
    /// </summary>
    private string WindowsUpdate = Environment.ExpandEnvironmentVariables("%SYSTEMROOT%") + "\\SoftwareDistribution\\Download";
    /// <summary>
    /// Built from the local application data folder. Unlike the two paths after it, this one is not
    /// roaming.
    /// </summary>
    private string FeedsCache = Environment.GetFolderPath(Environment.SpecialFolder.LocalApplicationData) + "\\Microsoft\\Feeds Cache";
    private string RecentNetworkConnections = Environment.GetFolderPath(Environment.SpecialFolder.ApplicationData) + "\\Microsoft\\Windows\\Network Shortcuts";
    private string Searchhistory = Environment.GetFolderPath(Environment.SpecialFolder.LocalApplicationData) + "\\Microsoft\\Windows\\ConnectedSearch\\History";
    /// <summary>
    /// Explorer keeps its thumbnail and icon cache databases in this folder.
    /// </summary>
    private string ThumbnailCache = Environment.GetFolderPath(Environment.SpecialFolder.LocalApplicationData) + "\\Microsoft\\Windows\\Explorer";
    /// <summary>
    /// WordPad keeps its recent file list as a jump list among those of the other programs.
    /// </summary>
    private string MSword = Environment.GetFolderPath(Environment.SpecialFolder.ApplicationData) + "\\Microsoft\\Windows\\Recent\\AutomaticDestinations";
    /// <summary>
    /// Under the roaming application data folder, beside the other Microsoft paths above.
    /// </summary>
    private string MSManagementConsole = Environment.GetFolderPath(Environment.SpecialFolder.ApplicationData) + "\\Microsoft\\MMC";
    /// <summary>
    /// Each worker is created with the control. Its DoWork and RunWorkerCompleted handlers are
    /// attached only when a run first starts it.
    /// </summary>
    private BackgroundWorker Log = new BackgroundWorker();
    private BackgroundWorker tempWorkerClean = new BackgroundWorker();
    private BackgroundWorker prefetchwork = new BackgroundWorker();
    private BackgroundWorker CBSLogswork = new BackgroundWorker();
    private BackgroundWorker windowsErrorReportingwork = new BackgroundWorker();
    private BackgroundWorker WindowsUpdatework = new BackgroundWorker();
    private BackgroundWorker FeedsCachework = new BackgroundWorker();
    private BackgroundWorker RecentNetworkConnectionswork = new BackgroundWorker();
    private BackgroundWorker RecentFilework = new BackgroundWorker();
    private BackgroundWorker SearchHistorywork = new BackgroundWorker();
    private BackgroundWorker Thumbnailwork = new BackgroundWorker();
    private BackgroundWorker DocumentHistorywork = new BackgroundWorker();
    private BackgroundWorker ApplicationShortcutswork = new BackgroundWorker();
    private BackgroundWorker GameExplorerwork = new BackgroundWorker();
    private BackgroundWorker CDBurnStorageFolderwork = new BackgroundWorker();
    private BackgroundWorker MSManagementConsolework = new BackgroundWorker();
    private BackgroundWorker WordPadRecentFileListwork = new BackgroundWorker();
    private BackgroundWorker OfflineWebpageswork = new BackgroundWorker();
    /// <summary>
    /// Log_RunWorkerCompleted starts this worker for the WordPad Recent File toggle (WordPadFile).
    /// WordPadRecentFileListwork is not started there.
    /// </summary>
    private BackgroundWorker MSwordwork = new BackgroundWorker();
    /// <summary>
    /// Started instead of any category worker when no category toggle is ticked after the log
    /// count.
    /// </summary>
    private BackgroundWorker Completework = new BackgroundWorker();
    private BackgroundWorker Completeworklast = new BackgroundWorker();
    private BackgroundWorker Log12 = new BackgroundWorker();
    private BackgroundWorker tempWorkerClean12 = new BackgroundWorker();
    private BackgroundWorker prefetchwork1 = new BackgroundWorker();
    private BackgroundWorker CBSLogswork1 = new BackgroundWorker();
    private BackgroundWorker windowsErrorReportingwork1 = new BackgroundWorker();
    private BackgroundWorker WindowsUpdatework1 = new BackgroundWorker();
    private BackgroundWorker FeedsCachework1 = new BackgroundWorker();
    private BackgroundWorker RecentNetworkConnectionswork1 = new BackgroundWorker();
    private BackgroundWorker RecentFilework1 = new BackgroundWorker();
    private BackgroundWorker SearchHistorywork1 = new BackgroundWorker();
    private BackgroundWorker Thumbnailwork1 = new BackgroundWorker();
    private BackgroundWorker DocumentHistorywork1 = new BackgroundWorker();
    private BackgroundWorker ApplicationShortcutswork1 = new BackgroundWorker();
    private BackgroundWorker GameExplorerwork1 = new BackgroundWorker();
    private BackgroundWorker CDBurnStorageFolderwork1 = new BackgroundWorker();
    private BackgroundWorker MSManagementConsolework1 = new BackgroundWorker();
    private BackgroundWorker WordPadRecentFileListwork1 = new BackgroundWorker();
    private BackgroundWorker OfflineWebpageswork1 = new BackgroundWorker();
    private BackgroundWorker MSwordwork1 = new BackgroundWorker();
    private BackgroundWorker Completework1 = new BackgroundWorker();
    private BackgroundWorker Completeworklast1 = new BackgroundWorker();

    /// <summary>
    /// Builds the panel and sets the log file name for this instance.
    /// </summary>
    public OptimizePanel()
    {
      // Must run first, because it creates the named controls that every other method reads.
      this.InitializeComponent();
      DateTime now = DateTime.Now;
      // Dashes are used because slashes and colons are not allowed in file names. The name changes
      // only once per second, so two panels built within the same second get the same path.
      string str = now.ToString("dd-MM-yyyy-HH-mm-ss");
      this.conDB = new DBCON();
      this.conDB.Path = "C:\\Windows\\BraveLor\\Logfile\\" + str + ".text";
    }

    /// <summary>
    /// WPF can raise Loaded more than once, for example when the control is removed from the tree
    /// and added again, so check may run more than once.
    /// </summary>
    private void UserControl_Loaded_1(object sender, RoutedEventArgs e)
    {
      this.check();
    }

    /// <summary>
    /// Starts a run. The animation and registry dates come first, then the settings save, and the
    /// scan itself last.
    /// </summary>
    private void Activate_Click_2(object sender, RoutedEventArgs e)
    {
      this.Circle1.Visibility = Visibility.Visible;
      ((Storyboard) this.FindResource("main")).Begin();
      // Runs on the UI thread before the scan starts, so a slow registry write delays the start of
      // the animation frame.
      this.lastscansetdate();
      try
      {
        // Keeps the ticked categories for the next start.
        BraveLor.Properties.Settings.Default.Save();
      }
      catch
      {
      }
      // Hiding the button stops a second click from starting the chain again while workers are
      // still running.
      this.Activate.Visibility = Visibility.Hidden;
      this.imgprog1.Visibility = Visibility.Hidden;
      this.startopti();
    }

    /// <summary>
    /// Replaces the two scan date values under HKCU. LastScan is set to today and Scan to ten days
    /// later.
    /// </summary>
    public void lastscansetdate()
    {
      try
      {
        // Opened writable, so the values can be deleted. The result is null if the key does not
        // exist yet, as on a first run.
        RegistryKey registryKey1 = Registry.CurrentUser.OpenSubKey("SOFTWARE\\BraveLor\\Protection", true);
        if (registryKey1 != null)
        {
          // Passing false means no exception is thrown when the value is already absent.
          registryKey1.DeleteValue("LastScan", false);
          registryKey1.DeleteValue("Scan", false);
          registryKey1.Close();
        }
        // CreateSubKey opens the key if it exists and creates it if not, returning it writable
        // either way.
        RegistryKey registryKey2 = Registry.CurrentUser.CreateSubKey("SOFTWARE\\BraveLor\\Protection");
        DateTime now = DateTime.Now;
        // In a .NET custom format, "/" is replaced by the current culture's date separator. The
        // stored text therefore depends on the user's regional settings, and may use dots or
        // dashes.
        string str1 = now.ToString("dd/MM/yyyy");
        now = DateTime.Now;
        // AddDays rolls over month and year ends. The 25th of a 30-day month becomes the 5th of
        // the next month.
        now = now.AddDays(10.0);
        string str2 = now.ToString("dd/MM/yyyy");
        registryKey2.SetValue("LastScan", (object) str1);
        registryKey2.SetValue("Scan", (object) str2);
        // Any exception above is swallowed. If the delete succeeded but this write failed, both
        // values stay missing until the next successful run.
        registryKey2.Close();
      }
      catch
      {
      }
    }

    /// <summary>
    /// Resets the counters, then starts the first stage of the chain, the Log File count.
    /// </summary>
    public void startopti()
    {
      this.lbltotal.Visibility = Visibility.Visible;
      this.lbltotal.Text = "0";
      this.lbltotal1.Text = "0";
      this.lbltotal2.Text = "0";
      // Runs on the UI thread before the worker starts, so no callback can write a total during
      // the reset.
      this.totfile();
      // A busy worker means a run is already going. In that case the labels have just been zeroed
      // while the earlier scan keeps posting its counts.
      if (this.Log.IsBusy)
        return;
      this.lbltype.Content = (object) "Scanning - Log File";
      // The handlers are attached here, not in the constructor, so they exist only once a run has
      // started.
      this.Log.DoWork += new DoWorkEventHandler(this.Log_DoWork);
      this.Log.RunWorkerCompleted += new RunWorkerCompletedEventHandler(this.Log_RunWorkerCompleted);
      // This must be true before CancelAsync is called, or BackgroundWorker throws
      // InvalidOperationException.
      this.Log.WorkerSupportsCancellation = true;
      // The worker reads the Log File toggle from its argument, as it can't read the control.
      this.Log.RunWorkerAsync((object) (this.cheLogFile.IsChecked == true));
    }

    /// <summary>
    /// Zeroes all eighteen category totals. The labels are reset separately, in startopti.
    /// </summary>
    public void totfile()
    {
      this.systemfiletotal1 = 0;
      this.systemfiletotal2 = 0;
      this.systemfiletotal3 = 0;
      this.systemfiletotal4 = 0;
      this.systemfiletotal5 = 0;
      this.systemfiletotal6 = 0;
      this.windowsfiletotal1 = 0;
      this.windowsfiletotal2 = 0;
      this.windowsfiletotal3 = 0;
      this.windowsfiletotal4 = 0;
      this.windowsfiletotal5 = 0;
      this.windowsfiletotal6 = 0;
      this.utilityfiletotal1 = 0;
      this.utilityfiletotal2 = 0;
      this.utilityfiletotal3 = 0;
      this.utilityfiletotal4 = 0;
      this.utilityfiletotal5 = 0;
      this.utilityfiletotal6 = 0;
    }

    /// <summary>
    /// Runs on a thread-pool thread, so it reports to the UI only through the dispatcher. i, pro
    /// and pro1 stay 0 throughout and are passed because the FileUpdate signature takes them.
    /// </summary>
    private void Log_DoWork(object sender, DoWorkEventArgs e)
    {
      try
      {
        int i = 0;
        int pro = 0;
        int filecount = 0;
        int pro1 = 0;
        // An unticked Log File toggle takes the path of a missing folder and shows 0.
        if ((bool) e.Argument && Directory.Exists(OptimizePanel.Log2))
        {
          // GetFiles lists every match before the loop starts. With AllDirectories, a subfolder
          // the process may not read makes it throw UnauthorizedAccessException, which lands in
          // the catch below and shows 0.
          IEnumerable<string> source = Directory.GetFiles(OptimizePanel.Log2, "*.log", SearchOption.AllDirectories);
          // source is an array here, so Count does not walk it again.
          if (source.Count<string>() != 0)
          {
            foreach (string file in source)
            {
              // Each file costs at least 5 ms, so 1,000 log files take at least 5 seconds to
              // count.
              Thread.Sleep(5);
              // The counter goes up before the existence check. With three files where the second
              // has vanished, the label shows 1 and then 3, skipping 2, and the total still counts
              // the vanished file.
              ++filecount;
              // The size is read before the cancellation check. A file gone since the listing is
              // passed over, and the scan goes on with the next one.
              FileInfo info = new FileInfo(file);
              if (!info.Exists)
                continue;
              double length = info.Length;
              // Setting e.Cancel makes RunWorkerCompleted see Cancelled, so no category worker is
              // started afterwards.
              if (this.Log.CancellationPending)
              {
                e.Cancel = true;
                break;
              }
              // The values are boxed when BeginInvoke is called. The UI
              // callback therefore sees the count for this iteration, not whatever the loop has
              // reached by the time it runs.
              // WPF controls may only be touched on their own thread, so the UI update is queued
              // to the dispatcher. BeginInvoke does not wait, so the scan loop keeps running while
              // the label catches up.
              this.filelode.Dispatcher.BeginInvoke(DispatcherPriority.Normal, (Delegate) new OptimizePanel.FileUpdate(this.LogOnFile), (object) i, (object) file, (object) pro, (object) pro1, (object) filecount, (object) length);
            }
          }
          else
          {
            // The folder exists but holds no *.log files at any depth.
            int empty = 1;
            this.filelode.Dispatcher.BeginInvoke(DispatcherPriority.Normal, (Delegate) new OptimizePanel.StepUpdate(this.LogOnEmpty), (object) empty);
          }
        }
        else
        {
          // Reached when the toggle is off or the folder is missing.
          int empty = 1;
          this.filelode.Dispatcher.BeginInvoke(DispatcherPriority.Normal, (Delegate) new OptimizePanel.StepUpdate(this.LogOnEmpty), (object) empty);
        }
      }
      catch
      {
        // LogOnEmpty ignores its argument, so the label shows 0 whether the folder was empty,
        // missing or failed.
        int num = 3;
        this.filelode.Dispatcher.BeginInvoke(DispatcherPriority.Normal, (Delegate) new OptimizePanel.StepUpdate(this.LogOnEmpty), (object) num);
      }
    }

    /// <summary>
    /// Runs on the UI thread, in queue order. The last callback sets systemfiletotal1 to the final
    /// count, and lblfile is left showing the path of the last file counted.
    /// </summary>
    private void LogOnFile(int i, string file, int pro, int pro1, int filecount, double size)
    {
      this.systemfiletotal1 = filecount;
      this.logfilecount.Content = (object) filecount.ToString();
      this.lblfile.Content = (object) file;
    }

    /// <summary>
    /// Clears the count for all three cases in Log_DoWork that find no files to report.
    /// </summary>
    private void LogOnEmpty(int i)
    {
      this.logfilecount.Content = (object) 0;
      this.systemfiletotal1 = 0;
    }

    /// <summary>
    /// Runs after the log count finishes. It starts exactly one worker: the first checked category,
    /// tested in this fixed order. Temp, prefetch, CBS log, error reporting, Windows update, Feeds
    /// Cache, network connections, recent files, search history, thumbnails, document history, shortcuts,
    /// Game Explorer, CD burn, offline pages, WordPad, then management console. If none is checked,
    /// Completework runs instead.
    /// </summary>
    private void Log_RunWorkerCompleted(object sender, RunWorkerCompletedEventArgs e)
    {
      // On cancellation nothing else starts, and the Activate button stays hidden. This handler
      // runs on the UI thread, which is why it can read the toggles directly.
      if (!e.Cancelled)
      {
        bool? isChecked = this.Temporary.IsChecked;
        // The test is true only when IsChecked is true. An indeterminate (null) toggle counts as
        // unticked, the same as the == true form used for Feeds Cache.
        if (isChecked.GetValueOrDefault() && isChecked.HasValue)
        {
          // If the worker is still busy, the method returns and no other category is tried in its
          // place.
          if (this.tempWorkerClean.IsBusy)
            return;
          this.lbltype.Content = (object) "Scanning - Temp File";
          // Handlers are added on each pass through here, so each pass adds one more subscription
          // to the worker.
          this.tempWorkerClean.DoWork += new DoWorkEventHandler(this.tempWorkerClean_DoWork);
          this.tempWorkerClean.RunWorkerCompleted += new RunWorkerCompletedEventHandler(this.tempWorkerClean_RunWorkerCompleted);
          this.tempWorkerClean.WorkerSupportsCancellation = true;
          this.tempWorkerClean.RunWorkerAsync();
        }
        else
        {
          isChecked = this.Prefetch2.IsChecked;
          if (isChecked.GetValueOrDefault() && isChecked.HasValue)
          {
            if (this.prefetchwork.IsBusy)
              return;
            this.lbltype.Content = (object) "Scanning - Prefetch File";
            this.prefetchwork.DoWork += new DoWorkEventHandler(this.PrefetchClean_DoWork);
            this.prefetchwork.RunWorkerCompleted += new RunWorkerCompletedEventHandler(this.PrefetchWorkerClean_RunWorkerCompleted);
            this.prefetchwork.WorkerSupportsCancellation = true;
            this.prefetchwork.RunWorkerAsync();
          }
          else
          {
            isChecked = this.CBSFile3.IsChecked;
            if (isChecked.GetValueOrDefault() && isChecked.HasValue)
            {
              if (this.CBSLogswork.IsBusy)
                return;
              this.lbltype.Content = (object) "Scanning - CBSLog File";
              this.CBSLogswork.DoWork += new DoWorkEventHandler(this.CBSClean_DoWork);
              this.CBSLogswork.RunWorkerCompleted += new RunWorkerCompletedEventHandler(this.CBSWorkerClean_RunWorkerCompleted);
              this.CBSLogswork.WorkerSupportsCancellation = true;
              this.CBSLogswork.RunWorkerAsync();
            }
            else
            {
              isChecked = this.errorFile4.IsChecked;
              if (isChecked.GetValueOrDefault() && isChecked.HasValue)
              {
                if (this.windowsErrorReportingwork.IsBusy)
                  return;
                this.lbltype.Content = (object) "Scanning - Windows Error Reporting File";
                this.windowsErrorReportingwork.DoWork += new DoWorkEventHandler(this.ErrorReportingClean_DoWork);
                this.windowsErrorReportingwork.RunWorkerCompleted += new RunWorkerCompletedEventHandler(this.ErrorReportingWorkerClean_RunWorkerCompleted);
                this.windowsErrorReportingwork.WorkerSupportsCancellation = true;
                this.windowsErrorReportingwork.RunWorkerAsync();
              }
              else
              {
                isChecked = this.WindowsFile5.IsChecked;
                if (isChecked.GetValueOrDefault() && isChecked.HasValue)
                {
                  if (this.WindowsUpdatework.IsBusy)
                    return;
                  this.lbltype.Content = (object) "Scanning - Windows Update File";
                  this.WindowsUpdatework.DoWork += new DoWorkEventHandler(this.WindowsupdateClean_DoWork);
                  this.WindowsUpdatework.RunWorkerCompleted += new RunWorkerCompletedEventHandler(this.WindowsupdateWorkerClean_RunWorkerCompleted);
                  this.WindowsUpdatework.WorkerSupportsCancellation = true;
                  this.WindowsUpdatework.RunWorkerAsync();
                }
                else if (this.FeedsCache11.IsChecked == true)
                {
                  if (this.FeedsCachework.IsBusy)
                    return;
                  this.lbltype.Content = (object) "Scanning - Feeds Cache File";
                  this.FeedsCachework.DoWork += new DoWorkEventHandler(this.FeedsCachework_DoWork);
                  this.FeedsCachework.RunWorkerCompleted += new RunWorkerCompletedEventHandler(this.FeedsCachework_RunWorkerCompleted);
                  this.FeedsCachework.WorkerSupportsCancellation = true;
                  this.FeedsCachework.RunWorkerAsync();
                }
                else
                {
                  isChecked = this.NetworkConnections11.IsChecked;
                  if (isChecked.GetValueOrDefault() && isChecked.HasValue)
                  {
                    if (this.RecentNetworkConnectionswork.IsBusy)
                      return;
                    this.lbltype.Content = (object) "Scanning - Recent Network Connections File";
                    this.RecentNetworkConnectionswork.DoWork += new DoWorkEventHandler(this.RecentNetworkConnectionswork_DoWork);
                    this.RecentNetworkConnectionswork.RunWorkerCompleted += new RunWorkerCompletedEventHandler(this.RecentNetworkConnectionswork_RunWorkerCompleted);
                    this.RecentNetworkConnectionswork.WorkerSupportsCancellation = true;
                    this.RecentNetworkConnectionswork.RunWorkerAsync();
                  }
                  else
                  {
                    isChecked = this.RecentFile31.IsChecked;
                    if (isChecked.GetValueOrDefault() && isChecked.HasValue)
                    {
                      if (this.RecentFilework.IsBusy)
                        return;
                      this.lbltype.Content = (object) "Scanning -Recent File";
                      this.RecentFilework.DoWork += new DoWorkEventHandler(this.RecentFilework_DoWork);
                      this.RecentFilework.RunWorkerCompleted += new RunWorkerCompletedEventHandler(this.RecentFilework_RunWorkerCompleted);
                      this.RecentFilework.WorkerSupportsCancellation = true;
                      this.RecentFilework.RunWorkerAsync();
                    }
                    else
                    {
                      isChecked = this.SearchHistory41.IsChecked;
                      if (isChecked.GetValueOrDefault() && isChecked.HasValue)
                      {
                        if (this.SearchHistorywork.IsBusy)
                          return;
                        this.lbltype.Content = (object) "Scanning -Search History File";
                        this.SearchHistorywork.DoWork += new DoWorkEventHandler(this.SearchHistorywork_DoWork);
                        this.SearchHistorywork.RunWorkerCompleted += new RunWorkerCompletedEventHandler(this.SearchHistorywork_RunWorkerCompleted);
                        this.SearchHistorywork.WorkerSupportsCancellation = true;
                        this.SearchHistorywork.RunWorkerAsync();
                      }
                      else
                      {
                        isChecked = this.Thumbnail51.IsChecked;
                        if (isChecked.GetValueOrDefault() && isChecked.HasValue)
                        {
                          if (this.Thumbnailwork.IsBusy)
                            return;
                          this.lbltype.Content = (object) "Scanning -Thumbnail File";
                          this.Thumbnailwork.DoWork += new DoWorkEventHandler(this.Thumbnailwork_DoWork);
                          this.Thumbnailwork.RunWorkerCompleted += new RunWorkerCompletedEventHandler(this.Thumbnailwork_RunWorkerCompleted);
                          this.Thumbnailwork.WorkerSupportsCancellation = true;
                          this.Thumbnailwork.RunWorkerAsync();
                        }
                        else
                        {
                          isChecked = this.DocumentHistory51.IsChecked;
                          if (isChecked.GetValueOrDefault() && isChecked.HasValue)
                          {
                            if (this.DocumentHistorywork.IsBusy)
                              return;
                            this.lbltype.Content = (object) "Scanning - Document History";
                            this.DocumentHistorywork.DoWork += new DoWorkEventHandler(this.DocumentHistorywork_DoWork);
                            this.DocumentHistorywork.RunWorkerCompleted += new RunWorkerCompletedEventHandler(this.DocumentHistorywork_RunWorkerCompleted);
                            this.DocumentHistorywork.WorkerSupportsCancellation = true;
                            this.DocumentHistorywork.RunWorkerAsync();
                          }
                          else
                          {
                            isChecked = this.Shortcuts1111.IsChecked;
                            if (isChecked.GetValueOrDefault() && isChecked.HasValue)
                            {
                              if (this.ApplicationShortcutswork.IsBusy)
                                return;
                              this.lbltype.Content = (object) "Scanning -Application Shortcuts File";
                              this.ApplicationShortcutswork.DoWork += new DoWorkEventHandler(this.ApplicationShortcutswork_DoWork);
                              this.ApplicationShortcutswork.RunWorkerCompleted += new RunWorkerCompletedEventHandler(this.ApplicationShortcutswork_RunWorkerCompleted);
                              this.ApplicationShortcutswork.WorkerSupportsCancellation = true;
                              this.ApplicationShortcutswork.RunWorkerAsync();
                            }
                            else
                            {
                              isChecked = this.GameExplorer21.IsChecked;
                              if (isChecked.GetValueOrDefault() && isChecked.HasValue)
                              {
                                if (this.GameExplorerwork.IsBusy)
                                  return;
                                this.lbltype.Content = (object) "Scanning -Game Explorer";
                                this.GameExplorerwork.DoWork += new DoWorkEventHandler(this.GameExplorerwork_DoWork);
                                this.GameExplorerwork.RunWorkerCompleted += new RunWorkerCompletedEventHandler(this.GameExplorerwork_RunWorkerCompleted);
                                this.GameExplorerwork.WorkerSupportsCancellation = true;
                                this.GameExplorerwork.RunWorkerAsync();
                              }
                              else
                              {
                                isChecked = this.CDBurnFolder211.IsChecked;
                                if (isChecked.GetValueOrDefault() && isChecked.HasValue)
                                {
                                  if (this.CDBurnStorageFolderwork.IsBusy)
                                    return;
                                  this.lbltype.Content = (object) "Scanning -CD Burn Storage";
                                  this.CDBurnStorageFolderwork.DoWork += new DoWorkEventHandler(this.CDBurnStorageFolderwork_DoWork);
                                  this.CDBurnStorageFolderwork.RunWorkerCompleted += new RunWorkerCompletedEventHandler(this.CDBurnStorageFolderwork_RunWorkerCompleted);
                                  this.CDBurnStorageFolderwork.WorkerSupportsCancellation = true;
                                  this.CDBurnStorageFolderwork.RunWorkerAsync();
                                }
                                else
                                {
                                  isChecked = this.OfflineWebpages311.IsChecked;
                                  if (isChecked.GetValueOrDefault() && isChecked.HasValue)
                                  {
                                    if (this.OfflineWebpageswork.IsBusy)
                                      return;
                                    this.lbltype.Content = (object) "Scanning - Offline Web Pages";
                                    this.OfflineWebpageswork.DoWork += new DoWorkEventHandler(this.OfflineWebpageswork_DoWork);
                                    this.OfflineWebpageswork.RunWorkerCompleted += new RunWorkerCompletedEventHandler(this.OfflineWebpageswork_RunWorkerCompleted);
                                    this.OfflineWebpageswork.WorkerSupportsCancellation = true;
                                    this.OfflineWebpageswork.RunWorkerAsync();
                                  }
                                  else
                                  {
                                    // The WordPad toggle starts MSwordwork, whose folder field is
                                    // the jump list path noted on MSword.
                                    isChecked = this.WordPadFile.IsChecked;
                                    if (isChecked.GetValueOrDefault() && isChecked.HasValue)
                                    {
                                      if (this.MSwordwork.IsBusy)
                                        return;
                                      this.lbltype.Content = (object) "Scanning - WordPad Recent File";
                                      this.MSwordwork.DoWork += new DoWorkEventHandler(this.MSwordwork_DoWork);
                                      this.MSwordwork.RunWorkerCompleted += new RunWorkerCompletedEventHandler(this.MSwordwork_RunWorkerCompleted);
                                      this.MSwordwork.WorkerSupportsCancellation = true;
                                      this.MSwordwork.RunWorkerAsync();
                                    }
                                    else
                                    {
                                      // This is the last category in the order. Its else branch is
                                      // reached only when every toggle above is unticked or null.
                                      isChecked = this.MSConsole511.IsChecked;
                                      if (isChecked.GetValueOrDefault() && isChecked.HasValue)
                                      {
                                        if (this.MSManagementConsolework.IsBusy)
                                          return;
                                        this.lbltype.Content = (object) "Scanning -MS Management Console";
                                        this.MSManagementConsolework.DoWork += new DoWorkEventHandler(this.MSManagementConsolework_DoWork);
                                        this.MSManagementConsolework.RunWorkerCompleted += new RunWorkerCompletedEventHandler(this.MSManagementConsolework_RunWorkerCompleted);
                                        this.MSManagementConsolework.WorkerSupportsCancellation = true;
                                        this.MSManagementConsolework.RunWorkerAsync();
                                      }
                                      else
                                      {
                                        // Unlike the category branches, this one does not check
                                        // IsBusy before starting Completework.
                                        this.Completework.DoWork += new DoWorkEventHandler(this.Completework_DoWork);
                                        this.Completework.RunWorkerCompleted += new RunWorkerCompletedEventHandler(this.Completework_RunWorkerCompleted);
                                        this.Completework.WorkerSupportsCancellation = true;
                                        this.Completework.RunWorkerAsync();
                                      }
                                    }
                                  }
                                }
                              }
                            }
                          }
                        }
                      }
                    }
                  }
                }
              }
            }
          }
        }
      }
    }
  }
}
