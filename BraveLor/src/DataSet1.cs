using System.Data;

namespace BraveLor
{
    /// <summary>
    /// The typed tables that Mainclass keeps in memory, written by hand. Column 0 of each is an
    /// auto-increment key that callers never write; the named columns follow in order.
    /// </summary>
    public class DataSet1 : DataSet
    {
        public class WebsiteblockDataTable : DataTable
        {
            public WebsiteblockDataTable() : base("Websiteblock") { AddColumns(this, "Websitename", "Status"); }
        }

        public class TaskManagerDataTable : DataTable
        {
            public TaskManagerDataTable() : base("TaskManager") { AddColumns(this, "Name", "Number", "Status"); }
        }

        public class BackupDataTable : DataTable
        {
            public BackupDataTable() : base("Backup") { AddColumns(this, "Filepath", "Status"); }
        }

        public class folderlockDataTable : DataTable
        {
            public folderlockDataTable() : base("folderlock") { AddColumns(this, "Name", "Path", "Status", "Iconpath"); }
        }

        public class folderlocklistDataTable : DataTable
        {
            public folderlocklistDataTable() : base("folderlocklist") { AddColumns(this, "Name", "Path", "Status", "ID"); }
        }

        private static void AddColumns(DataTable table, params string[] names)
        {
            DataColumn key = table.Columns.Add("RowKey", typeof(int));
            key.AutoIncrement = true;
            key.AutoIncrementSeed = 1;
            table.PrimaryKey = new DataColumn[] { key };
            foreach (string name in names)
            {
                table.Columns.Add(name, typeof(string));
            }
        }
    }
}
