using System;
using System.IO;
using System.Xml.Serialization;

namespace DRATERIO.Configuration
{
    /// <summary>
    /// The shared settings: the database to connect to and the show titles that GetShows leaves out.
    /// </summary>
    public class DRATERIOConfiguration
    {
        public string DatabaseHost;
        public string DatabaseDatabase;
        public string DatabaseUser;
        public string DatabasePassword;
        public string[] IgnoredShows;

        /// <summary>
        /// Reads DRATERIO.xml from the program's own folder.
        /// </summary>
        public static DRATERIOConfiguration LoadConfiguration()
        {
            using (FileStream stream = File.OpenRead(Path.Combine(AppContext.BaseDirectory, "DRATERIO.xml")))
            {
                return (DRATERIOConfiguration)new XmlSerializer(typeof(DRATERIOConfiguration)).Deserialize(stream);
            }
        }
    }
}
