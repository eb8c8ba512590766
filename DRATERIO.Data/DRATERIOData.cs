/*
 * Runs a DRATERIOSql statement or raw SQL text on a connection that is opened when the object is
 * built. Statements that return rows go through a data adapter into a DataTable. Other statements
 * go through a command, and the number of affected rows is returned.
 */
using System.Data;
using MySql.Data.MySqlClient;

namespace DRATERIO.Data
{
    /// <summary>
    /// Runs one statement on its own new connection; each instance opens a separate connection and
    /// closes it once the statement has run.
    /// </summary>
    public class DRATERIOData
    {
        DRATERIODataConnection connection;

        MySqlDataAdapter adapter;
        MySqlCommand cmd;

        public DRATERIOData(DRATERIOSql sql)
        {
            connection = new DRATERIODataConnection();
            
            // Only one of adapter and cmd is set, so GetDataTable needs a statement that returns
            // results and Execute needs one that does not.
            if (sql.ReturnsResults())
                adapter = new MySqlDataAdapter(sql.ToString(), connection.conn);
            else 
                cmd = new MySqlCommand(sql.ToString(), connection.conn);
        }

        public DRATERIOData(string sql, bool bResults)
        {
            connection = new DRATERIODataConnection();

            if (bResults)
                adapter = new MySqlDataAdapter(sql, connection.conn);
            else
                cmd = new MySqlCommand(sql, connection.conn);
        }

        public DataTable GetDataTable()
        {
            DataTable dt = new DataTable();
            try
            {
                adapter.Fill(dt);
            }
            finally
            {
                // Closing in finally releases the connection even when Fill throws.
                connection.Close();
            }
            return dt;
        }

        public int Execute()
        {
            try
            {
                return cmd.ExecuteNonQuery();
            }
            finally
            {
                connection.Close();
            }
        }
    }
}
