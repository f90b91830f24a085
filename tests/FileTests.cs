using System;
using System.IO;
using BraveLor;
using Xunit;

namespace BraveLor.Tests
{
    public class FileTests : IDisposable
    {
        private readonly string folder = Path.Combine(Path.GetTempPath(), "BraveLorTests" + Guid.NewGuid().ToString("N"));

        public void Dispose()
        {
            if (Directory.Exists(folder))
                Directory.Delete(folder, true);
        }

        [Fact]
        public void DbconCreatesTheLogFolderAndAppendsEntries()
        {
            DBCON db = new DBCON();
            db.Path = Path.Combine(folder, "Logfile", "log.txt");

            Assert.True(db.InsertEntrie("Temporary File", "a.tmp"));
            Assert.True(db.Insertlist("b.tmp"));

            Assert.Equal(new[] { "Temporary File", "a.tmp", "b.tmp" }, File.ReadAllLines(db.Path));
        }

        [Fact]
        public void QuickscanDeletesAFileAndAnswersZeroWhereItCannot()
        {
            Directory.CreateDirectory(folder);
            string file = Path.Combine(folder, "junk.tmp");
            File.WriteAllText(file, "x");
            File.SetAttributes(file, FileAttributes.ReadOnly);

            Assert.Equal(1, Quickscan.Filedelete("junk.tmp", folder));
            Assert.False(File.Exists(file));

            Assert.Equal(0, Quickscan.Filedeletepathwise(file));
            Assert.Equal(0, Quickscan.Filedeletepathwise(folder));
            Assert.Equal(0, Quickscan.Filedelete("junk.tmp", null));
        }
    }
}
