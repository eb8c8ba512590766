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
        DRATERIODataConnection kdc;

        MySqlDataAdapter adapter;
        MySqlCommand cmd;

        public DRATERIOData(DRATERIOSql ksql)
        {
            kdc = new DRATERIODataConnection();
            
            // Exactly one of adapter or cmd is set, so GetDataTable only works for result queries
            // and Execute only for the others; the unset one throws a NullReferenceException.
            if (ksql.ReturnsResults())
                adapter = new MySqlDataAdapter(ksql.ToString(), kdc.conn);
            else 
                cmd = new MySqlCommand(ksql.ToString(), kdc.conn);
        }

        public DRATERIOData(string sql, bool bResults)
        {
            kdc = new DRATERIODataConnection();

            if (bResults)
                adapter = new MySqlDataAdapter(sql, kdc.conn);
            else
                cmd = new MySqlCommand(sql, kdc.conn);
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
                kdc.Close();
            }
            return dt;
        }

        /// <summary>
        /// Returns the number of rows the statement affected.
        /// </summary>
        public int Execute()
        {
            try
            {
                return cmd.ExecuteNonQuery();
            }
            finally
            {
                kdc.Close();
            }
        }
    }
}
