/*
 * A home panel whose activate button opens a fresh licenssKeyEnter window, fading it from
 * transparent to opaque over 0.3 seconds, as a modal dialog.
 */
namespace BraveLor
{
    using System;
    using System.Windows;
    using System.Windows.Controls;
    using System.Windows.Media.Animation;

    /// <summary>
    /// Interaction logic for Home.xaml
    /// </summary>
    public partial class Home : UserControl
    {
        public Home()
        {
            InitializeComponent();
        }

        private void Activate_Click_1(object sender, RoutedEventArgs e)
      
        {
            // Opens the key entry, as MainWindow does for a trial.
            licenssKeyEnter spk = new licenssKeyEnter();
            DoubleAnimation da = new DoubleAnimation();
            da.From = 0;
            da.To = 1;
            da.Duration = new Duration(TimeSpan.FromSeconds(.3));
            // The fade starts before ShowDialog, because ShowDialog blocks this handler until the
            // key window closes.
            spk.BeginAnimation(OpacityProperty, da);
            spk.ShowDialog();
        }

        private void UserControl_Loaded_1(object sender, RoutedEventArgs e)
        {
           
        }
    }
}
