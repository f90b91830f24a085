using System;
using System.Security.Cryptography;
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
            string stored;
            using (RegistryKey rk = Registry.CurrentUser.CreateSubKey(@"SOFTWARE\BraveLor\Protection"))
                stored = rk.GetValue("Password").ToString();
            if (Matches(textBox1.Password, stored))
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

        /// <summary>
        /// The stored form of a password: "PBKDF2:" then a random salt and the derived key, both
        /// in Base64, so the registry never holds the password itself.
        /// </summary>
        public static string Hash(string password)
        {
            byte[] salt = new byte[16];
            using (RandomNumberGenerator rng = RandomNumberGenerator.Create())
                rng.GetBytes(salt);
            using (Rfc2898DeriveBytes kdf = new Rfc2898DeriveBytes(password, salt, 10000, HashAlgorithmName.SHA256))
                return "PBKDF2:" + Convert.ToBase64String(salt) + ":" + Convert.ToBase64String(kdf.GetBytes(32));
        }

        /// <summary>
        /// Checks a typed password against the stored value. A value not in the Hash form (the
        /// first-start value, or one kept by an earlier version) is compared as it stands.
        /// </summary>
        public static bool Matches(string password, string stored)
        {
            string[] parts = stored.Split(':');
            if (parts.Length != 3 || parts[0] != "PBKDF2")
                return password.Equals(stored);
            using (Rfc2898DeriveBytes kdf = new Rfc2898DeriveBytes(password, Convert.FromBase64String(parts[1]), 10000, HashAlgorithmName.SHA256))
                return Convert.ToBase64String(kdf.GetBytes(32)) == parts[2];
        }
    }
}
