/*
 * Keeps five static typed DataTables (website block, task manager, backup, folder lock and folder
 * lock list) in memory for the whole process. Each table has an insert method, a delete method and
 * a get method. Inserts fill columns from index 1 onward and return the shared table itself.
 * Deletes find rows through DataTable.Select and report 1 if anything was removed. Gets copy the
 * rows matching a Status into a fresh, narrower table. The website, task and backup methods catch
 * exceptions and return null or 0 instead. The folder-lock methods have no try/catch, so their
 * exceptions reach the caller.
 */
using System;
using System.Linq;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Shapes;
using System.Security.AccessControl;
using System.Timers;
using System.Windows.Threading;
using System.Management;
using System.IO;
using Microsoft.Win32;
using System.Data;
using System.Data.SQLite;
using System.ServiceProcess;
using System.Windows.Forms;

namespace BraveLor
{
    class Mainclass
    {
        /// <summary>
        /// These static instances are shared by every caller, so a row added or deleted through one
        /// method is visible to all the others at once.
        /// </summary>
        public static DataSet1.WebsiteblockDataTable wb = new DataSet1.WebsiteblockDataTable();
        public static DataSet1.TaskManagerDataTable taskmg = new DataSet1.TaskManagerDataTable();
        public static DataSet1.BackupDataTable back = new DataSet1.BackupDataTable();
        public static DataSet1.folderlockDataTable folderlock = new DataSet1.folderlockDataTable();
        public static DataSet1.folderlocklistDataTable folderlocklist = new DataSet1.folderlocklistDataTable();

        private static string filtervalue(string value)
        {
            // Doubles single quotes so a value can sit inside a quoted Select literal: O'Neil
            // becomes O''Neil and matches a stored O'Neil. A null passes through, and the
            // concatenation then yields an empty literal ''.
            return value == null ? null : value.Replace("'", "''");
        }

        //webstite_block
        public static DataTable insertwebsite(string name,string status)
        {
            try
            {
                DataRow dr;
                // Column 0 is not set here and keeps the table's own default; name goes to column
                // 1 and status to column 2.
                dr = wb.NewRow();
                dr[1] = name;
                dr[2] = status;
                wb.Rows.Add(dr);
                // Returns the shared table, not a copy; null comes back only when creating or
                // adding the row throws.
                return wb;


            }
            catch
            {
                return null;
            }
        }
        public static int deletewebsite(string name)
        {
            int result = 0;
            try
            {
                // Select returns only current rows, so rows already deleted are not matched again.
                DataRow[] drEdit = wb.Select("Websitename='" + filtervalue(name) + "'");

                if (drEdit != null)
                {
                    if (drEdit.Length > 0)
                    {
                        foreach (DataRow dr in drEdit)
                        {
                            // Delete removes a row that was added since the last AcceptChanges at
                            // once, and otherwise only marks it Deleted. result becomes 1 when at
                            // least one row matched.
                            dr.Delete();
                            result = 1;
                        }
                    }
                }
                return result;
            }
            catch
            {
                return 0;
            }


        }

        //gwt_database
        public static DataTable getwebsite(string status)
        {
            DataTable table = new DataTable();
            try
            {
                DataRow[] drName = wb.Select("Status='" + filtervalue(status) + "'");
                if (drName != null)
                {
                    if (drName.Length > 0)
                    {
                        // Columns are added only when some row matches, so an unmatched status
                        // returns a table with no columns at all; null means an exception.
                        table.Columns.Add("Websitename", typeof(string));

                        foreach (DataRow dr in drName)
                        {
                            table.Rows.Add(new object[] { dr[1] });

                        }
                    }



                }
                return table;
            }
            catch
            {
                return null;
            }
        }


        //task-manager
        public static DataTable inserttaskmg(string name, string number, string status)
        {
            try
            {
                DataRow dr;
                dr = taskmg.NewRow();
                dr[1] = name;
                // The task row stores name, number and status in columns 1 to 3.
                dr[2] = number;
                dr[3] = status;
                taskmg.Rows.Add(dr);
                return taskmg;


            }
            catch
            {
                return null;
            }
        }
        public static int deletetaskmg(string name)
        {
            int result = 0;
            try
            {
                DataRow[] drEdit = taskmg.Select("Name='" + filtervalue(name) + "'");

                if (drEdit != null)
                {
                    if (drEdit.Length > 0)
                    {
                        foreach (DataRow dr in drEdit)
                        {
                            dr.Delete();
                            result = 1;
                        }
                    }
                }
                return result;
            }
            catch
            {
                // Unlike deletewebsite, the catch returns result, which is still 1 if a row was
                // deleted before the exception.
                return result;
            }


        }
        //get_task
        public static DataTable gettaskmg(string status)
        {
            DataTable table = new DataTable();
            try
            {
                DataRow[] drName = taskmg.Select("Status='" + filtervalue(status) + "'");
                if (drName != null)
                {
                    if (drName.Length > 0)
                    {
                        table.Columns.Add("Name", typeof(string));
                        table.Columns.Add("Number", typeof(string));


                        foreach (DataRow dr in drName)
                        {
                            // Copies columns 1 and 2 into Name and Number; status (column 3) is
                            // left out.
                            table.Rows.Add(new object[] {dr[1],dr[2] });

                        }
                    }



                }
                return table;
            }
            catch
            {
                return null;
            }
        }


