using Microsoft.Tools.WindowsInstallerXml.Bootstrapper;
using System.Security.Principal;
using System.Windows.Threading;

namespace SolneBex
{
    internal class SolneBex : BootstrapperApplication
    {
        public static Dispatcher BootstrapperDispatcher { get; private set; }

        // The status of the last Apply, an HRESULT; 0 until one completes.
        private int applyStatus;

        protected override void Run()
        {

            this.Engine.Log(LogLevel.Verbose, "Launching Custom UI");
            BootstrapperDispatcher = Dispatcher.CurrentDispatcher;
            MainWindow window = new MainWindow(this);     
            this.ApplyComplete += (sender, e) => applyStatus = e.Status;
            // Detect runs asynchronously. Its events reach handlers already subscribed in the
            // MainWindow constructor.
            window.Bootstrapper.Engine.Detect();            
            window.DataContext = window;
            window.Closed += (sender, e) => BootstrapperDispatcher.InvokeShutdown();
            window.Show();

            // This blocks until some code calls InvokeShutdown. Quit then ends the bundle with
            // the status of the last Apply, so a failed one is not reported as success.
            Dispatcher.Run();
            this.Engine.Quit(applyStatus);
         
        }
    }
}
