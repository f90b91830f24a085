/*
 * Checks a license key typed into this window against a SQL Server license table and, when the key
 * is accepted, records the activation in the database and in the current user's registry.
 * Active_btn_Click_1 checks the three text boxes and network availability, then calls activated.
 * activated looks up the key and routes it by prefix: SP keys go to activated3, PC03/PC05/PC10
 * keys go to activated4 with a seat limit, and other keys go to activated2 or reactived depending
 * on their is_active value. The activation paths call insert, update (not in activated3),
 * Userdetailsupdate and regeditInsert in that order. The machine is identified by the Mac value
 * under HKCU SOFTWARE\BraveLor\Protection, and the status field supplies the ACTIVATED text
 * written to every store.
 */
using System;
using System.Linq;
using System.Windows.Controls;
using System.Windows.Input;
using System.Windows.Media.Animation;
using System.Windows;
using System.Management;
using Microsoft.Win32;
using System.Data.SqlClient;
using System.Data;
using System.Data.SQLite;
using System.Net.NetworkInformation;
namespace BraveLor
{
    /// <summary>
    /// Interaction logic for licenssKeyEnter.xaml
    /// </summary>
    public partial class licenssKeyEnter : Window
    {
        /// <summary>
        /// Only builds the controls declared in XAML (txtname, txtemail, txtkey, lblmess) that the
        /// methods below read and change.
        /// </summary>
        public licenssKeyEnter()
        {
            InitializeComponent();
        }


        private void Button_Click_1(object sender, RoutedEventArgs e)
        {

        }


