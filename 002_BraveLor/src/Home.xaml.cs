namespace BraveLor
{
    using System.Windows;
    using System.Windows.Controls;

    /// <summary>
    /// Interaction logic for Home.xaml
    /// </summary>
    public partial class Home : UserControl
    {
        public Home()
        {
            // Loads Home.xaml and wires both handlers; the Activate field stays null until this
            // runs.
            InitializeComponent();
        }

        /// <summary>
        /// Bound by name in Home.xaml; renaming needs the Click attribute changed too.
        /// </summary>
        private void Activate_Click_1(object sender, RoutedEventArgs e)
      
        {
        }

        private void UserControl_Loaded_1(object sender, RoutedEventArgs e)
        {
           
        }
    }
}