        //Backup
        public static DataTable insertback(string name, string status)
        {
            try
            {
                DataRow dr;
                dr = back.NewRow();
                dr[1] = name;
                dr[2] = status;
                back.Rows.Add(dr);
                return back;


            }
            catch
            {
                return null;
            }
        }
        public static int deleteback(string filepath)
        {
            int result = 0;
            try
            {
                // Matches the Filepath column; getback copies column 1 into an output column of
                // the same name.
                DataRow[] drEdit = back.Select("Filepath='" + filtervalue(filepath) + "'");

                if (drEdit != null)
                {
                    if (drEdit.Length > 0)
                    {
                        foreach (DataRow dr in drEdit)
                        {
                            dr.Delete();
                            result = 1;
                        }
                    }
                }
                return result;
            }
            catch
            {
                return result;
            }


        }
        //get_back
        public static DataTable getback(string status)
        {
            DataTable table = new DataTable();
            try
            {
                DataRow[] drName = back.Select("Status='" + filtervalue(status) + "'");
                if (drName != null)
                {
                    if (drName.Length > 0)
                    {
                        table.Columns.Add("Filepath", typeof(string));
                        


                        foreach (DataRow dr in drName)
                        {
                            table.Rows.Add(new object[] { dr[1] });

                        }
                    }



                }
                return table;
            }
            catch
            {
                return null;
            }
        }

        //folderlock

        public static DataTable insertfolderlock(string name, string path,string status,string iconpath)
        {
      
                // None of the folder-lock methods catch exceptions, so a failing add or Select
                // propagates to the caller instead of becoming null or 0.
                DataRow dr;
                dr = folderlock.NewRow();
                dr[1] = name;
                dr[2] = path;
                dr[3] = status;
                // The icon path goes to column 4, after status in column 3.
                dr[4] = iconpath;
                folderlock.Rows.Add(dr);
                return folderlock;


            
          
        }
        public static int deletefolderlock(string name)
        {
            int result = 0;
            
                // Every row with this Name is deleted, not just the first.
                DataRow[] drEdit = folderlock.Select("Name='" + filtervalue(name) + "'");

                if (drEdit != null)
                {
                    if (drEdit.Length > 0)
                    {
                        foreach (DataRow dr in drEdit)
                        {
                            dr.Delete();
                            result = 1;
                        }
                    }
                }
                return result;
           


        }
        //get_folderlock
        public static DataTable getfolderlock(string status)
        {
            DataTable table = new DataTable();

                DataRow[] drName = folderlock.Select("Status='" + filtervalue(status) + "'");
                if (drName != null)
                {
                    if (drName.Length > 0)
                    {
                        table.Columns.Add("Name", typeof(string));
                        table.Columns.Add("Path", typeof(string));
                     
                        table.Columns.Add("Iconpath", typeof(string));



                        foreach (DataRow dr in drName)
                        {
                            // Skips column 3 (status): output columns Name, Path and Iconpath take
                            // columns 1, 2 and 4.
                            table.Rows.Add(new object[] { dr[1], dr[2], dr[4], });

                        }
                    }



                }
                return table;
            
        }

        public static int deleteallfolderlock(string status)
        {
            int result = 0;

            // Deletes every row whose Status matches, returning 1 if any were found.
            DataRow[] drName = folderlock.Select("Status='" + filtervalue(status) + "'");
            if (drName != null)
            {
                if (drName.Length > 0)
                {
                    

                    foreach (DataRow dr in drName)
                    {
                        dr.Delete();
                        result = 1;

                    }
                }



            }
            return result;

        }

        //folderlocklist

        public static DataTable insertlocklist(string name, string path, string status,string slno)
        {
            DataRow dr;
            dr = folderlocklist.NewRow();
            dr[1] = name;
            dr[2] = path;
            dr[3] = status;
            // slno is stored in column 4, after status.
            dr[4] = slno;
            folderlocklist.Rows.Add(dr);
            return folderlocklist;



        }
        public static int deletelocklist(string slno)
        {
            int result = 0;

            // Rows are found by the ID column; the filtered value is compared as a quoted literal.
            DataRow[] drEdit = folderlocklist.Select("ID='" + filtervalue(slno) + "'");

            if (drEdit != null)
            {
                if (drEdit.Length > 0)
                {
                    foreach (DataRow dr in drEdit)
                    {
                        dr.Delete();
                        result = 1;
                    }
                }
            }
            return result;



        }
        //get_locklist
        public static DataTable getlocklist(string status)
        {
            DataTable table = new DataTable();

            DataRow[] drName = folderlocklist.Select("Status='" + filtervalue(status) + "'");
            if (drName != null)
            {
                if (drName.Length > 0)
                {
                    table.Columns.Add("Slno", typeof(string));
                    table.Columns.Add("Name", typeof(string));
                    table.Columns.Add("Path", typeof(string));




                    foreach (DataRow dr in drName)
                    {
                        // Reorders so column 4 comes first as Slno; a row inserted as ("Docs",
                        // path, status, "7") comes out as 7, Docs, path.
                        table.Rows.Add(new object[] { dr[4],dr[1], dr[2] });

                    }
                }



            }
            return table;

        }

    }
}
