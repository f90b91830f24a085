/*
 * Returns a new, unopened SqlConnection that uses the "ClassDB" connection string from the
 * application's configuration file.
 */
using System.Configuration;
using System.Data.SqlClient; 
namespace BraveLor
{
   public class ClassDB
    {
        public static SqlConnection Connection()
        {
            SqlConnection cnn = new SqlConnection();
            //Connect To Remote Database
          cnn.ConnectionString = ConfigurationManager.ConnectionStrings["ClassDB"].ConnectionString;
            return cnn;
        }
    }
}
