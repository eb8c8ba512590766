using System;
using System.Collections.Generic;
using Podcaster.Core;

namespace Podcaster.Facebook
{
    public class Facebook : ICommand
    {

        private Dictionary<string,string> config =new Dictionary<string,string>();

        public Facebook()
        {
        }

        public object GetParameter(string key)
        {
            return config[key];
        }

        public void SetParameter(string key, string value)
        {
            // Dictionary.Add throws on a duplicate key, so each setting can be set only once.
            config.Add(key, value);
        }

        public void RunCommand(object args, ActionCalled ac)
        {
            if (ac == ActionCalled.PublishEpisode)
            {
                // The worker thread gets this call's episode, so a second publish before it runs
                // does not replace it.
                PodcastInfo episode = (PodcastInfo)args;
                System.Threading.Thread t = new System.Threading.Thread(() => UpdateFacebook(episode));
                t.Start();

            }
        }

        private void UpdateFacebook(PodcastInfo episode)
        {
            // An unset "access_token" or a refused post throws on the worker thread, where no
            // caller can catch it, so the error is written out here.
            try
            {
                global::Facebook.FacebookClient fc = new global::Facebook.FacebookClient(config["access_token"]);
                Dictionary<string, object> args = new Dictionary<string, object>();
                foreach (KeyValuePair<string, string> setting in config)
                { 
                    // Every setting, the token included, is sent as a post field, with episode
                    // variables filled in from its value.
                    args.Add(setting.Key, episode.ParseVariables(setting.Value));
                    Console.WriteLine(setting.Key + " = " + (setting.Key == "access_token" ? "***" : episode.ParseVariables(setting.Value)));
                }
                Console.WriteLine(fc.Post("/me/feed", args));
            }
            catch (Exception ex)
            {
                Console.WriteLine(ex.Message);
            }
           

        }

        public void Dispose()
        {
        }

    }
}
