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
            Assert.Contains("blocked.example", Names(blocked));
            Assert.DoesNotContain("open.example", Names(blocked));

            Assert.Equal(1, Mainclass.deletewebsite("blocked.example"));
            Assert.DoesNotContain("blocked.example", Names(Mainclass.getwebsite("Block")));
            Assert.Equal(0, Mainclass.deletewebsite("never.example"));
        }

        private static string[] Names(DataTable table)
        {
            string[] names = new string[table.Rows.Count];
            for (int i = 0; i < names.Length; i++)
                names[i] = (string)table.Rows[i][0];
            return names;
        }
    }
}