        /// <summary>
        /// Entry point for an activation attempt. It reads the key's GenerateLicense row and picks
        /// a path from the key's leading characters, falling back to the stored is_active text.
        /// Every path either closes the window and shows a result, or leaves the window open with a
        /// message.
        /// </summary>
        public void activated()
        {
            try
            {
                // Opened only when not already open, because SqlConnection.Open throws on a
                // connection that is already open. The helper methods follow the same pattern with
                // their own connections.
                SqlConnection sqlcon = ClassDB.Connection();
                
                if (sqlcon.State == ConnectionState.Open)
                {
                }
                else
                {
                    sqlcon.Open();
                }
                // The key goes in as a parameter. Only Rows[0] is read, so if GenerateLicense
                // holds the key more than once, the first row returned decides the outcome.
                SqlCommand cmd = new SqlCommand("select is_active,PlanName from GenerateLicense Where Lecense_Key=@Lecense_Key", sqlcon);
                cmd.Parameters.AddWithValue("@Lecense_Key", txtkey.Text);
                SqlDataAdapter adpt = new SqlDataAdapter(cmd);
                DataTable dt = new DataTable();
                adpt.Fill(dt);
                if (dt.Rows.Count > 0)
                {
                    string isactive = dt.Rows[0]["is_active"].ToString();

                    DateTime d1 = DateTime.Now;
                    d1 = d1.Date;

                    string date = d1.ToString();

                    // Today's two-digit month and four-digit year, compared with the month and
                    // year embedded in SP keys below.
                    string mon = DateTime.Now.ToString("MM");
                    string year = DateTime.Now.ToString("yyyy");

                    string keytext = txtkey.Text;

                    // endmonth and endyear are the key's first 2 and first 4 characters and choose
                    // the branch. offermonth is characters 2–3 and offeryear is characters 5–8.
                    // These Substring calls run for every key, so a key shorter than 9 characters
                    // throws here and ends in the catch at the bottom, which only hides lblmess.
                    string endmonth = keytext.Substring(0, 2);

                    string endyear = keytext.Substring(0, 4);

                    string offermonth = keytext.Substring(2, 2);
                    string offeryear = keytext.Substring(5, 4);


                    // SP is tested first, so an SP key never reaches the PC checks. Either match
                    // is enough: a key whose characters 2–3 equal today's MM passes whatever year
                    // it carries, and one whose characters 5–8 equal today's yyyy passes whatever
                    // month it carries.
                    if (endmonth == "SP")
                    {
                        if (offermonth == mon || offeryear == year)
                        {
                            activated3();
                        }
                        else
                        {
                            // The window is closed before the dialog opens, so the message appears
                            // on its own without this window behind it.
                            this.Close();
                            Activationmess s = new Activationmess();
                            string m = "Special  Offer Expired";
                            s.MyProperty = m;
                            s.ShowDialog();
                        }
                    }
                    else if (endyear == "PC03")
                    {
                        activated4("03");
                    }
                    else if (endyear == "PC05")
                    {
                        activated4("05");
                    }
                    else if (endyear == "PC10")
                    {
                        activated4("10");
                    }
                    else
                    {
                        // Keys without a recognised prefix are routed by their stored state. "NOT
                        // IN USE" is a fresh key for activated2. "ACTIVATED" is the value that
                        // update writes, so a key used before goes to reactived. Any other text is
                        // rejected.
                        if (isactive == "NOT IN USE")
                        {
                            activated2();
                        }
                        else if (isactive == "ACTIVATED")
                        {
                            reactived();
                        }
                        else
                        {
                            this.Close();
                            Activationmess s = new Activationmess();
                            string m = "Please enter valid license key";
                            s.MyProperty = m;
                            s.ShowDialog();
                        }
                    }
                }
                else
                {
                    // No row matched. The key box is cleared and the progress label hidden, and
                    // the window stays open for another attempt.
                    txtkey.Text = "";
                    lblmess.Visibility = System.Windows.Visibility.Hidden;
                    Activationmess s = new Activationmess();
                    string m = "Please enter valid license key";
                    s.MyProperty = m;
                    s.ShowDialog();
                }
                // Skipped when an exception is thrown, since the catch below does not close the
                // connection.
                sqlcon.Close();
            }
            catch
            {
                // Any exception here shows no dialog: a connection failure, or a short key
                // breaking Substring. The called activation methods catch their own exceptions and
                // show "Please contact support", so those rarely reach this point.
                lblmess.Visibility = System.Windows.Visibility.Hidden;
            }
            
        }
        /// <summary>
        /// Activates an SP offer key by reading its plan and recording the activation in
        /// Activation, UserDetails and the registry. Unlike activated2, it does not call update, so
        /// the key's is_active value in GenerateLicense stays as it was. Entering the same SP key
        /// again goes through the month/year check again rather than reactived.
        /// </summary>
        public void activated3()
        {
            try
            {
                SqlConnection sqlcon = ClassDB.Connection();
                if (sqlcon.State == ConnectionState.Open)
                {
                }
                else
                {
                    sqlcon.Open();
                }
                SqlCommand cmd = new SqlCommand("select SerialNo,PlanName,plandays,PlanPrice from GenerateLicense Where Lecense_Key=@Lecense_Key", sqlcon);
                cmd.Parameters.AddWithValue("@Lecense_Key", txtkey.Text);
                SqlDataAdapter adpt = new SqlDataAdapter(cmd);
                DataTable dt = new DataTable();
                adpt.Fill(dt);
                if (dt.Rows.Count > 0)
                {
                    string serial = dt.Rows[0]["SerialNo"].ToString();
                    string planname = dt.Rows[0]["PlanName"].ToString();
                    string planprice = dt.Rows[0]["PlanPrice"].ToString();
                    // plandays is converted through its string form. A DBNull value becomes "" and
                    // Convert.ToInt32 throws FormatException, which ends in "Please contact
                    // support".
                    int days = Convert.ToInt32(dt.Rows[0]["plandays"].ToString());
                    // insert, Userdetailsupdate and regeditInsert each catch their own exceptions.
                    // A failure in one shows its message and does not stop the next, and the
                    // success dialog below still follows.
                    insert(serial, days);
                    Userdetailsupdate(txtkey.Text, planname, planprice, days, txtname.Text, txtemail.Text);
                    regeditInsert(days);
                    // The window closes before the result dialog, the same as on every success
                    // path.
                    this.Close();
                    Activationmess s = new Activationmess();
                    string m = "Activated Successful";
                    s.MyProperty = m;
                    s.ShowDialog();
                }
                else
                {
                    lblmess.Visibility = System.Windows.Visibility.Hidden;
                    Activationmess s = new Activationmess();
                    string m = "Please Enter valid license Key";
                    s.MyProperty = m;
                    s.ShowDialog();
                }
                dt = null;
                sqlcon.Close();
            }
            catch
            {
                lblmess.Visibility = System.Windows.Visibility.Hidden;
                Activationmess s = new Activationmess();
                string m = "Please contact support";
                s.MyProperty = m;
                s.ShowDialog();
            }
        }
        /// <summary>
        /// Activates a fresh key whose is_active is "NOT IN USE". It runs the same steps as
        /// activated3 plus update. update writes status over is_active, so a later entry of this
        /// key is sent to reactived by activated.
        /// </summary>
        public void activated2()
        {
            try
            {
                SqlConnection sqlcon = ClassDB.Connection();
                if (sqlcon.State == ConnectionState.Open)
                {
                }
                else
                {
                    sqlcon.Open();
                }
                SqlCommand cmd = new SqlCommand("select SerialNo,PlanName,plandays,PlanPrice from GenerateLicense Where Lecense_Key=@Lecense_Key", sqlcon);
                cmd.Parameters.AddWithValue("@Lecense_Key", txtkey.Text);
                SqlDataAdapter adpt = new SqlDataAdapter(cmd);
                DataTable dt = new DataTable();
                adpt.Fill(dt);
                if (dt.Rows.Count > 0)
                {
                    string serial = dt.Rows[0]["SerialNo"].ToString();
                    string planname = dt.Rows[0]["PlanName"].ToString();
                    string planprice = dt.Rows[0]["PlanPrice"].ToString();
                    int days = Convert.ToInt32(dt.Rows[0]["plandays"].ToString());
                    insert(serial, days);
                    // Marks the license by the SerialNo just read, not by the typed key. Every
                    // GenerateLicense row sharing that serial is changed.
                    update(serial);
                    Userdetailsupdate(txtkey.Text, planname, planprice, days, txtname.Text, txtemail.Text);
                    regeditInsert(days);
                    this.Close();
                    Activationmess s = new Activationmess();
                    string m = "Activated Successful";
                    s.MyProperty = m;
                    s.ShowDialog();
                }
                else
                {
                    lblmess.Visibility = System.Windows.Visibility.Hidden;
                    Activationmess s = new Activationmess();
                    string m = "Please Enter valid license Key";
                    s.MyProperty = m;
                    s.ShowDialog();
                }
                dt = null;
                sqlcon.Close();
            }
            catch
            {
                lblmess.Visibility = System.Windows.Visibility.Hidden;
                Activationmess s = new Activationmess();
                string m = "Please contact support";
                s.MyProperty = m;
                s.ShowDialog();
            }
        }
        /// <summary>
        /// Activates a seat-limited key. The first activation works like activated2. Later ones
        /// either renew this machine, if it already has a UserDetails row, or add a machine while
        /// fewer than the limit hold the key. pc must be "03", "05" or "10". Any other value
        /// matches no branch and does nothing.
        /// </summary>
        public void activated4(string pc)
        {
            try
            {
                // CreateSubKey opens the key, or creates it if missing. If there is no Mac value,
                // GetValue returns null and ToString throws, which leads to "Please contact
                // support".
                Microsoft.Win32.RegistryKey macadd = Microsoft.Win32.Registry.CurrentUser.CreateSubKey(@"SOFTWARE\BraveLor\Protection");
                string macname = "Mac";
                string macvalue = macadd.GetValue(macname).ToString();
                SqlConnection sqlcon = ClassDB.Connection();
                if (sqlcon.State == ConnectionState.Open)
                {
                }
                else
                {
                    sqlcon.Open();
                }
                SqlCommand cmd = new SqlCommand("select SerialNo,is_active,PlanName,plandays,PlanPrice from GenerateLicense Where Lecense_Key=@Lecense_Key", sqlcon);
                cmd.Parameters.AddWithValue("@Lecense_Key", txtkey.Text);
                SqlDataAdapter adpt = new SqlDataAdapter(cmd);
                DataTable dt = new DataTable();
                adpt.Fill(dt);
                if (dt.Rows.Count > 0)
                {
                    string isactive = dt.Rows[0]["is_active"].ToString();
                    string serial = dt.Rows[0]["SerialNo"].ToString();
                    string planname = dt.Rows[0]["PlanName"].ToString();
                    string planprice = dt.Rows[0]["PlanPrice"].ToString();
                    int days = Convert.ToInt32(dt.Rows[0]["plandays"].ToString());
                    // First use of the key: the same steps as activated2. The update call flips
                    // is_active, so every later machine goes to the seat-count branch below.
                    if (isactive == "NOT IN USE")
                    {
                        insert(serial, days);
                        update(serial);
                        Userdetailsupdate(txtkey.Text, planname, planprice, days, txtname.Text, txtemail.Text);
                        regeditInsert(days);
                        this.Close();
                        Activationmess s = new Activationmess();
                        string m = "Activated Successful";
                        s.MyProperty = m;
                        s.ShowDialog();
                    }
                    else
                    {
                        // Counts UserDetails rows whose License is this key. Userdetailsupdate
                        // keeps one row per machine and overwrites its License, so this is the
                        // number of machines whose latest activation used this key.
                        SqlCommand cmd5 = new SqlCommand("select * from UserDetails Where License=@License", sqlcon);
                        cmd5.Parameters.AddWithValue("@License", txtkey.Text);
                        SqlDataAdapter adpt3 = new SqlDataAdapter(cmd5);
                        DataTable dt3 = new DataTable();
                        adpt3.Fill(dt3);
                        // With no holder rows, none of the branches below run and no dialog
                        // appears. lblmess stays visible from the click handler.
                        if (dt3.Rows.Count > 0)
                        {
                            int ccccc = dt3.Rows.Count;
                            if (pc == "03")
                            {
                                // The lookup is by MAC_Address only, so a machine with any
                                // UserDetails row is sent to reactived instead of taking a seat.
                                SqlCommand cmd2 = new SqlCommand("select * from UserDetails Where MAC_Address=@MAC_Address", sqlcon);
                                cmd2.Parameters.AddWithValue("@MAC_Address", macvalue.ToString());
                                SqlDataAdapter adpt2 = new SqlDataAdapter(cmd2);
                                DataTable dt2 = new DataTable();
                                adpt2.Fill(dt2);
                                if (dt2.Rows.Count > 0)
                                {
                                    reactived();

                                }
                                else
                                {
                                    // ccccc is the holder count from above. With 2 rows, 2 < 3, so
                                    // a third machine is activated. With 3 rows, the limit is
                                    // reached and the refusal below is shown.
                                    if (ccccc < 3)
                                    {
                                        insert(serial, days);
                                        update(serial);
                                        Userdetailsupdate(txtkey.Text, planname, planprice, days, txtname.Text, txtemail.Text);
                                        regeditInsert(days);
                                        this.Close();
                                        Activationmess s = new Activationmess();
                                        string m = "Activated Successful";
                                        s.MyProperty = m;
                                        s.ShowDialog();
                                    }
                                    else
                                    {
                                        // The window stays open after a refusal. lblmess is not
                                        // hidden here.
                                        Activationmess s = new Activationmess();
                                        string m = "activation already fully";
                                        s.MyProperty = m;
                                        s.ShowDialog();
                                    }
                                }

                            }
                            else if (pc == "05")
                            {
                                SqlCommand cmd2 = new SqlCommand("select * from UserDetails Where MAC_Address=@MAC_Address", sqlcon);
                                cmd2.Parameters.AddWithValue("@MAC_Address", macvalue.ToString());
                                SqlDataAdapter adpt2 = new SqlDataAdapter(cmd2);
                                DataTable dt2 = new DataTable();
                                adpt2.Fill(dt2);
                                if (dt2.Rows.Count > 0)
                                {
                                    reactived();
                                }
                                else
                                {
                                    // Same flow with a limit of five: 4 holders lets a fifth
                                    // machine in, and 5 holders is refused.
                                    if (ccccc < 5)
                                    {
                                        insert(serial, days);
                                        update(serial);
                                        Userdetailsupdate(txtkey.Text, planname, planprice, days, txtname.Text, txtemail.Text);
                                        regeditInsert(days);
                                        this.Close();
                                        Activationmess s = new Activationmess();
                                        string m = "Activated Successful";
                                        s.MyProperty = m;
                                        s.ShowDialog();
                                    }
                                    else
                                    {
                                        Activationmess s = new Activationmess();
                                        string m = "activation already fully";
                                        s.MyProperty = m;
                                        s.ShowDialog();
                                    }
                                }

                            }
                            else if (pc == "10")
                            {
                                SqlCommand cmd2 = new SqlCommand("select * from UserDetails Where MAC_Address=@MAC_Address", sqlcon);
                                cmd2.Parameters.AddWithValue("@MAC_Address", macvalue.ToString());
                                SqlDataAdapter adpt2 = new SqlDataAdapter(cmd2);
                                DataTable dt2 = new DataTable();
                                adpt2.Fill(dt2);
                                if (dt2.Rows.Count > 0)
                                {
                                    reactived();
                                }
                                else
                                {
                                    // Same flow with a limit of ten: 9 holders lets a tenth
                                    // machine in, and 10 holders is refused.
                                    if (ccccc < 10)
                                    {
                                        insert(serial, days);
                                        update(serial);
                                        Userdetailsupdate(txtkey.Text, planname, planprice, days, txtname.Text, txtemail.Text);
                                        regeditInsert(days);
                                        this.Close();
                                        Activationmess s = new Activationmess();
                                        string m = "Activated Successful";
                                        s.MyProperty = m;
                                        s.ShowDialog();
                                    }
                                    else
                                    {
                                        Activationmess s = new Activationmess();
                                        string m = "activation already fully";
                                        s.MyProperty = m;
                                        s.ShowDialog();
                                    }
                                }
                            }
                            else
                            {
                            }

                        }
                    }
                }
                else
                {
                    // The key matched no GenerateLicense row. The label is hidden and the window
                    // stays open.
                    lblmess.Visibility = System.Windows.Visibility.Hidden;
                    Activationmess s = new Activationmess();
                    string m = "Please Enter valid license Key";
                    s.MyProperty = m;
                    s.ShowDialog();
                }
                dt = null;
                sqlcon.Close();
            }
            catch
            {
                lblmess.Visibility = System.Windows.Visibility.Hidden;
                Activationmess s = new Activationmess();
                string m = "Please contact support";
                s.MyProperty = m;
                s.ShowDialog();
            }
        }
        /// <summary>
        /// Adds one Activation row for this machine. reactived later finds it by processer_Id equal
        /// to the Mac value and reads its EndDate. With day = 30, EndDate is the date 30 days from
        /// now, stored as a dd/MM/yyyy string.
        /// </summary>
        public void insert(string serialno, int day)
        {
            try
            {
                Microsoft.Win32.RegistryKey macadd = Microsoft.Win32.Registry.CurrentUser.CreateSubKey(@"SOFTWARE\BraveLor\Protection");
                string macname = "Mac";
                string macvalue = macadd.GetValue(macname).ToString();
                DateTime date = DateTime.Now;
                date = date.AddDays(day);
                // In a custom format, "/" becomes the current culture's date separator. reactived
                // parses with the same pattern and the current culture, so the round trip holds
                // while the culture stays the same.
                string dateed = date.ToString("dd/MM/yyyy");
                SqlConnection sqlcon = ClassDB.Connection();
                if (sqlcon.State == ConnectionState.Open)
                {
                }
                else
                {
                    sqlcon.Open();
                }
                SqlCommand cmd = new SqlCommand("Insert into Activation(SerialNo,Lecense_Key,processer_Id,Activate_date,EndDate,Name,EmailId,Is_Active)values(@SerialNo,@Lecense_Key,@MAC_Id,@Activate_date,@EndDate,@Name,@EmailId,@Is_Active)", sqlcon);
                cmd.Parameters.AddWithValue("@SerialNo", serialno);
                cmd.Parameters.AddWithValue("@Lecense_Key", txtkey.Text);
                // The Mac value from the registry is stored in the processer_Id column, which is
                // the column reactived searches.
                cmd.Parameters.AddWithValue("@MAC_Id", macvalue);
                cmd.Parameters.AddWithValue("@Activate_date", DateTime.Now.ToString("dd/MM/yyyy"));
                cmd.Parameters.AddWithValue("@EndDate", dateed);
                cmd.Parameters.AddWithValue("@Name", txtname.Text);
                cmd.Parameters.AddWithValue("@EmailId", txtemail.Text);
                // Is_Active takes the status field, "ACTIVATED".
                cmd.Parameters.AddWithValue("@Is_Active", status);
                cmd.ExecuteNonQuery();
                sqlcon.Close();
            }
            catch
            {
                Activationmess s = new Activationmess();
                string m = "Please contact support";
                s.MyProperty = m;
                s.ShowDialog();
            }
        }
        /// <summary>
        /// Writes status into Is_Active for the given serial. This is what makes activated send
        /// later entries of a plain key to reactived, and what sends activated4 to its seat-count
        /// branch.
        /// </summary>
        public void update(string serialnum)
        {
            try
            {
                SqlConnection sqlcon = ClassDB.Connection();
                if (sqlcon.State == ConnectionState.Open)
                {
                }
                else
                {
                    sqlcon.Open();
                }
                SqlCommand cmd = new SqlCommand("update GenerateLicense set Is_Active=@Is_Active where SerialNo=@SerialNo", sqlcon);
                cmd.Parameters.AddWithValue("@Is_Active", status);
                cmd.Parameters.AddWithValue("@SerialNo", serialnum);
                cmd.ExecuteNonQuery();
                sqlcon.Close();
            }
            catch
            {
                Activationmess s = new Activationmess();
                string m = "Please contact support";
                s.MyProperty = m;
                s.ShowDialog();
            }
        }

