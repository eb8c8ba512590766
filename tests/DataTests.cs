/*
 * Checks against a live database that GetShows filters and sorts shows and that InsertPodcast
 * stores an episode without leaving connections open. Each test adds rows it can tell apart from
 * existing data and removes them in a finally block, so a failed assertion still leaves the tables
 * as they were.
 */
using System;
using System.Data;
using System.Linq;
using DRATERIO.Data;
using DRATERIO.Data.Queries;
using Xunit;

namespace DRATERIO.Tests
{
    /// <summary>
    /// The queries run through DRATERIOData on the database that setup-db.sh made. InsertPodcast prints
    /// its SQL, so these share the "Console" collection with the tests that read standard output.
    /// </summary>
    [Collection("Console")]
    public class DataTests
    {
        static DataRow[] Rows(string sql)
        {
            return new DRATERIOData(sql, true).GetDataTable().Rows.Cast<DataRow>().ToArray();
        }

        /// <summary>
        /// The connections this user has open on the server, pooled ones included.
        /// </summary>
        static long OpenConnections()
        {
            return Convert.ToInt64(Rows("SELECT COUNT(*) FROM information_schema.PROCESSLIST")[0][0]);
        }

        [Fact]
        public void GetShowsListsActiveShowsByTitleLessIgnored()
        {
            // The highest ID before the insert marks where this test's rows begin, and COALESCE
            // gives 0 when the table is empty.
            long lastID = Convert.ToInt64(Rows("SELECT COALESCE(MAX(`ID`), 0) FROM `Shows`")[0][0]);
            // Test C is inactive, and Off Air, though active, is expected to be among the ignored
            // titles, so only Test A and Test B should come back, in title order rather than
            // insert order.
            new DRATERIOData("INSERT INTO `Shows` (`Title`, `Active`) VALUES ('Test B', 1), ('Off Air', 1), ('Test C', 0), ('Test A', 1)", false).Execute();
            try
            {
                string[] titles = new DRATERIOData(new GetShows()).GetDataTable().Rows.Cast<DataRow>()
                    .Where(row => Convert.ToInt64(row["ID"]) > lastID)
                    .Select(row => (string)row["Title"]).ToArray();
                Assert.Equal(new[] { "Test A", "Test B" }, titles);
            }
            finally
            {
                new DRATERIOData("DELETE FROM `Shows` WHERE `ID` > " + lastID, false).Execute();
            }
        }

        [Fact]
        public void InsertPodcastStoresEpisodeAndFileOnlyWhenPosted()
        {
            // Compared at the end to show that both Execute calls hand their connections back.
            long open = OpenConnections();
            try
            {
                // ShowID -7 keeps these rows apart from real shows, the apostrophe checks that the
                // title is quoted, and each Execute should report one affected row.
                Assert.Equal(1, new DRATERIOData(new InsertPodcast(-7, "It's out", "Episode one", "one.mp3", true)).Execute());
                Assert.Equal(1, new DRATERIOData(new InsertPodcast(-7, "Unposted", "Episode two", "two.mp3", false)).Execute());

                DataRow[] rows = Rows("SELECT * FROM `Podcasts` WHERE `ShowID` = -7 ORDER BY `ID`");
                Assert.Equal(new object[] { "It's out", "Episode one", "one.mp3" }, new[] { rows[0]["Title"], rows[0]["Description"], rows[0]["File"] });
                // With the posted flag false, the file is stored as an empty string.
                Assert.Equal(new object[] { "Unposted", "Episode two", "" }, new[] { rows[1]["Title"], rows[1]["Description"], rows[1]["File"] });
                Assert.InRange((DateTime)rows[0]["DateTime"], DateTime.Now.AddMinutes(-1), DateTime.Now);
                Assert.Equal(open, OpenConnections());
            }
            finally
            {
                new DRATERIOData("DELETE FROM `Podcasts` WHERE `ShowID` = -7", false).Execute();
            }
        }
    }
}
