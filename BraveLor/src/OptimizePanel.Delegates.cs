namespace BraveLor
{
    public partial class OptimizePanel
    {
        // The delegates the workers post to the dispatcher; each matches the method it wraps.
        private delegate void ApplicationShortcutsworkDelegatedelegate(int i, string file, int pro, int pro1, int filecount, double size);
        private delegate void ApplicationShortcutsworkdemo(int i);
        private delegate void CBS1WorkerClean1(int i, string file, string f1, int pro, int pro1, int filecount, double size);
        private delegate void CBS1WorkerClean1demo(int i);
        private delegate void CBSWorkerClean1(int i, string file, string f1, int pro, int pro1, int filecount, double size);
        private delegate void CBSWorkerClean1demo(int i);
        private delegate void CDBurnStorageFolderworkDelegatedelegate(int i, string file, int pro, int pro1, int filecount, double size);
        private delegate void CDBurnStorageFolderworkdemo(int i);
        private delegate void Complete1workdemo(int i);
        private delegate void Complete1workdemo11(int i);
        private delegate void Completeworkdemo(int i);
        private delegate void Completeworkdemo11(int i);
        private delegate void DocumentHistoryworkDelegatedelegate(int i, string file, int pro, int pro1, int filecount, double size);
        private delegate void DocumentHistoryworkdemo(int i);
        private delegate void ErrorReporting1WorkerClean1(int i, string file, string f1, int pro, int pro1, int filecount, double size);
        private delegate void ErrorReporting1WorkerClean1demo(int i);
        private delegate void ErrorReportingWorkerClean1(int i, string file, string f1, int pro, int pro1, int filecount, double size);
        private delegate void ErrorReportingWorkerClean1demo(int i);
        private delegate void FeedsCache1workDelegatedelegate(int i, string file, int pro, int pro1, int filecount, double size);
        private delegate void FeedsCache1workdemo(int i);
        private delegate void FeedsCacheworkDelegatedelegate(int i, string file, int pro, int pro1, int filecount, double size);
        private delegate void FeedsCacheworkdemo(int i);
        private delegate void GameExplorerworkDelegatedelegate(int i, string file, int pro, int pro1, int filecount, double size);
        private delegate void GameExplorerworkdemo(int i);
        private delegate void Log1Delegatedelegate(int i, string file, int pro, int pro1, int filecount, double size);
        private delegate void Log1demo(int i);
        private delegate void LogDelegatedelegate(int i, string file, int pro, int pro1, int filecount, double size);
        private delegate void Logdemo(int i);
        private delegate void MSManagementConsole1workDelegatedelegate(int i, string file, int pro, int pro1, int filecount, double size);
        private delegate void MSManagementConsole1workdemo(int i);
        private delegate void MSManagementConsoleworkDelegatedelegate(int i, string file, int pro, int pro1, int filecount, double size);
        private delegate void MSManagementConsoleworkdemo(int i);
        private delegate void MSword1workDelegatedelegate(int i, string file, int pro, int pro1, int filecount, double size);
        private delegate void MSword1workdemo(int i);
        private delegate void MSwordworkDelegatedelegate(int i, string file, int pro, int pro1, int filecount, double size);
        private delegate void MSwordworkdemo(int i);
        private delegate void OfflineWebpagesworkDelegatedelegate(int i, string file, int pro, int pro1, int filecount, double size);
        private delegate void OfflineWebpagesworkdemo(int i);
        private delegate void Prefetch1WorkerClean1(int i, string file, string f1, int pro, int pro1, int filecount, double size);
        private delegate void Prefetch1WorkerClean1demo(int i);
        private delegate void PrefetchWorkerClean1(int i, string file, string f1, int pro, int pro1, int filecount, double size);
        private delegate void PrefetchWorkerClean1demo(int i);
        private delegate void RecentFileworkDelegatedelegate(int i, string file, int pro, int pro1, int filecount, double size);
        private delegate void RecentFileworkdemo(int i);
        private delegate void RecentNetworkConnections1workDelegatedelegate(int i, string file, int pro, int pro1, int filecount, double size);
        private delegate void RecentNetworkConnections1workdemo(int i);
        private delegate void RecentNetworkConnectionsworkDelegatedelegate(int i, string file, int pro, int pro1, int filecount, double size);
        private delegate void RecentNetworkConnectionsworkdemo(int i);
        private delegate void SearchHistory1workDelegatedelegate(int i, string file, int pro, int pro1, int filecount, double size);
        private delegate void SearchHistory1workdemo(int i);
        private delegate void SearchHistoryworkDelegatedelegate(int i, string file, int pro, int pro1, int filecount, double size);
        private delegate void SearchHistoryworkdemo(int i);
        private delegate void temp1WorkerClean1(int i, string file, string f1, int pro, int pro1, int filecount, double size);
        private delegate void temp1WorkerClean1demo(int i);
        private delegate void tempWorkerClean11(int i, string file, string f1, int pro, int pro1, int filecount, double size);
        private delegate void tempWorkerClean1demo(int i);
        private delegate void Thumbnail1workDelegatedelegate(int i, string file, int pro, int pro1, int filecount, double size);
        private delegate void Thumbnail1workdemo(int i);
        private delegate void ThumbnailworkDelegatedelegate(int i, string file, int pro, int pro1, int filecount, double size);
        private delegate void Thumbnailworkdemo(int i);
        private delegate void Windowsupdate1WorkerClean1(int i, string file, string f1, int pro, int pro1, int filecount, double size);
        private delegate void Windowsupdate1WorkerClean1demo(int i);
        private delegate void WindowsupdateWorkerClean1(int i, string file, string f1, int pro, int pro1, int filecount, double size);
        private delegate void WindowsupdateWorkerClean1demo(int i);

        // One row of the result list (filelode).
        public class Test
        {
            public string filename { get; set; }
            public string totalfile { get; set; }
            public string usedfile { get; set; }
        }
    }
}