        /// <summary>
        /// Inserts or updates the single UserDetails row for this machine, keyed on the registry
        /// Mac value. It records the license, plan, price, day count, user name and email, plus an
        /// end date day days from now.
        /// </summary>
        public void Userdetailsupdate(string lic, string planname, string planprice, int day, string name, string email)
        {
            try
            {
                Microsoft.Win32.RegistryKey macadd = Microsoft.Win32.Registry.CurrentUser.CreateSubKey(@"SOFTWARE\BraveLor\Protection");
                string macname = "Mac";
                string macvalue = macadd.GetValue(macname).ToString();
                DateTime date = DateTime.Now;
                date = date.AddDays(day);
                string dateed = date.ToString("dd/MM/yyyy");
                SqlConnection sqlcon = ClassDB.Connection();
                if (sqlcon.State == ConnectionState.Open)
                {
                }
                else
                {
                    sqlcon.Open();
                }
                // A lookup decides between the update and insert branches below. Both branches
                // open no transaction, so the lookup and the write are two separate statements.
                SqlCommand cmd1 = new SqlCommand("select * from UserDetails Where MAC_Address=@MAC_Address", sqlcon);
                cmd1.Parameters.AddWithValue("@MAC_Address", macvalue);
                SqlDataAdapter adpt = new SqlDataAdapter(cmd1);
                DataTable dt = new DataTable();
                adpt.Fill(dt);
                if (dt.Rows.Count > 0)
                {
                    // The update path leaves Installation_Date and Installation_Time unchanged and
                    // overwrites License. A machine switching keys therefore stops counting toward
                    // the old key's seats in activated4.
                    SqlCommand cmd = new SqlCommand("update UserDetails set Status=@Status,Activate_Date=@Activate_Date,Activate_Time=@Activate_Time,License=@License,End_Date=@End_Date,PlanName=@PlanName,PlanPrice=@PlanPrice,Days=@Days,Name=@name,Email=@Email where MAC_Address=@MAC_Address", sqlcon);
                    cmd.Parameters.AddWithValue("@Status", "Active");
                    cmd.Parameters.AddWithValue("@Activate_Date", DateTime.Now.ToString("dd/MM/yyyy"));
                    // "h:mm:ss tt" is a 12-hour clock followed by the culture's AM/PM designator.
                    cmd.Parameters.AddWithValue("@Activate_Time", DateTime.Now.ToString("h:mm:ss tt"));
                    cmd.Parameters.AddWithValue("@License", lic);
                    cmd.Parameters.AddWithValue("@End_Date", dateed);
                    cmd.Parameters.AddWithValue("@PlanName", planname);
                    cmd.Parameters.AddWithValue("@PlanPrice", planprice);
                    cmd.Parameters.AddWithValue("@Days", day);
                    cmd.Parameters.AddWithValue("@name", name);
                    cmd.Parameters.AddWithValue("@Email", email);
                    cmd.Parameters.AddWithValue("@MAC_Address", macvalue);
                    cmd.ExecuteNonQuery();
                }
                else
                {
                    // A new machine gets its installation and activation timestamps set to the
                    // same moment.
                    SqlCommand cmd = new SqlCommand("Insert into UserDetails(MAC_Address,Status,Installation_Date,Installation_Time,Activate_Date,Activate_Time,License,End_Date,PlanName,PlanPrice,Days,Name,Email)values(@MAC_Address,@Status,@Installation_Date,@Installation_Time,@Activate_Date,@Activate_Time,@License,@End_Date,@PlanName,@PlanPrice,@Days,@Name,@Email)", sqlcon);
                    cmd.Parameters.AddWithValue("@MAC_Address", macvalue);
                    cmd.Parameters.AddWithValue("@Status", "Active");
                    cmd.Parameters.AddWithValue("@Installation_Date", DateTime.Now.ToString("dd/MM/yyyy"));
                    cmd.Parameters.AddWithValue("@Installation_Time", DateTime.Now.ToString("h:mm:ss tt"));
                    cmd.Parameters.AddWithValue("@Activate_Date", DateTime.Now.ToString("dd/MM/yyyy"));
                    cmd.Parameters.AddWithValue("@Activate_Time", DateTime.Now.ToString("h:mm:ss tt"));
                    cmd.Parameters.AddWithValue("@License", lic);
                    cmd.Parameters.AddWithValue("@End_Date", dateed);
                    cmd.Parameters.AddWithValue("@PlanName", planname);
                    cmd.Parameters.AddWithValue("@PlanPrice", planprice);
                    cmd.Parameters.AddWithValue("@Days", day);
                    cmd.Parameters.AddWithValue("@name", name);
                    cmd.Parameters.AddWithValue("@Email", email);
                    cmd.ExecuteNonQuery();
                }
                sqlcon.Close();
            }
            catch
            {
                Activationmess s = new Activationmess();
                string m = "Please contact support";
                s.MyProperty = m;
                s.ShowDialog();
            }
        }

