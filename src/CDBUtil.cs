/*
 * Opens MySQL connections and runs raw SQL text on a given connection, either loading query
 * results into a DataTable or running a statement for its affected-row count. Connections from
 * EstablishConnection arrive already open for the other two methods.
 */
using System.Data;
using MySql.Data.MySqlClient;

namespace POSMySQL.POSControl
{
    public class CDBUtil
    {
        public MySqlConnection EstablishConnection(string dbServer, string dbName)
        {
            MySqlConnection conn = new MySqlConnection("Server=" + dbServer + ";Database=" + dbName + ";Uid=posuser;Pwd=pospass;");
            // Opened here and returned open; nothing in this class closes it, so the caller owns
            // its lifetime.
            conn.Open();
            return conn;
        }

        public DataTable List(string SQL, MySqlConnection conn)
        {
            DataTable dt = new DataTable();
            MySqlDataAdapter da = new MySqlDataAdapter(SQL, conn);
            da.Fill(dt);
            return dt;
        }

        public int sqlExecute(string SQL, MySqlConnection conn)
        {
            MySqlCommand cmd = new MySqlCommand(SQL, conn);
            // Returns the affected-row count from ExecuteNonQuery, so an UPDATE matching nothing
            // yields 0.
            return cmd.ExecuteNonQuery();
        }
    }
}
