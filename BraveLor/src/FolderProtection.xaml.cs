using System;
using System.Data;
using System.IO;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Forms;
using System.Windows.Input;
using System.Windows.Shapes;
using System.Xml;
using Microsoft.Win32;
using System.Data.SQLite;

namespace BraveLor
{
    /// <summary>
    /// Interaction logic for FolderProtection.xaml
    /// </summary>
    public partial class FolderProtection : System.Windows.Controls.UserControl
    {
        bool deleted = false;
        System.Windows.Forms.FolderBrowserDialog dlg = new System.Windows.Forms.FolderBrowserDialog();
        public string status;
        public FolderProtection()
        {
            InitializeComponent();
            createNewDatabase();
            createTable();

            arr = new string[3];
            status = "";
            arr[0] = ".{2559a1f2-21d7-11d4-bdaf-00c04f60b9f0}";
            arr[1] = ".{21EC2020-3AEA-1069-A2DD-08002B30309D}";
            arr[2] = ".{2559a1f4-21d7-11d4-bdaf-00c04f60b9f0}";
        }
        private string _pathkey;

        public string pathkey
        {
            get { return _pathkey; }
            set { _pathkey = value; }
        }
        private string[] arr;
        public class Test
        {
            private string m;
            private string n;
            private string o;
            public string Test1
            {
                get
                {
                    return m;
                }
                set
                {
                    m = value;
                }
            }
            public string Test2
            {
                get
                {
                    return n;
                }
                set
                {
                    n = value;
                }
            }
            public string Test3
            {
                get
                {
                    return o;
                }
                set
                {
                    o = value;
                }
            }
        }
        public class Test1
        {
            private string p;
            private string q;
            private string r;
            public string Test11
            {
                get
                {
                    return p;
                }
                set
                {
                    p = value;
                }
            }
            public string Test21
            {
                get
                {
                    return q;
                }
                set
                {
                    q = value;
                }
            }
            public string Test31
            {
                get
                {
                    return r;
                }
                set
                {
                    r = value;
                }
            }
        }
        private void UserControl_Loaded_1(object sender, RoutedEventArgs e)
        {
            string st = "Nemesis";

            RegistryKey r = Registry.CurrentUser.CreateSubKey("SOFTWARE\\BraveLor\\Protection");
            string s = r.GetValue("Password").ToString();

            if (s == st)
            {
                shadow.Visibility = System.Windows.Visibility.Visible;
                setpwd.Visibility = System.Windows.Visibility.Visible;
            }
            else
            {
                shadow.Visibility = System.Windows.Visibility.Collapsed;
                setpwd.Visibility = System.Windows.Visibility.Collapsed;
            }
            //All Folder
            getlist();
            checkBox1.IsChecked = true;
            getlistlockfolder();
        }
        private void Button_Click_1(object sender, RoutedEventArgs e)
        {
            try {

                if (dlg.ShowDialog() == System.Windows.Forms.DialogResult.OK)
                {
                   
                    status = ".{2559a1f2-21d7-11d4-bdaf-00c04f60b9f0}";
                    DirectoryInfo directory = new DirectoryInfo(dlg.SelectedPath);
                    string path = directory.Parent.FullName + directory.Name;
                    string Iconpath;
                    Test test;
                    if (dlg.SelectedPath.LastIndexOf(".{") == -1)
                    {
                       
                         Iconpath = "Images/FolderUnlockicon.png";
                        test = new Test { Test1 = directory.Name, Test2 = dlg.SelectedPath, Test3 = Iconpath };
                         listbox1.Items.Add(test);


                        string stat = "No";
                        DataTable dt = Mainclass.insertfolderlock(directory.Name, dlg.SelectedPath, stat, Iconpath);
                    }
                    else
                    {
                         Iconpath = "Images/Folderlockicon.png";
                        string name = directory.Name;
                        int lastindex = name.LastIndexOf(".{");
                        if (lastindex >= 0)
                            name = name.Substring(0, lastindex);


                        test = new Test { Test1 = name, Test2 = dlg.SelectedPath, Test3 = Iconpath };
                        listbox1.Items.Add(test);

                        string stat = "No";
                        DataTable dt = Mainclass.insertfolderlock(name, dlg.SelectedPath, stat, Iconpath);

                    }
                }
            } catch
            {

            }
        }
        private bool checkpassword()
        {
            RegistryKey r = Registry.CurrentUser.CreateSubKey("SOFTWARE\\BraveLor\\Protection");
            string s = r.GetValue("Password").ToString();
            checkpassword c = new checkpassword();
            c.pass = s;
            c.ShowDialog();
            return c.status;
        }
        private bool setpassword(string path)
        {
            return true;
        }