        /// <summary>
        /// Writes three values under HKCU SOFTWARE\BraveLor\Protection: Condition = status, Install
        /// = today and Expire = today plus day, both as dd/MM/yyyy. For example, day = 365 gives an
        /// Expire 365 days from now.
        /// </summary>
        public void regeditInsert(int day)
        {
            // Registry failures are swallowed without a dialog, so the database records can exist
            // while these values are absent.
            try
            {
                // OpenSubKey returns null when the key is missing, in which case CreateSubKey
                // creates it so the reads below find it.
                Microsoft.Win32.RegistryKey readND = Microsoft.Win32.Registry.CurrentUser.OpenSubKey(@"SOFTWARE\BraveLor\Protection", true);
                if (readND == null)
                {
                    Microsoft.Win32.RegistryKey addND = Microsoft.Win32.Registry.CurrentUser.CreateSubKey(@"SOFTWARE\BraveLor\Protection");
                }

                // The three values are cleared only when Condition exists. Passing false to
                // DeleteValue means a missing Install or Expire value does not throw.
                if (Microsoft.Win32.Registry.CurrentUser.OpenSubKey(@"SOFTWARE\BraveLor\Protection").GetValue("Condition") != null)
                {
                    Microsoft.Win32.RegistryKey RP = Microsoft.Win32.Registry.CurrentUser.OpenSubKey(@"SOFTWARE\BraveLor\Protection", true);
                    RP.DeleteValue("Condition", false);
                    RP.DeleteValue("Install", false);
                    RP.DeleteValue("Expire", false);
                }
                // CreateSubKey on an existing key returns a writable handle to it.
                Microsoft.Win32.RegistryKey RPDATE = Microsoft.Win32.Registry.CurrentUser.CreateSubKey(@"SOFTWARE\BraveLor\Protection");
                string Dateis;
                string Dateip;
                Dateis = (DateTime.Now.ToString("dd/MM/yyyy"));
                Dateip = DateTime.Now.AddDays(day).ToString("dd/MM/yyyy");
                RPDATE.SetValue("Condition", status);
                RPDATE.SetValue("Install", Dateis);
                RPDATE.SetValue("Expire", Dateip);
            }
            catch
            {
            }
        }
        /// <summary>
        /// Renews the registry values for a machine that already has an Activation row. The stored
        /// EndDate decides whether the key is still valid, and it is copied into Expire unchanged.
        /// </summary>
        public void reactived()
        {
            try
            {
                SqlConnection sqlcon = ClassDB.Connection();
                // Opened directly. The state check below then finds it already open.
                sqlcon.Open();
                Microsoft.Win32.RegistryKey macadd = Microsoft.Win32.Registry.CurrentUser.CreateSubKey(@"SOFTWARE\BraveLor\Protection");
                string macname = "Mac";
                // As in activated4, a missing Mac value makes ToString throw, which here leads to
                // "Please connect support".
                string macvalue = macadd.GetValue(macname).ToString();
                if (sqlcon.State == ConnectionState.Open)
                {
                }
                else
                {
                    sqlcon.Open();
                }
                // Finds this machine's activation by the Mac value that insert stored in
                // processer_Id. If several rows exist, only the first returned is used.
                SqlCommand cmd = new SqlCommand("select EndDate from Activation Where processer_Id=@processer_Id", sqlcon);
                cmd.Parameters.AddWithValue("@processer_Id", macvalue.ToString());
                SqlDataAdapter adpt = new SqlDataAdapter(cmd);
                DataTable dt = new DataTable();
                adpt.Fill(dt);
                if (dt.Rows.Count > 0)
                {
                    // Both dates are parsed back at midnight, so TotalDays is a whole number and
                    // int.Parse succeeds. An EndDate 12 days ahead gives 12, today gives 0, and
                    // both are accepted. Yesterday gives -1, which counts as expired.
                    string currentdate = DateTime.Now.ToString("dd/MM/yyyy");
                    string removedate = dt.Rows[0]["EndDate"].ToString();
                    DateTime date1 = DateTime.ParseExact(currentdate, "dd/MM/yyyy", null);
                    DateTime date2 = DateTime.ParseExact(removedate, "dd/MM/yyyy", null);
                    TimeSpan Tspan = date2 - date1;
                    string Dspan = Tspan.TotalDays.ToString();
                    int value = int.Parse(Dspan);
                    if (value >= 0)
                    {
                        // A writable handle, used for the SetValue calls below.
                        Microsoft.Win32.RegistryKey readND = Microsoft.Win32.Registry.CurrentUser.OpenSubKey(@"SOFTWARE\BraveLor\Protection", true);
                        if (readND == null)
                        {
                            Microsoft.Win32.RegistryKey addND = Microsoft.Win32.Registry.CurrentUser.CreateSubKey(@"SOFTWARE\BraveLor\Protection");
                        }

                        if (Microsoft.Win32.Registry.CurrentUser.OpenSubKey(@"SOFTWARE\BraveLor\Protection").GetValue("Condition") != null)
                        {
                            Microsoft.Win32.RegistryKey RP = Microsoft.Win32.Registry.CurrentUser.OpenSubKey(@"SOFTWARE\BraveLor\Protection", true);
                            RP.DeleteValue("Condition", false);
                            RP.DeleteValue("Install", false);
                            RP.DeleteValue("Expire", false);
                        }
                        string Dateis;
                        Dateis = (DateTime.Now.ToString("dd/MM/yyyy"));
                        // Install is reset to today, but Expire copies the stored EndDate string.
                        // Reactivating therefore does not extend the period.
                        readND.SetValue("Condition", status);
                        readND.SetValue("Install", Dateis);
                        readND.SetValue("Expire", removedate);


                        this.Close();
                        Activationmess s = new Activationmess();
                        string m = "Activated Successful";
                        s.MyProperty = m;
                        s.ShowDialog();
                    }
                    else
                    {
                        // Expired: a dialog only. The window stays open and nothing is written.
                        Activationmess s = new Activationmess();
                        string m = "License key expired";
                        s.MyProperty = m;
                        s.ShowDialog();
                    }
                }
                else
                {
                    // The license is marked active but this machine has no Activation row, so the
                    // key is treated as belonging to another machine.
                    Activationmess s = new Activationmess();
                    string m = "License key already used";
                    s.MyProperty = m;
                    s.ShowDialog();
                }
                sqlcon.Close();

            }
            catch
            {
                Activationmess s = new Activationmess();
                string m = "Please connect support";
                s.MyProperty = m;
                s.ShowDialog();
            }
        }


