/*
 * Drives the bundle's single window through the engine's detect, plan and apply steps. The
 * constructor hooks engine events before SolneBex.Run calls Detect, so the detect result can pick
 * the agreement panel or the uninstall panel. The user's button sets isInstall and calls Plan, a
 * successful plan starts Apply, and execute events update the label and progress bar until a
 * finish panel or failure text appears. Engine events are marshalled onto the window's dispatcher
 * before they touch controls, and each exit path ends the dispatcher loop so Run can call
 * Engine.Quit.
 */
using System;
using System.Diagnostics;
using System.Windows;
using System.Windows.Input;
using System.Windows.Threading;
using Microsoft.Tools.WindowsInstallerXml.Bootstrapper;

namespace SolneBex
{
    /// <summary>
    /// Interaction logic for MainWindow.xaml
    /// </summary>
    public partial class MainWindow : Window
    {
        /// <summary>
        /// isInstall picks the texts and finish panel for the running action; isLaunch mirrors the
        /// "open folder" checkbox.
        /// </summary>
        private bool isInstall, isLaunch;

        /// <summary>
        /// Subscribes to the engine events here because Run builds the window before it calls
        /// Detect, so DetectPackageComplete already has its handler when detection reports back.
        /// </summary>
        public MainWindow(BootstrapperApplication bootstrapper)
        {
            InitializeComponent();
            this.Bootstrapper = bootstrapper;
            this.Bootstrapper.DetectPackageComplete += new EventHandler<DetectPackageCompleteEventArgs>(this.OnDetectPackageComplete);
            this.Bootstrapper.PlanComplete += new EventHandler<PlanCompleteEventArgs>(this.OnPlanComplete);
            this.Bootstrapper.ExecuteProgress += new EventHandler<ExecuteProgressEventArgs>(this.OnExecuteProgress);
            this.Bootstrapper.ExecuteComplete += new EventHandler<ExecuteCompleteEventArgs>(this.OnExecuteComplete);
            this.Bootstrapper.ExecuteBegin += new EventHandler<ExecuteBeginEventArgs>(this.OnExecuteBegin);
        }

        /// <summary>
        /// Holds the application object whose Engine every handler uses to plan, apply, read and
        /// set bundle variables.
        /// </summary>
        public BootstrapperApplication Bootstrapper { get; private set; }

        /// <summary>
        /// Drag window method
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void Border_MouseMove_1(object sender, MouseEventArgs e)
        {
            // DragMove is only valid while the left button is down, so moves without a pressed
            // button are ignored.
            if (e.LeftButton == MouseButtonState.Pressed)
                this.DragMove();
        }

        /// <summary>
        /// Minimize window method
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void MinimizeButton_Click_1(object sender, RoutedEventArgs e)
        {
            this.WindowState = WindowState.Minimized;
        }

        /// <summary>
        /// Close btn action
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void CloseButton_Click_1(object sender, RoutedEventArgs e)
        {
            // This ends Dispatcher.Run in SolneBex.Run, which then calls Engine.Quit.
            SolneBex.BootstrapperDispatcher.InvokeShutdown();
        }

     
        //-----------------------------Installer Agree Start---------------------------------------------

        /// <summary>
        /// Agreemnet grid checkbox click
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void checkAGR_Checked_1(object sender, RoutedEventArgs e)
        {
            // Install stays disabled until the agreement box is ticked, and unticking it disables
            // it again.
            BtnInstall.IsEnabled = true;
        }

        private void checkAGR_Unchecked_1(object sender, RoutedEventArgs e)
        {
            BtnInstall.IsEnabled = false;
            
        }

        private void BtnInstall_Click_1(object sender, RoutedEventArgs e)
        {
            Agrepopup.Visibility = Visibility.Collapsed;
            InstallerGrid.Visibility = Visibility.Visible;
            // This is set before Plan so that the begin, complete and failure handlers all show
            // install texts.
            isInstall = true;
            BtnInstall.Visibility = Visibility.Collapsed;
            BtnCancel.Visibility = Visibility.Visible;
            process.Content = "Waiting to Install...";
            // The plan result arrives in OnPlanComplete, which starts Apply only if planning
            // succeeded.
            Bootstrapper.Engine.Plan(LaunchAction.Install);


        }
        //----------------------------Installer Agree End-------------------------------------

