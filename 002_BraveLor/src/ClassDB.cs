using System.Data.SqlClient; 
namespace BraveLor
{
   public class ClassDB
    {
        public static SqlConnection Connection()
        {
            SqlConnection cnn = new SqlConnection();
            //Connect To Remote Database
          cnn.ConnectionString = "Data Source=203.0.113.25;Initial Catalog=sample_db;Persist Security Info=True;User ID=sample_user;Password=<password>";
            return cnn;
        }
    }
}