        private string getstatus(string stat)
        {
            for (int i = 0; i < 3; i++)
                if (stat.LastIndexOf(arr[i]) != -1)
                    stat = stat.Substring(stat.LastIndexOf("."));
            return stat;
        }

        private void checkBox1_Checked_1(object sender, RoutedEventArgs e)
        {
            checkBox1.IsChecked = true;
        }

        private void checkBox1_Unchecked_1(object sender, RoutedEventArgs e)
        {
            checkBox1.IsChecked = false;
        }

        private void CheckBoxZone_Checked_1(object sender, RoutedEventArgs e)
        {
          
            var data = (System.Windows.Controls.CheckBox)sender;
            if (data.DataContext is Test)
            {
              
                Test taggedListBoxDataType = (Test)data.DataContext;
                string name = taggedListBoxDataType.Test1.ToString();
                string path2 = taggedListBoxDataType.Test2.ToString();
                string iconpath = taggedListBoxDataType.Test3.ToString();
                int ret = Mainclass.deletefolderlock(name);
                if (ret != 0)
                {
                    string stat = "Yes";
                    DataTable dt = Mainclass.insertfolderlock(name, path2, stat, iconpath);
                    
                }
                   

            }
        }

        private void CheckBoxZone_Unchecked_1(object sender, RoutedEventArgs e)
        {
            var data = (System.Windows.Controls.CheckBox)sender;
            if (data.DataContext is Test)
            {
                
                Test taggedListBoxDataType = (Test)data.DataContext;
                string name = taggedListBoxDataType.Test1.ToString();
                int ret = Mainclass.deletefolderlock(name);
                if (ret != 0)
                {
                    
                  
                }
            }
        }
        private void Button_Click_3(object sender, RoutedEventArgs e)
        {
            if (listbox1.Items.Count > 0)
            {
                bool status1 = checkpassword();
                if (status1)
                    {
                    RegistryKey r = Registry.CurrentUser.CreateSubKey("SOFTWARE\\BraveLor\\Protection");
                    string s = r.GetValue("Password").ToString();
                    string stat = "Yes";
                    DataTable dt = Mainclass.getfolderlock(stat);
                    if (dt.Rows.Count > 0)
                    {
                        // One Random for the whole loop, so folders locked together get different Slno.
                        Random random = new Random();
                        foreach (DataRow dr in dt.Rows)
                        {
                            string path = dr["Path"].ToString();
                            string name = dr["Name"].ToString();
                            status = ".{2559a1f2-21d7-11d4-bdaf-00c04f60b9f0}";
                            DirectoryInfo directory = new DirectoryInfo(path);
                            string path1 = directory.Parent.FullName + directory.Name;
                            if (path.LastIndexOf(".{") == -1)
                            {
                                XmlDocument document = new XmlDocument();

                                var declaration = document.CreateNode(XmlNodeType.XmlDeclaration, "", "");
                                document.AppendChild(declaration);

                                XmlElement node = document.CreateElement("", "ROOT", "");

                                XmlText value = document.CreateTextNode(s);
                                node.AppendChild(value);
                                document.AppendChild(node);

                                document.Save(path + "\\p.xml");

                                if (!directory.Root.Equals(directory.Parent.FullName))
                                {
                                    directory.MoveTo(directory.Parent.FullName + "\\" + directory.Name + status);
                                }

                                else
                                    directory.MoveTo(directory.Parent.FullName + directory.Name + status);

                                int slno = random.Next(10, 100000);

                                insertlock(slno.ToString(), name, path);
                                // A locked folder leaves the list, as an unlocked one leaves the lock list.
                                Mainclass.deletefolderlock(name);
                            }
                            else
                            {

                            }
                        }
                        getlist();
                        getlistlockfolder();
                    }
                    else
                    {
                        System.Windows.MessageBox.Show("Pls. Selete check box");
                    }
                }
                else
                    System.Windows.MessageBox.Show("Pls. Enter valid pwd");
            }

        }

        private void Button_Click_2(object sender, RoutedEventArgs e)
        {

            string stat = "Yes";
            int ret = Mainclass.deleteallfolderlock(stat);
            if (ret != 0)
            {
                getlist();
            }
            else
            {
                System.Windows.MessageBox.Show("Pls. Selete check box");
            }
           
        }

        public void getlist()
        {
            listbox1.Items.Clear();
            string stat = "No";
            DataTable dt = Mainclass.getfolderlock(stat);
            

            foreach (DataRow dr in dt.Rows)
            {
                string name = dr["Name"].ToString();
                string path = dr["Path"].ToString();
                string iconpath = dr["Iconpath"].ToString();
                Test test = new Test { Test1 = name, Test2 = path, Test3 = iconpath };
                 listbox1.Items.Add(test);


            }


        }