        //--------------Uninstaller Start---------------------------------------
        private void BtnUninstall_Click_1(object sender, RoutedEventArgs e)
        {
            try
            {
                // This is cleared before Plan so the later handlers show uninstall texts and the
                // uninstall finish panel.
                isInstall = false;
                Uninstallpopup.Visibility = Visibility.Collapsed;
                InstallerGrid.Visibility = Visibility.Visible;
                BtnUninstall.Visibility = Visibility.Collapsed;
                BtnCancel.Visibility = Visibility.Visible;
                BtnNotUninstall.Visibility = Visibility.Collapsed;
                process.Content = "Waiting to Uninstall...";
                // The same OnPlanComplete path runs Apply for the uninstall plan.
                Bootstrapper.Engine.Plan(LaunchAction.Uninstall);
            }
            catch
            {
            }
        }

        private void BtnCancel_Click_1(object sender, RoutedEventArgs e)
        {
            // This ends Dispatcher.Run in SolneBex.Run, which then calls Engine.Quit once.
            SolneBex.BootstrapperDispatcher.InvokeShutdown();
        }

        private void BtnBack_Click_1(object sender, RoutedEventArgs e)
        {
        }

        private void BtnNotUninstall_Click_1(object sender, RoutedEventArgs e)
        {
            // Leaving without uninstalling ends the dispatcher loop just as Cancel does, so Run
            // quits with the apply status still 0.
            SolneBex.BootstrapperDispatcher.InvokeShutdown();
        }
        //-------Uninstaller End------------------------------------------

        #region Private Methods
        /// <summary>
        /// Install or uninstall complete event
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void OnExecuteComplete(object sender, ExecuteCompleteEventArgs e)
        {
            // Invoke runs the delegate on the window's dispatcher thread, where WPF controls may
            // be touched, and returns to the engine only after the delegate has finished.
            this.Dispatcher.Invoke(DispatcherPriority.Normal, new Action(delegate ()
            {
                // Status is an HRESULT: a negative value means the package failed, so the progress
                // screen stays with the failure and Finish closes the window.
                if (e.Status < 0)
                {
                    process.Content = isInstall ? "Installation failed" : "Uninstallation failed";
                    BtnCancel.Visibility = Visibility.Collapsed;
                    BtnFinish.Visibility = Visibility.Visible;
                }
                else if (isInstall)
                {
                    // On success, the progress grid is hidden and the install finish panel is
                    // shown together with Finish.
                    process.Content = "Installed";
                    BtnCancel.Visibility = Visibility.Collapsed;
                    InstallerGrid.Visibility = Visibility.Collapsed;
                    Finishpopup.Visibility = Visibility.Visible;
                    BtnFinish.Visibility = Visibility.Visible;
                }
                else
                {
                    // A successful uninstall shows its own finish panel instead of the install
                    // one.
                    process.Content = "Uninstalled";
                    InstallerGrid.Visibility = Visibility.Collapsed;
                    BtnCancel.Visibility = Visibility.Collapsed;
                    FinishUninstll.Visibility = Visibility.Visible;
                    BtnFinish.Visibility = Visibility.Visible;


                }

            }
            ));
        }

        private void OnExecuteBegin(object sender, ExecuteBeginEventArgs e)
        {
            this.Dispatcher.Invoke(DispatcherPriority.Normal, new Action(delegate ()
            {
                // Only the label text depends on isInstall, and the progress bar keeps whatever
                // value it last had.
                if (isInstall)
                {
                    process.Content = "Installing...";
                }
                else
                {
                    process.Content = "Uninstalling...";
                }
            }
            ));
        }

