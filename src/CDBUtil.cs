using System.Configuration;
using System.Data;
using MySql.Data.MySqlClient;

namespace POSMySQL.POSControl
{
    /// <summary>
    /// The back office's data helper: opens the connection named in Web.config, reads into a
    /// DataTable and runs statements on the connection the page hands in.
    /// </summary>
    public class CDBUtil
    {
        public MySqlConnection EstablishConnection()
        {
            MySqlConnection conn = new MySqlConnection(ConfigurationManager.ConnectionStrings["POSMySQL"].ConnectionString);
            conn.Open();
            return conn;
        }

        public DataTable List(string strSql, MySqlConnection conn)
        {
            DataTable dt = new DataTable();
            using (MySqlDataAdapter da = new MySqlDataAdapter(strSql, conn))
            {
                da.Fill(dt);
            }
            return dt;
        }

        /// <summary>Runs the statement and returns the rows it matched.</summary>
        public int sqlExecute(string strSql, MySqlConnection conn)
        {
            using (MySqlCommand cmd = new MySqlCommand(strSql, conn))
            {
                return cmd.ExecuteNonQuery();
            }
        }
    }
}
