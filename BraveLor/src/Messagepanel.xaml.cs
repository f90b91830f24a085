using Microsoft.Win32;
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Data.SQLite;
using System.Diagnostics;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Threading;

namespace BraveLor
{
    /// <summary>
    /// Interaction logic for MessagePanel.xaml
    /// </summary>
    public partial class MessagePanel : UserControl
    {

        /// <summary>
        /// Matches AddNotification's signature so the worker can pass each row's fields through the
        /// dispatcher.
        /// </summary>
        private delegate void NotificationUpdate(string title, string message, string url, int rowNumber, int countall);
        private BackgroundWorker notificationWorker = new BackgroundWorker();
        /// <summary>
        /// Written as 1 by the worker when it reads a row, then read by RunWorkerCompleted to
        /// choose between showing the empty message and marking rows Read.
        /// </summary>
        private int checkvisible = 0;
        // The Slno of each row the list shows; only these are marked Read.
        private List<string> shown = new List<string>();
        public MessagePanel()
        {
            InitializeComponent();

        }
        /// <summary>
        /// Plain holder for one notification, added directly to listbox1.Items.
        /// </summary>
        public class TodoItem
        {
            public string Title { get; set; }
            public string Message { get; set; }

            public string Link { get; set; }
        }

        private void UserControl_Loaded_1(object sender, RoutedEventArgs e)
        {
            notificationWorker.DoWork += new DoWorkEventHandler(notificationWorker_DoWork);
            notificationWorker.RunWorkerCompleted += new RunWorkerCompletedEventHandler(notificationWorker_RunWorkerCompleted);
            notificationWorker.WorkerSupportsCancellation = true;
            // Starts the query off the UI thread, so the list fills after the control is already
            // shown.
            notificationWorker.RunWorkerAsync();
        }


        public void notificationupadte()
        {
            try
            {
                using (SQLiteConnection con1 = new SQLiteConnection("Data Source=C:\\Windows\\BraveLor\\Database.sqlite;" + "Version=3;" + "New=True;" + "Compress=True;"))
                {

                    if (con1.State == System.Data.ConnectionState.Open)
                    {

                    }
                    else
                    {

                        con1.Open();
                    }

                    using (SQLiteCommand cmd = con1.CreateCommand())
                    {
                        int count = 0;
                   
                        String status = "Unread";
                        // Marks the rows that are Unread at this moment and that the worker showed;
                        // a row added after the worker's query stays Unread for next time.
                        cmd.CommandText = "SELECT Slno FROM Notification where Status='" + status + "'";
                        using (SQLiteDataReader sdr = cmd.ExecuteReader())
                        {
                            while (sdr.Read())
                            {
                                count = 1;
                                // The cast throws for a non-text Slno; the empty catch then ends
                                // the whole update, leaving later rows Unread.
                                string slno = (string)sdr["slno"];
                                if (!shown.Contains(slno))
                                    continue;
                                String status1 = "Read";
                                // The update runs on the same connection while the reader is still
                                // open, with Slno passed as a parameter rather than spliced in.
                                SQLiteCommand cmd1 = new SQLiteCommand(con1);
                                cmd1.CommandText = "Update Notification set Status=@status where Slno=@slno";
                                cmd1.Parameters.AddWithValue("@status", status1);
                                cmd1.Parameters.AddWithValue("@slno", slno);
                                cmd1.ExecuteNonQuery();
                            }
                        }
                    
                    
                    

                    }
                    con1.Close();
                }
            }
            catch
            {
            }
        }

        private void notificationWorker_RunWorkerCompleted(object sender, RunWorkerCompletedEventArgs e)
        {
            // Runs after DoWork has finished reading. With no row read, the list is hidden and
            // txtresult shown; otherwise rows become Read only now, after being queued for
            // display.
            if (checkvisible == 0)
            {
                listbox1.Visibility = System.Windows.Visibility.Hidden;
                txtresult.Visibility = System.Windows.Visibility.Visible;
            }
            else
            {
                notificationupadte();
            }
        }

        private void notificationWorker_DoWork(object sender, DoWorkEventArgs e)
        {
            try
            {
                using (SQLiteConnection con1 = new SQLiteConnection("Data Source=C:\\Windows\\BraveLor\\Database.sqlite;" + "Version=3;" + "New=True;" + "Compress=True;"))
                {

                    if (con1.State == System.Data.ConnectionState.Open)
                    {

                    }
                    else
                    {

                        con1.Open();
                    }

                    using (SQLiteCommand cmd = con1.CreateCommand())
                    {
                        int slno1 = 0;
                        int count = 0;
                        String status = "Unread";
                        // DISTINCT applies to all five columns together, so only fully identical
                        // rows collapse.
                        cmd.CommandText = "SELECT  DISTINCT Slno,Title,Message,Url,Status FROM Notification where Status='"+ status + "'";
                        using (SQLiteDataReader sdr = cmd.ExecuteReader())
                        {
                            while (sdr.Read())
                            {

                                // Set only inside the loop, so it stays 0 when the query returns
                                // nothing or throws before the first row.
                                checkvisible = 1;
                                count = 1;
                                string title = (string)sdr["Title"];
                                        string message = (string)sdr["Message"];
                                            string url = (string)sdr["Url"];
                                // Recorded before the row is queued, so notificationupadte later
                                // marks exactly the rows this pass read.
                                shown.Add((string)sdr["Slno"]);
                           
                                    // Counts rows read so far: the first row sends 1, the second
                                    // 2.
                                    slno1 += 1;


                                NotificationUpdate addNotification = new NotificationUpdate(AddNotification);
                                // BeginInvoke queues AddNotification on the UI dispatcher and
                                // returns at once, so listbox1 is touched only on the UI thread.
                                backwork.Dispatcher.BeginInvoke(DispatcherPriority.Normal, addNotification, title, message, url, slno1, count);
                            }
                        }
                        con1.Close();
                    }
                }
            }
            catch
            {
            }
        }

        private void AddNotification(string title, string message, string url, int rowNumber, int countall)
        {
            TodoItem item = new TodoItem()
            {
                Title = title,
                Message = message,
                Link = url
                

            };
            // A countall of 0 hides the list and shows txtresult, yet the item is still added to
            // the hidden list.
            if ((countall) == 0)
            {
                listbox1.Visibility = System.Windows.Visibility.Hidden;
                txtresult.Visibility = System.Windows.Visibility.Visible;
            }
            listbox1.Items.Add(item);
        }
        public void notificationclose()
        {
           
            string name = ("Notifi");
            // The ?. turns a missing key into null, so nothing is deleted; DeleteValue with false
            // does not throw if the value is already gone.
            if ((Registry.CurrentUser.OpenSubKey(@"SOFTWARE\BraveLor\Protection")?.GetValue(name)) != null)
            {
                RegistryKey key = Registry.CurrentUser.OpenSubKey(@"SOFTWARE\BraveLor\Protection", true);
                if (key != null)
                {
                    key.DeleteValue("Notifi", false);
                }
            }
        
        }

        private void Hyperlink_RequestNavigate(object sender, System.Windows.Navigation.RequestNavigateEventArgs e)
        {
            try
            {
                
                Process.Start(new ProcessStartInfo("https://" + e.Uri.OriginalString));
                e.Handled = true;
            }
            catch { }

        }
    }
}
