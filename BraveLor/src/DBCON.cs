/*
 * Keeps a line-based text file at the location set through Path. Each public method first calls
 * CreateConfigFile, so the folder and an empty file exist before the file is used. InsertEntrie
 * and Insertlist append lines. Select looks for a line equal to the name plus ";ok", and
 * DeleteEntrie rewrites the file without such lines. Path must be set before any call.
 */
using System;
using System.Linq;
using System.IO;
namespace BraveLor
{
    class DBCON
    {
        /// <summary>
        /// The stream fields are shared by all methods, and each call reassigns and closes them
        /// rather than keeping the file open between calls.
        /// </summary>
        FileStream fs = null;
        StreamReader sr = null;
        StreamWriter sw = null;

        /// <summary>
        /// Stays empty until Path is set; CreateConfigFile rewrites it in place, so Path later
        /// reads back the normalized form.
        /// </summary>
        private string data_path="";

        public string Path
        {
           
            get
            {
                return data_path;
            }
            set
            {
                data_path = value;
            }
        }

        /// <summary>
        /// Writes name and list as two separate lines; for example, name "a" with list "b;ok" adds
        /// the lines "a" and "b;ok".
        /// </summary>
        public bool InsertEntrie(string name, string list)
        {
            CreateConfigFile();
            try
            {
                fs = new FileStream(data_path, FileMode.Append);
                sw = new StreamWriter(fs);
             
                sw.WriteLine(name + "\r\n" + list);

                sw.Close();
                fs.Close();
                return true;
            }
            catch
            {
                return false;
            }
        }
        public bool Insertlist( string filename)
        {
            CreateConfigFile();
            try
            {
                fs = new FileStream(data_path, FileMode.Append);
                sw = new StreamWriter(fs);
             
                sw.WriteLine(filename);

                sw.Close();
                fs.Close();
                return true;
            }
            catch
            {
                return false;
            }
        }

        /// <summary>
        /// Callers ignore the return value; if this fails, their own open call throws and ends in
        /// their catch.
        /// </summary>
        private bool CreateConfigFile()
        {
            try
            {
                // Backslashes become '/', and the result is stored back in data_path.
                data_path = data_path.Replace('\\', '/');
                data_path = data_path.Replace('\t', '/');

                if (!File.Exists(data_path))
                {
                    String folderPath = System.IO.Path.GetDirectoryName(data_path);
                    // A bare file name has no folder part, and its file goes in the current folder.
                    if (folderPath != String.Empty && !Directory.Exists(folderPath))
                    {
                        Directory.CreateDirectory(folderPath);
                    }
                    // CreateNew runs only after File.Exists reported no file, and it leaves an
                    // empty file for later Open and Append calls.
                    fs = new FileStream(data_path, FileMode.CreateNew);
                    fs.Close();
                }
              
                    return true;
            }
            catch
            {
                return false;
            }
        }

        public string Select(string name)
        {
            CreateConfigFile();
            string val = "";
            try
            {
                fs = new FileStream(data_path, FileMode.Open);
                sr = new StreamReader(fs);

             
                string str = "";
                bool reading = true;
                while (reading)
                {

                    str = sr.ReadLine();

                   

                    if (str == null)
                    {
                        sr.Close();
                        fs.Close();
                        reading = false;
                        break;
                    }

                    // Only an exact whole-line match counts: for name "abc", the line "abc;ok"
                    // yields "abc;ok", while "abc" yields an empty result.
                    string t = name + ";ok";

                    if (str == t)
                    {
                      
                        val = t;
                      

                    }
                }

                sr.Close();
                fs.Close();
               

                return val;
            }
            catch
            {

                return "ERROR";
            }
        }
        public bool DeleteEntrie(string name)
        {
            CreateConfigFile();  // Chech if the file exists...
            try
            {
                fs = new FileStream(data_path, FileMode.Open);
                sr = new StreamReader(fs);
                // Will read line by line and write all lines except the one we want to delete.
                string str = "";
                string all = ""; // store all lines in this string, and write when done.
                // Every line equal to name + ";ok" is dropped, so all duplicates go; kept lines
                // are rejoined with "\r\n" in memory.
                while ((str = sr.ReadLine()) != null)
                {
                    string t = name + ";ok";

                    if (str != t)
                    {
                        all = all + str + "\r\n";
                    }
                }
                sr.Close();
                fs.Close();
                // Now we create a new file, and write the string all...
                fs = new FileStream(data_path, FileMode.Create); // Create a new file, (overwrite the old one)
                sw = new StreamWriter(fs);
                sw.Write(all);
                // Close all...
                sw.Close();
                fs.Close();
                return true;
            }
            catch
            {
                return false;
            }
        }
    }
}
