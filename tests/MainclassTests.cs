using System.Data;
using BraveLor;
using Xunit;

namespace BraveLor.Tests
{
    public class MainclassTests
    {
        [Fact]
        public void WebsiteBlockRowsAreFoundByStatusAndDeletedByName()
        {
            Mainclass.insertwebsite("blocked.example", "Block");
            Mainclass.insertwebsite("open.example", "Unblock");

            DataTable blocked = Mainclass.getwebsite("Block");
            Assert.Contains("blocked.example", Column(blocked, 0));
            Assert.DoesNotContain("open.example", Column(blocked, 0));

            Assert.Equal(1, Mainclass.deletewebsite("blocked.example"));
            Assert.DoesNotContain("blocked.example", Column(Mainclass.getwebsite("Block"), 0));
            Assert.Equal(0, Mainclass.deletewebsite("never.example"));
        }

        [Fact]
        public void BackupRowsKeepTheirPathAndAQuoteInAPathStillMatches()
        {
            Mainclass.insertback("/tmp/it's.txt", "Backup");

            Assert.Contains("/tmp/it's.txt", Column(Mainclass.getback("Backup"), 0));
            Assert.Equal(1, Mainclass.deleteback("/tmp/it's.txt"));
            Assert.DoesNotContain("/tmp/it's.txt", Column(Mainclass.getback("Backup"), 0));
        }

        [Fact]
        public void FolderLockRowsComeBackAsNamePathIconAndAreDeletedByStatus()
        {
            Mainclass.insertfolderlock("Docs", "/home/docs", "Lock", "Images/Folderlockicon.png");

            DataTable locked = Mainclass.getfolderlock("Lock");
            Assert.Equal(new[] { "Name", "Path", "Iconpath" }, new[] { locked.Columns[0].ColumnName, locked.Columns[1].ColumnName, locked.Columns[2].ColumnName });
            Assert.Contains("Images/Folderlockicon.png", Column(locked, 2));

            Assert.Equal(1, Mainclass.deleteallfolderlock("Lock"));
            Assert.Equal(0, Mainclass.getfolderlock("Lock").Rows.Count);
        }

        [Fact]
        public void LockListIsDeletedBySerialNumberOnly()
        {
            Mainclass.insertlocklist("First", "/home/first", "Lock", "101");
            Mainclass.insertlocklist("Second", "/home/second", "Lock", "202");

            Assert.Equal(0, Mainclass.deletelocklist("999"));
            Assert.Equal(1, Mainclass.deletelocklist("101"));

            DataTable left = Mainclass.getlocklist("Lock");
            Assert.Equal(new[] { "202" }, Column(left, 0));
            Assert.Equal(new[] { "Second" }, Column(left, 1));
        }

        private static string[] Column(DataTable table, int index)
        {
            string[] values = new string[table.Rows.Count];
            for (int i = 0; i < values.Length; i++)
                values[i] = (string)table.Rows[i][index];
            return values;
        }
    }
}