        private void OnDetectPackageComplete(object sender, DetectPackageCompleteEventArgs e)
        {
            this.Dispatcher.Invoke(DispatcherPriority.Normal, new Action(delegate ()
            {
                // Only this package id is handled. If it is reported in any state other than
                // Absent or Present, or never reported, neither panel becomes visible.
                if (e.PackageId == "BraveLor")
                {
                    if (e.State == PackageState.Absent)
                    {
                        // FormatString expands the bracketed variable name to its current value.
                        // If the variable is not defined, the literal fallback text is shown
                        // instead.
                        if (Bootstrapper.Engine.StringVariables.Contains("INSTALLLOCATION"))
                        {
                            txtpath.Text = Bootstrapper.Engine.FormatString("[INSTALLLOCATION]");
                        }
                        else
                        {
                            txtpath.Text = "123";
                        }
                        // An absent package starts the install path: the agreement panel, Install
                        // (disabled until agreement) and Cancel.
                        Agrepopup.Visibility = Visibility.Visible;
                        BtnInstall.Visibility = Visibility.Visible;
                        BtnCancel.Visibility = Visibility.Visible;
                    }
                    else if (e.State == PackageState.Present)
                    {
                        // A present package offers only the uninstall choice or leaving.
                        BtnUninstall.Visibility = Visibility.Visible;
                        BtnNotUninstall.Visibility = Visibility.Visible;
                        Uninstallpopup.Visibility = Visibility.Visible;
                    }
                }
            }
            ));
        }

        private void OnPlanComplete(object sender, PlanCompleteEventArgs e)
        {
            // Status is an HRESULT, and 0 or above means the plan succeeded. A failed plan leaves
            // Apply uncalled, so no execute events follow. IntPtr.Zero passes no parent window
            // handle.
            if (e.Status >= 0)
                Bootstrapper.Engine.Apply(IntPtr.Zero);
        }

        private void OnExecuteProgress(object sender, ExecuteProgressEventArgs e)
        {
            this.Dispatcher.Invoke(DispatcherPriority.Normal, new Action(delegate ()
            {
                // ProgressPercentage is the engine's percentage for the current execute step.
                progressBar.Value = e.ProgressPercentage;
            }
            ));
        }

        private void BtnFinish_Click_1(object sender, RoutedEventArgs e)
        {
            try
            {
                // Process.Start on the shown path opens it with the shell. It runs only when the
                // checkbox was ticked.
                if (isLaunch)
                {
                    Process.Start(txtpath.Text);
                }
                // Closing the window raises Closed, which Run uses to end the dispatcher loop and
                // then call Engine.Quit with the last apply status.
                this.Close();
            }
            catch
            {
                // Any exception from Process.Start still closes the window, so Finish always leads
                // to Quit.
                this.Close();
            }
        }

        private void checkLunch_Checked_1(object sender, RoutedEventArgs e)
        {
            isLaunch = true;
        }




        private void checkLunch_Unchecked_1(object sender, RoutedEventArgs e)
        {
            isLaunch = false;
        }

        private void checkDesktopicon_Checked_1(object sender, RoutedEventArgs e)
        {
            // Mirrors the checkbox into two engine variables, a string and a number, so that the
            // bundle's later plan and apply can read either form.
            Bootstrapper.Engine.StringVariables["Cbx"] = "True";
            Bootstrapper.Engine.NumericVariables["Variable"] = 1;
        }

        private void checkDesktopicon_Unchecked_1(object sender, RoutedEventArgs e)
        {
            // Unticking writes the opposite values into both variables rather than removing them.
            Bootstrapper.Engine.StringVariables["Cbx"] = "False";
            Bootstrapper.Engine.NumericVariables["Variable"] = 0;
        }

        private void Hyperlink_RequestNavigate_1(object sender, System.Windows.Navigation.RequestNavigateEventArgs e)
        { 
            try
            {
                // Opens a fixed page with the system's default handler. Any failure is ignored, so
                // the click simply does nothing.
                Process.Start("https://vendor.example/privacy-policy.html");
            }
            catch
            {
            }
        }

        private void Hyperlink_RequestNavigate_2(object sender, System.Windows.Navigation.RequestNavigateEventArgs e)
        {
            try
            {
                // Same as the first link, for a second fixed page, again ignoring failures.
                Process.Start("https://vendor.example/eula.html");
            }
            catch
            {
            }
        }

        private void checkstartup_Checked_1(object sender, RoutedEventArgs e)
        {
            // Sets a second, separate pair of engine variables in the same string-and-number
            // pattern as the first checkbox.
            Bootstrapper.Engine.StringVariables["Cbxs"] = "True";
            Bootstrapper.Engine.NumericVariables["VariableS"] = 1;
        }

        private void checkstartup_Unchecked_1(object sender, RoutedEventArgs e)
        {
            // Unticking resets this pair to the false string and 0.
            Bootstrapper.Engine.StringVariables["Cbxs"] = "False";
            Bootstrapper.Engine.NumericVariables["VariableS"] = 0;
        }
        #endregion
    }
}
