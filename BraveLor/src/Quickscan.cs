using System;
using System.IO;

namespace BraveLor
{
    /// <summary>
    /// Deletes one junk file for the cleaners. Each method returns 1 when the file was deleted and
    /// 0 when it could not be (in use, protected or gone), and never throws.
    /// </summary>
    static class Quickscan
    {
        public static int Filedelete(string fileName, string folderName)
        {
            try
            {
                return Filedeletepathwise(Path.Combine(folderName, fileName));
            }
            catch
            {
                return 0;
            }
        }

        public static int Filedeletepathwise(string fullPath)
        {
            try
            {
                if (!File.Exists(fullPath))
                    return 0;
                File.SetAttributes(fullPath, FileAttributes.Normal);
                File.Delete(fullPath);
                return File.Exists(fullPath) ? 0 : 1;
            }
            catch
            {
                return 0;
            }
        }
    }
}
