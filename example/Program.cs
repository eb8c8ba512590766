/*
 * Lists every show that GetShows returns as ID and title, then, given ShowID, Title, Description
 * and File, stores the episode as posted and hands it to each plug-in named in Commands.xml. Each
 * Command element's type attribute names the class to create, its child elements become that
 * instance's settings, and it is run on PublishEpisode and then on WATCH.
 */
using System;
using System.Data;
using System.IO;
using System.Xml;
using DRATERIO.Data;
using DRATERIO.Data.Queries;
using Podcaster.Core;

namespace Example
{
    /// <summary>
    /// Does the Podcaster host's part: lists the active shows and, given ShowID Title Description File,
    /// records the episode and runs each command that Commands.xml sets up.
    /// </summary>
    public class Program
    {
        public static void Main(string[] args)
        {
            foreach (DataRow show in new DRATERIOData(new GetShows()).GetDataTable().Rows)
            {
                Console.WriteLine(show["ID"] + "\t" + show["Title"]);
            }
            if (args.Length < 4)
            {
                return;
            }

            // int.Parse throws on a ShowID that is not a number, before anything is stored.
            new DRATERIOData(new InsertPodcast(int.Parse(args[0]), args[1], args[2], args[3], true)).Execute();
            PodcastInfo episode = new PodcastInfo { Title = args[1], Description = args[2], File = args[3] };

            XmlDocument commands = new XmlDocument();
            commands.Load(Path.Combine(AppContext.BaseDirectory, "Commands.xml"));
            foreach (XmlElement node in commands.DocumentElement.SelectNodes("Command"))
            {
                ICommand command = (ICommand)Activator.CreateInstance(Type.GetType(node.GetAttribute("type"), true));
                // Each child element's name is the key and its text the value, so <Message>New:
                // {Title}</Message> sets Message to "New: {Title}".
                foreach (XmlElement setting in node.SelectNodes("*"))
                {
                    command.SetParameter(setting.Name, setting.InnerText);
                }
                command.RunCommand(episode, ActionCalled.PublishEpisode);
                command.RunCommand(episode, ActionCalled.WATCH);
            }
        }
    }
}
