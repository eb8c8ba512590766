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
                // Kept in a field for the worker thread; a second publish before it runs replaces
                // it.
                pi = (PodcastInfo)args;
                System.Threading.Thread t = new System.Threading.Thread(UpdateFacebook);
                t.Start();

            }
        }

        private PodcastInfo pi;
        private void UpdateFacebook()
        {
            // Throws KeyNotFoundException on the worker thread if "access_token" was never set,
            // and no caller can catch it there.
            global::Facebook.FacebookClient fc = new global::Facebook.FacebookClient(config["access_token"]);
            Dictionary<string, object> args = new Dictionary<string, object>();
            foreach (KeyValuePair<string, string> o in config)
            { 
                // Every setting, the token included, is sent as a post field, with episode
                // variables filled in from its value.
                args.Add(o.Key, pi.ParseVariables(o.Value));
                Console.WriteLine(o.Key + " = " + (o.Key == "access_token" ? "***" : pi.ParseVariables(o.Value)));
            }
            Console.WriteLine(fc.Post("/me/feed", args));
           

        }

        public void Dispose()
        {
        }

    }
}