        /// <summary>
        /// Closes the window without activating anything.
        /// </summary>
        private void Close_MouseLeftButtonDown_1(object sender, MouseButtonEventArgs e)
        {
            this.Close();
        }

        /// <summary>
        /// Lets the user drag the borderless window while the left button is held down over this
        /// panel.
        /// </summary>
        private void StackPanel_MouseMove_1(object sender, MouseEventArgs e)
        {
            if (e.LeftButton == MouseButtonState.Pressed)
                this.DragMove();

        }

        private void txtContent_TextChanged(object sender, TextChangedEventArgs e)
        {

        }

        private void Window_Loaded_1(object sender, RoutedEventArgs e)
        {
        }

        /// <summary>
        /// Cache for getCPUID. Once it is non-empty, later calls return it without querying WMI
        /// again.
        /// </summary>
        private string cpuInfo = "";
        /// <summary>
        /// Written to GenerateLicense.Is_Active, Activation.Is_Active and the registry Condition
        /// value. activated compares is_active with the same literal, so changing one without the
        /// other breaks the routing to reactived.
        /// </summary>
        string status = "ACTIVATED";


        #region CPU ID
        /// <summary>
        /// Returns the ProcessorId of the first Win32_Processor instance from WMI. It returns null
        /// if WMI fails or the property is null, because ToString on null throws inside the try.
        /// </summary>
        private string getCPUID()
        {
            try
            {
                ManagementClass mc = new ManagementClass("win32_processor");
                ManagementObjectCollection moc = mc.GetInstances();
                foreach (ManagementObject mo in moc)
                {
                    // cpuInfo is a field, so this check passes only until one value has been
                    // stored. The break stops after the first processor.
                    if (cpuInfo == "")
                    {
                        cpuInfo = mo.Properties["processorID"].Value.ToString();
                        break;
                    }
                }
                return cpuInfo;
            }
            catch
            {
                return null;
            }

        }
        #endregion