        private void setpwd_Click_1(object sender, RoutedEventArgs e)
        {
            try
            {
                if (txtrepass.Password.Equals(txtpass.Password))
                {
                    RegistryKey r = Registry.CurrentUser.CreateSubKey("SOFTWARE\\BraveLor\\Protection");
                    string s = r.GetValue("Password").ToString();
                   
                    string pass = "Nemesis";
                    if (s == pass)
                    {

                        r.DeleteValue("Password", false);

                        r.SetValue("Password", BraveLor.checkpassword.Hash(txtrepass.Password));
                        shadow.Visibility = System.Windows.Visibility.Collapsed;
                        setpwd.Visibility = System.Windows.Visibility.Collapsed;
                    }
                }
                else
                {
                    System.Windows.MessageBox.Show("Pls. enter valid pwd");
                }
            }
            catch {

            }
        }

        private void createNewDatabase()
        {
            if (!File.Exists(@"C:\Windows\BraveLor\Database.sqlite"))
            {
                SQLiteConnection.CreateFile(@"C:\Windows\BraveLor\Database.sqlite");
            }
        }

        private void createTable()
        {
           
            SQLiteConnection sqlite_conn = new SQLiteConnection("Data Source=C:\\Windows\\BraveLor\\Database.sqlite;Version=3;New=True;Compress=True;");
            ConnectionState value;
            try
            {
                value = sqlite_conn.State;
                if (value == ConnectionState.Open)
                {
                }
                else
                {
                    sqlite_conn.Open();
                }

                string createTable = "SELECT * FROM Folderlock";
                SQLiteCommand cmd = new SQLiteCommand(createTable, sqlite_conn);
                cmd.ExecuteNonQuery();
                sqlite_conn.Close();
            }
            catch
            {
                value = sqlite_conn.State;
                if (value == ConnectionState.Open)
                {
                }
                else
                {
                    sqlite_conn.Open();
                }
                string createTable = "create table  Folderlock(Slno VARCHAR(255),Name VARCHAR(255),Path VARCHAR(255))";
                SQLiteCommand cmd = new SQLiteCommand(createTable, sqlite_conn);
                cmd.ExecuteNonQuery();

                sqlite_conn.Close();
            }
        }
        public void insertlock(string slno, string name, string path)
        {
            try
            {
                SQLiteConnection sqlite_conn = new SQLiteConnection("Data Source=C:\\Windows\\BraveLor\\Database.sqlite;Version=3;New=True;Compress=True;");
                sqlite_conn.Open();
                string insertSQL = "insert into Folderlock(Slno,Name,Path)values(@slno,@name,@path)";

                SQLiteCommand cmd = new SQLiteCommand(insertSQL, sqlite_conn);
                cmd.Parameters.AddWithValue("@slno", slno);
                cmd.Parameters.AddWithValue("@name", name);
                cmd.Parameters.AddWithValue("@path", path);
                if (cmd.ExecuteNonQuery() > 0)
                {
                  
                }

                sqlite_conn.Close();
            }
            catch
            {

            }
        }
    
        public void deletelock(string Slno)
        {
            try
            {
                SQLiteConnection sqlite_conn = new SQLiteConnection("Data Source=C:\\Windows\\BraveLor\\Database.sqlite;Version=3;New=True;Compress=True;");
                sqlite_conn.Open();
                string deleteSQL = "DELETE FROM Folderlock WHERE Slno=@slno";
                SQLiteCommand cmd = new SQLiteCommand(deleteSQL, sqlite_conn);
                cmd.Parameters.AddWithValue("@slno", Slno);
                if (cmd.ExecuteNonQuery() > 0)
                {
                    deleted = true;
                }
                else
                {
                    deleted = false;
                }
                sqlite_conn.Close();
            }
            catch
            {

            }
        }
        public void getlistlockfolder()
        {
            try
            {
                listbox2.Items.Clear();
                int checkitem = 0;
                SQLiteConnection sqlite_conn = new SQLiteConnection("Data Source=C:\\Windows\\BraveLor\\Database.sqlite;Version=3;New=True;Compress=True;");
                sqlite_conn.Open();
                using (SQLiteCommand cmd = sqlite_conn.CreateCommand())
                {
                    cmd.CommandText = "SELECT Slno,Name,Path FROM Folderlock";
                    SQLiteDataReader reader = cmd.ExecuteReader();
                    while (reader.Read())
                    {
                        string Slno = (string)reader["Slno"];
                        string Name = (string)reader["Name"];
                        string Path = (string)reader["Path"];
                       checkitem = 1;
                       Test1 test1 = new Test1 { Test11 = Name, Test21 = Path, Test31 = Slno };
                       listbox2.Items.Add(test1);

                    }

                    if (checkitem == 0)
                    {
                       shadow1.Visibility = System.Windows.Visibility.Visible;
                    }
                    else
                        shadow1.Visibility = System.Windows.Visibility.Collapsed;
                }
                sqlite_conn.Close();
            }
            catch
            {

            }
        }
        private void CheckBoxZone1_Checked_1(object sender, RoutedEventArgs e)
        {
            var data = (System.Windows.Controls.CheckBox)sender;
            if (data.DataContext is Test1)
            {

                Test1 taggedListBoxDataType = (Test1)data.DataContext;
                string name = taggedListBoxDataType.Test11.ToString();
                string path2 = taggedListBoxDataType.Test21.ToString();
             
                string slno = taggedListBoxDataType.Test31.ToString();
                string stat = "Yes";
                DataTable dt = Mainclass.insertlocklist(name, path2, stat, slno);
              
            }
        }

