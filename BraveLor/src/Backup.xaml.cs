/*
 * Lets the user queue files, choose an output folder, and pack the queued files into a randomly
 * numbered zip archive in that folder. Adding a file records its path through Mainclass.insertback
 * with condition "A" and shows it in listbox1. Removing a file passes its path to
 * Mainclass.deleteback, and clearing empties Mainclass.back. The backup button first reads the
 * protection state from the current user's registry, and runs backup() only while the trial or
 * activation period is still open. backup() reads the recorded paths back through
 * Mainclass.getback, copies them into a TempZipFile folder under the save path, zips that folder's
 * files and then deletes it. count() follows every change to listbox1 so the empty-list shadow
 * stays in step.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Documents;
using System.Windows.Shapes;
using System.Windows.Input;
using System.Data;
using System.Data.SQLite;
using System.IO;
using System.Windows.Forms;
using Microsoft.Win32;
using System.Globalization;
using ICSharpCode.SharpZipLib.Zip;
using ICSharpCode.SharpZipLib;

namespace BraveLor
{
    /// <summary>
    /// Interaction logic for Backup.xaml
    /// </summary>
    public partial class Backup : System.Windows.Controls.UserControl
    {
        public Backup()
        {
            InitializeComponent();

            // The modal dialog is tied to its host element here, before any handler can call
            // ShowHandlerDialog.
            this.ModalDialog.SetParent(ModalDialogParent);
            // Each screen starts with an empty list, so no earlier screen's files stay queued.
            Mainclass.back.Clear();
        }
        private void UserControl_Loaded_1(object sender, RoutedEventArgs e)
        {
            count();
        }
        /// <summary>
        /// Shows the shadow overlay only while listbox1 holds no items, and hides it otherwise.
        /// </summary>
        public void count()
        {
            Int32 a = listbox1.Items.Count;
            if (a == 0)
            {
                shadow.Visibility = Visibility.Visible;
            }
            else
            {
                shadow.Visibility = Visibility.Hidden;
            }
        }
        /// <summary>
        /// Each chosen file is recorded with condition "A", the same condition backup() later
        /// queries, and is added to the list as a Test row. Choosing the same file twice records it
        /// twice, but backup() copies it only once. Cancelling the dialog changes nothing, and any
        /// exception is swallowed.
        /// </summary>
        private void StackPanel_MouseLeftButtonDown_1(object sender, MouseButtonEventArgs e)
        {
            try
            {
                Microsoft.Win32.OpenFileDialog openFileDialog1 = new Microsoft.Win32.OpenFileDialog();
                openFileDialog1.Filter = "All Files (*.*)|*.*";
                openFileDialog1.Multiselect = true;
                if (openFileDialog1.ShowDialog() == true)
                {
                    foreach (string path in openFileDialog1.FileNames)
                    {
                        String Condition = "A";
                        Test listtest = new Test() { Test1 = path };
                        Mainclass.insertback(path, Condition);
                        listbox1.Items.Add(listtest);
                        count();
                    }
                }
            }
            catch
            {

            }
        }

        /// <summary>
        /// Removes one row by passing its path to Mainclass.deleteback and removing that same Test
        /// object from listbox1 by its index.
        /// </summary>
        private void btndelete_MouseLeftButtonDown_2(object sender, MouseButtonEventArgs e)
        {
            try
            {
                // The mark's handler runs before the row is selected, so the row is the mark's DataContext.
                Test selectedtest = ((FrameworkElement)sender).DataContext as Test;
                if (selectedtest != null)
                {
                    string Path = selectedtest.Test1.ToString();
                    Mainclass.deleteback(Path);
                    listbox1.Items.RemoveAt(listbox1.Items.IndexOf(selectedtest));
                    count();
                }
            }
            catch
            {

            }
        }
        /// <summary>
        /// Row item for listbox1. Test1 holds the full path of a chosen file, and deleting the row
        /// passes that path back to Mainclass.deleteback.
        /// </summary>
        public class Test
        {
            private string k;
            public string Test1
            {
                get { return k; }
                set { k = value; }
            }
        }

        private void Button_Click_1(object sender, RoutedEventArgs e)
        {
            // The recorded rows are cleared with the list, so cleared files stay out of the next backup.
            Mainclass.back.Clear();
            listbox1.Items.Clear();
            count();
        }

        /// <summary>
        /// Picks the output folder, starting at the desktop with no new-folder button. Only an OK
        /// result overwrites Savepath, so cancelling keeps the earlier choice.
        /// </summary>
        private void StackPanel_MouseLeftButtonDown_2(object sender, MouseButtonEventArgs e)
        {
            try
            {
                System.Windows.Forms.FolderBrowserDialog folderBrowserDialog1 = new System.Windows.Forms.FolderBrowserDialog();
                folderBrowserDialog1.ShowNewFolderButton = false;
                folderBrowserDialog1.RootFolder = System.Environment.SpecialFolder.Desktop;
                System.Windows.Forms.DialogResult result = folderBrowserDialog1.ShowDialog();
                if (result == System.Windows.Forms.DialogResult.OK)
                {
                    Savepath.Text = folderBrowserDialog1.SelectedPath;
                }

            }
            catch
            {

            }
        }

        /// <summary>
        /// Gate before backup: it reads Condition under the BraveLor Protection key of the current
        /// user. Any value other than "Trial" or "ACTIVATED" does nothing. A missing key or value,
        /// or an unparseable date, throws, and the catch drops the error silently.
        /// </summary>
        private void Button_Click_2(object sender, RoutedEventArgs e)
        {
            try
            {
                RegistryKey regKeyOne = Registry.CurrentUser.OpenSubKey("SOFTWARE\\BraveLor\\Protection", true);
                String Test = regKeyOne.GetValue("Condition").ToString();
                if (Test == "Trial")
                {
                    string expiredate = regKeyOne.GetValue("Expire").ToString();
                    var nowdate = DateTime.Now.ToString("dd/MM/yyyy");

                    DateTime date1 = DateTime.ParseExact(expiredate, "dd/MM/yyyy", null);
                    // Both dates come from dd/MM/yyyy strings with no time part, so the span is
                    // always a whole number of days.
                    DateTime date2 = DateTime.ParseExact(nowdate, "dd/MM/yyyy", null);
                    TimeSpan span = date1 - date2;
                    string getdays = span.TotalDays.ToString();
                    // The trial goes on only when the days remaining, as text, are a whole number
                    // from 1 to 30. An expiry nine days ahead gives "9" and the backup runs. An
                    // expiry of today gives "0", a past expiry gives a negative number, and
                    // anything above 30 fails the check too; all of these show the expired panel.
                    if ((getdays == "1") || (getdays == "2") || (getdays == "3") || (getdays == "4") || (getdays == "5") || (getdays == "6") || (getdays == "7") || (getdays == "8") || (getdays == "9") || (getdays == "10") || (getdays == "11") || (getdays == "12") || (getdays == "13") || (getdays == "14") || (getdays == "15") || (getdays == "16") || (getdays == "17") || (getdays == "18") || (getdays == "19") || (getdays == "20") || (getdays == "21") || (getdays == "22") || (getdays == "23") || (getdays == "24") || (getdays == "25") || (getdays == "26") || (getdays == "27") || (getdays == "28") || (getdays == "29") || (getdays == "30"))
                    {
                        backup();
                    }
                    else
                    {
                        expiredmessage.Visibility = Visibility.Visible;
                    }
                }
                else if (Test == "ACTIVATED")
                {
                    String expiredate = regKeyOne.GetValue("Expire").ToString();
                    var datetoday = DateTime.Now.ToString("dd/MM/yyyy");
                    DateTime date1 = DateTime.ParseExact(datetoday, "dd/MM/yyyy", null);
                    DateTime date2 = DateTime.ParseExact(expiredate, "dd/MM/yyyy", CultureInfo.InvariantCulture);
                    TimeSpan span = date2 - date1;
                    string test = span.TotalDays.ToString();

                    int days;
                    // For an activated copy the backup runs while the expiry is today or later. A
                    // span of 0 days passes, while -1 shows the expired panel. int.Parse succeeds
                    // because the span is whole days, for example "5" or "-3".
                    days = int.Parse(test);
                    if (days >= 0)
                    {
                        backup();
                    }
                    else
                    {
                        expiredmessage.Visibility = Visibility.Visible;
                    }
                }
            }
            catch
            {

            }
        }
        /// <summary>
        /// Requires a non-empty list and a save path. It then works on the rows from
        /// Mainclass.getback("A") rather than on the listbox1 items, so the list count serves only
        /// as the emptiness check.
        /// </summary>
        public void backup()
        {
            if (listbox1.Items.Count < 1)
            {
                String message = "Empty List";
                ModalDialog.ShowHandlerDialog(message);
            }
            else if (Savepath.Text == String.Empty)
            {
                String message = "Save is Path Empty";
                ModalDialog.ShowHandlerDialog(message);
            }
            else
            {
                // The archive is named after a random non-negative int, for example 123456789.zip
                // in the save folder. If that file already exists, the user is told and nothing is
                // written.
                Random rand = new Random();
                int number = rand.Next();
                string rnumber = number.ToString();
                FileInfo archiveFileInfo = new FileInfo(Savepath.Text + "\\" + rnumber + ".zip");

                if (archiveFileInfo.Exists == true)
                {
                    try
                    {
                        StringBuilder sb = new StringBuilder();
                        sb.Append("The file " + rnumber + " already exists. ");
                        sb.Append("You may rename it in the save to text box.");
                        System.Windows.MessageBox.Show(sb.ToString(), "Existing File Name");
                    }
                    catch
                    {
                        System.Windows.MessageBox.Show("Rename the file or select a new location.", "File Error");
                    }
                }
                else
                {
                    // Copies are staged in TempZipFile under the save path, and the zip is built
                    // from that folder's contents.
                    if (!System.IO.Directory.Exists(Savepath.Text + "\\TempZipFile\\"))
                    {
                        System.IO.Directory.CreateDirectory(Savepath.Text + "\\TempZipFile\\");
                    }
                    String tempFolder = Savepath.Text + "\\TempZipFile\\";

                    String Condition = "A";
                    DataTable dtablet = Mainclass.getback(Condition);
                    if (dtablet.Rows.Count > 0)
                    {
                        // Case is ignored because Windows paths are case-insensitive, so one file
                        // recorded under different casing is copied once.
                        HashSet<string> copied = new HashSet<string>(StringComparer.OrdinalIgnoreCase);
                        foreach (DataRow dr in dtablet.Rows)
                        {
                            string Path = dr["Filepath"].ToString();
                            FileInfo source = new FileInfo(Path);
                            // Recorded paths that no longer exist, and a path recorded twice, are
                            // skipped without notice.
                            if (source.Exists == true && copied.Add(source.FullName))
                            {
                                try
                                {
                                    // Files are copied flat by name. A name already taken in the
                                    // temp folder gets a number, e.g. "a (2).txt", so two sources
                                    // that share a file name both reach the archive.
                                    string target = tempFolder + source.Name;
                                    for (int n = 2; File.Exists(target); n++)
                                        target = tempFolder + System.IO.Path.GetFileNameWithoutExtension(source.Name) + " (" + n + ")" + source.Extension;
                                    source.CopyTo(target, true);
                                }
                                catch
                                {
                                    // A copy failure removes the whole staging folder and returns
                                    // before any archive is created.
                                    System.IO.Directory.Delete(tempFolder, true);
                                    String message = "Could not copy files to temp folder";
                                    ModalDialog.ShowHandlerDialog(message);
                                    return;
                                }
                            }
                        }
                    }

                    String[] filenames;
                    try
                    {
                        // Only files directly inside the staging folder are taken. Entries are
                        // named by file name alone, so the archive is flat.
                        filenames = System.IO.Directory.GetFiles(tempFolder);
                        using (ZipOutputStream s = new
      ZipOutputStream(File.Create(Savepath.Text + "\\" + rnumber + ".zip")))
                        {
                            // Level 9 is the strongest compression that SharpZipLib's deflate
                            // setting accepts.
                            s.SetLevel(9);
                            byte[] buffer = new byte[4096];
                            foreach (string file in filenames)
                            {
                                ZipEntry entry = new ZipEntry(System.IO.Path.GetFileName(file));
                                entry.DateTime = DateTime.Now;
                                s.PutNextEntry(entry);
                                using (FileStream fs = File.OpenRead(file))
                                {
                                    int sourceBytes;
                                    do
                                    {
                                        // Copies in 4096-byte chunks. The loop ends after a read
                                        // returns 0, and the zero-length Write that follows adds
                                        // nothing.
                                        sourceBytes = fs.Read(buffer, 0, buffer.Length);
                                        s.Write(buffer, 0, sourceBytes);
                                    }
                                    while (sourceBytes > 0);
                                }
                            }
                            // Finish writes the zip's central directory, and readers need it to
                            // list the entries.
                            s.Finish();
                            s.Close();
                        }
                        // On success the staging folder is removed and the screen is reset. The
                        // recorded rows, the list and the save path are all cleared, so the next
                        // backup starts empty.
                        System.IO.Directory.Delete(Savepath.Text + "\\TempZipFile\\", true);

                        string message = "Backup file " + Savepath.Text + " created.";
                        ModalDialog.ShowHandlerDialog(message);
                        Mainclass.back.Clear();
                        listbox1.Items.Clear();
                        Savepath.Text = String.Empty;
                        count();
                    }
                    catch (Exception)
                    {
                        // A failed run leaves neither the temp folder nor a partial archive for the
                        // next backup to pick up.
                        try
                        {
                            System.IO.Directory.Delete(tempFolder, true);
                            File.Delete(archiveFileInfo.FullName);
                        }
                        catch
                        {
                        }
                        String message = "Backup Operation Error";
                        ModalDialog.ShowHandlerDialog(message);
                    }
                }
            }
        }

        /// <summary>
        /// Hides the expired panel that the backup button shows.
        /// </summary>
        private void expirebutton_Click_1(object sender, RoutedEventArgs e)
        {
            try
            {
                expiredmessage.Visibility = Visibility.Hidden;
            }
            catch
            {

            }
        }

        /// <summary>
        /// Opens the purchase page in the default browser, and any failure to start it is ignored.
        /// </summary>
        private void buynow_Click_1(object sender, RoutedEventArgs e)
        {
            try
            {
                System.Diagnostics.Process.Start("https://shop.vendor.example/");
            }
            catch
            {

            }
        }

    }
}
