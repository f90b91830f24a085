using System.Windows;
using Microsoft.Win32;
namespace BraveLor
{
    /// <summary>
    /// Interaction logic for checkpassword.xaml
    /// </summary>
    public partial class checkpassword : Window
    {
        public string pass;
        public bool status;
        public checkpassword()
        {
            status = false;
            InitializeComponent();
        }

        private void Button_Click_1(object sender, RoutedEventArgs e)
        {
            RegistryKey rsp = Registry.CurrentUser.CreateSubKey(@"SOFTWARE\BraveLor\Protection");
            string code = rsp.GetValue("Password").ToString();
            if (textBox1.Password.Equals(code))
            {
                status = true;
                Close();
            }
            else
            {
                MessageBox.Show("Incorrect Password!!");
                status = false;
            }
        }

        private void Button_Click_2(object sender, RoutedEventArgs e)
        {
            Close();
        }
    }
}
