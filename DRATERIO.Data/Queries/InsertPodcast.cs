/*
 * Builds an INSERT for one Podcasts row from the episode data passed to the constructor. Because
 * ReturnsResults is false, DRATERIOData runs it as a plain command.
 */
using System;
using MySql.Data.MySqlClient;

using DRATERIO.Configuration;

namespace DRATERIO.Data.Queries
{
    public class InsertPodcast : DRATERIOSql
    {
        int nShowID;
        string strEpisodeTitle;
        string strEpisodeDescription;
        string strFileName;
        bool bPostToFeed;

        public InsertPodcast(int nShowID, string strEpisodeTitle, string strEpisodeDescription, string strFileName, bool bPostToFeed)
        {
            this.nShowID = nShowID;
            this.strEpisodeTitle = strEpisodeTitle;
            this.strEpisodeDescription = strEpisodeDescription;
            this.strFileName = strFileName;
            this.bPostToFeed = bPostToFeed;
        }

        public bool ReturnsResults()
        {
            return false;
        }

        public override string ToString()
        {
            string retVal = "INSERT INTO `Podcasts` (`ShowID`, `DateTime`, `Title`, `Description`, `File`) VALUES ('";
            retVal += nShowID.ToString() + "', '";
            // The row is stamped with the local time at the moment ToString is called, in
            // yyyy-MM-dd HH:mm:ss form.
            retVal += DateTime.Now.ToString("yyyy-MM-dd HH:mm:ss") + "', '";
            retVal += MySqlHelper.EscapeString(strEpisodeTitle ?? string.Empty) + "', '";
            retVal += MySqlHelper.EscapeString(strEpisodeDescription ?? string.Empty) + "', '";

            // When bPostToFeed is false, the File column gets the empty string, so the row is
            // still inserted but with no file.
            if (bPostToFeed)
            {
                retVal += MySqlHelper.EscapeString(strFileName ?? string.Empty);
            }
            retVal += "')";

            // Echoes the finished statement to the console before returning it.
            Console.WriteLine(retVal);
            return retVal;
        }
    }
}
