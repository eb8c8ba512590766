/*
 * Builds a SELECT for active shows sorted by title, leaving out each title listed in the
 * configuration's IgnoredShows.
 */
using MySql.Data.MySqlClient;

using DRATERIO.Configuration;

namespace DRATERIO.Data.Queries
{
    public class GetShows : DRATERIOSql
    {
        public bool ReturnsResults()
        {
            return true;
        }

        public override string ToString()
        {
            DRATERIOConfiguration config = DRATERIOConfiguration.LoadConfiguration();

            string sql = "SELECT * FROM `Shows` WHERE `Active`='1' AND ";
            foreach (string Ignore in config.IgnoredShows)
            {
                sql += " `Title`!='" + MySqlHelper.EscapeString(Ignore ?? string.Empty) + "' AND ";
            }
            // Cuts the trailing "AND ". With no ignored shows the filter ends at `Active`='1'.
            // With one ignored show "X" it ends at `Title`!='X'.
            sql = sql.Substring(0, sql.Length - 4);

            sql += " ORDER BY `Title`";

            return sql;
        }
    }
}
