/*
 * Wraps a MySQL connection built from DRATERIOConfiguration and opens it in the constructor, so a
 * new instance is already connected. Close or the finalizer shuts it.
 */
using System.Data;
using MySql.Data.MySqlClient;

using DRATERIO.Configuration;

namespace DRATERIO.Data
{
    public class DRATERIODataConnection
    {
        public MySqlConnection conn;
        
        public DRATERIODataConnection() : this(DRATERIOConfiguration.LoadConfiguration()) { }

        public DRATERIODataConnection(DRATERIOConfiguration config)
        {
            conn = new MySqlConnection();
            // The connection string is assembled from the configuration's user, password, host and
            // database fields.
            conn.ConnectionString = "UID=" + config.DatabaseUser
                                  + ";Password=" + config.DatabasePassword
                                  + ";Server=" + config.DatabaseHost
                                  + ";Database=" + config.DatabaseDatabase;
            conn.Open();
        }

        public ConnectionState Status()
        {
            return conn.State;
        }

        public void Close()
        {
            conn.Close();
        }

        ~DRATERIODataConnection()
        {
            conn.Close();
        }
    }
}