        /// <summary>
        /// Handler for the activate button. It checks name, email and key in that order and reports
        /// only the first empty one. It then requires a network before starting the lookup.
        /// </summary>
        private void Active_btn_Click_1(object sender, RoutedEventArgs e)
        {
            try
            {
                if (txtname.Text == "")
                {
                    Activationmess s = new Activationmess();
                    string m = "Please Enter Your Name";
                    s.MyProperty = m;
                    // Owner ties the message dialog to this window while it is modal.
                    s.Owner = this;
                    s.ShowDialog();
                }
                else if (txtemail.Text == "")
                {
                    Activationmess s = new Activationmess();
                    string m = "Please Enter Your Email";
                    s.MyProperty = m;
                    s.Owner = this;
                    s.ShowDialog();
                }
                else if (txtkey.Text == "")
                {
                    Activationmess s = new Activationmess();
                    string k = "Please Enter Your license Key";
                    s.MyProperty = k;
                    s.Owner = this;
                    s.ShowDialog();
                }
                else
                {
                    // GetIsNetworkAvailable only reports whether some network interface is up, not
                    // whether the database server can be reached. Server failures are handled
                    // inside activated.
                    if (NetworkInterface.GetIsNetworkAvailable())
                    {
                        try
                        {
                            // lblmess acts as a busy indicator. Failure paths hide it again, and
                            // success paths close the window.
                            lblmess.Visibility = System.Windows.Visibility.Visible;
                            activated();
                        }
                        catch
                        {
                        }
                    }
                    else
                    {
                        Activationmess s = new Activationmess();
                        string m = "Please Check Internet Connection";
                        s.MyProperty = m;
                        s.Owner = this;
                        s.ShowDialog();
                    }
                }
            }
            catch
            {
            }
        }

    }
}