        private void CheckBoxZone1_Unchecked_1(object sender, RoutedEventArgs e)
        {
            var data = (System.Windows.Controls.CheckBox)sender;
            if (data.DataContext is Test1)
            {

                Test1 taggedListBoxDataType = (Test1)data.DataContext;
               string Slno = taggedListBoxDataType.Test31.ToString();
                int ret = Mainclass.deletelocklist(Slno);
                if (ret != 0)
                {
                    
                }
            }
        }

        private void Button_Click_4(object sender, RoutedEventArgs e)
        {
            if (listbox2.Items.Count > 0)
            {
                bool status1= checkpassword();
                if (status1)
                {
                    string stat = "Yes";
                    DataTable dt = Mainclass.getlocklist(stat);
                    if (dt.Rows.Count > 0)
                    {
                        foreach (DataRow dr in dt.Rows)
                        {
                            string path = dr["Path"].ToString();
                            string name = dr["Name"].ToString();
                            string Slno = dr["Slno"].ToString();
                            status = ".{2559a1f2-21d7-11d4-bdaf-00c04f60b9f0}";
                            string ReversePath = path + ".{2559a1f2-21d7-11d4-bdaf-00c04f60b9f0}";

                            DirectoryInfo directory = new DirectoryInfo(ReversePath);
                              if (ReversePath.LastIndexOf(".{") == -1)
                              {
                                   
                              }
                              else
                                {
                                deletelock(Slno);
                                    if (deleted)
                                    {
                                        int count = Mainclass.deletelocklist(Slno);

                                        if (count != 0)
                                        {
                                           
                                           
                                            System.IO.File.Delete(ReversePath + "\\p.xml");
                                            directory.MoveTo(ReversePath.Substring(0, ReversePath.LastIndexOf(".")));
                                        getlistlockfolder();

                                        }
                                        else
                                        {
                                            System.Windows.MessageBox.Show("Somting is worng");
                                        }
                                    }
                                    else
                                    {
                                    System.Windows.MessageBox.Show("Somting is worng");
                                }
                                }
                            }
                        }
                        else
                        {
                        System.Windows.MessageBox.Show("Pls. Selete check box");
                    }
                }

                else
                {
                    System.Windows.MessageBox.Show("Pls. Enter Valid Password");
                }
            }
        }

        private void btnblock_MouseLeftButtonDown_1(object sender, MouseButtonEventArgs e)
        {
            try
            {

                if (dlg.ShowDialog() == System.Windows.Forms.DialogResult.OK)
                {
               
                    status = ".{2559a1f2-21d7-11d4-bdaf-00c04f60b9f0}";
                    DirectoryInfo directory = new DirectoryInfo(dlg.SelectedPath);
                    string path = directory.Parent.FullName + directory.Name;
                    string Iconpath;
                    Test test;
                    if (dlg.SelectedPath.LastIndexOf(".{") == -1)
                    {
                        
                        Iconpath = "Images/FolderUnlockicon.png";
                        test = new Test { Test1 = directory.Name, Test2 = dlg.SelectedPath, Test3 = Iconpath };
                        listbox1.Items.Add(test);


                        string stat = "No";
                        DataTable dt = Mainclass.insertfolderlock(directory.Name, dlg.SelectedPath, stat, Iconpath);
                    }
                    else
                    {
                        Iconpath = "Images/Folderlockicon.png";
                        string name = directory.Name;
                        int lastindex = name.LastIndexOf(".{");
                        if (lastindex >= 0)
                            name = name.Substring(0, lastindex);


                        test = new Test { Test1 = name, Test2 = dlg.SelectedPath, Test3 = Iconpath };
                        listbox1.Items.Add(test);

                        string stat = "No";
                        DataTable dt = Mainclass.insertfolderlock(name, dlg.SelectedPath, stat, Iconpath);

                    }
                }
            }
            catch
            {

            }
        }

    }
}
