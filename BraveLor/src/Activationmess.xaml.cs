using System;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Media;
using Microsoft.Win32;
using System.Security.Principal;
using System.Windows.Threading;

namespace BraveLor
{
    /// <summary>
    /// Interaction logic for Activationmess.xaml
    /// </summary>
    public partial class Activationmess : Window
    {

        string myProperty;
        public string MyProperty
        {
            get { return myProperty; }
            set { myProperty = value; }
        }

        public Activationmess()
        {
            
            this.InitializeComponent();
            DispatcherTimer closeTimer = new DispatcherTimer();
            closeTimer.Interval = TimeSpan.FromSeconds(4);
            closeTimer.Tick += closeTimer_Tick;
            closeTimer.Start();

        }
        void closeTimer_Tick(object sender, EventArgs e)
        {
            this.Close();
        }

       

        private void Window_Loaded_1(object sender, RoutedEventArgs e)
        {
            if (MyProperty == "Activated Successful")
            {
                lblshow.Foreground = new SolidColorBrush(Colors.Green);
                lblshow.Content = MyProperty;
            }
            else
            {
                lblshow.Content = MyProperty;
            }
        }
    }
}
