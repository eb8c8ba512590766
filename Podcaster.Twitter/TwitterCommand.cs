using System;
using System.Collections.Generic;
using Podcaster.Core;
using Twitterizer;

namespace Podcaster.Twitter {
    /// <summary>
    /// Podcaster twitter response handler
    /// </summary>
    public class TwitterCommand : ICommand {
        #region Private Properties
        private Dictionary<string, string> config = new Dictionary<string, string>();
        #endregion

        #region Public
        /// <summary>
        /// Required blank constructor
        /// </summary>
        public TwitterCommand() {
        }

        public object GetParameter(string key) {
            // Throws KeyNotFoundException for a key never passed to SetParameter.
            return config[key];
        }

        /// <summary>
        /// Sets Parameters from config file
        /// </summary>
        /// <param name="key">xml node</param>
        /// <param name="value">xml value</param>
        public void SetParameter(string key, string value) {
            // Values are masked when the key contains Secret, Token or Key in any case, so
            // "ConsumerKey" prints as asterisks.
            Console.WriteLine(key + "  =  " + (IsSecret(key) ? "********" : value));
            // Dictionary.Add throws ArgumentException if the same key is set twice.
            config.Add(key, value);
        }

        /// <summary>
        /// Main method to run commands with
        /// </summary>
        /// <param name="args">Arguments you are passing in</param>
        /// <param name="ac">Action that was called</param>
        public void RunCommand(Object args, ActionCalled ac) {
            Console.WriteLine("START TWITTER");
            if (ac == ActionCalled.WATCH) {
                // Only WATCH does anything. args must be a PodcastInfo, or the cast throws
                // InvalidCastException.
                PodcastInfo episode = (PodcastInfo)args;
                // Posting runs on its own thread, with this call's episode, so RunCommand returns
                // without waiting on the network.
                System.Threading.Thread t = new System.Threading.Thread(() => UpdateTwitter(episode));
                t.Start();
            }
        }
        #endregion

        #region Private Methods
        /// <summary>
        /// Posts a status update to twitter
        /// </summary>
        private void UpdateTwitter(PodcastInfo episode) {
            Console.WriteLine("UPDATING TWITTER");
            try {
                // An empty Message skips posting. A missing config key throws
                // KeyNotFoundException, and the catch below reports it like any posting error.
                if (config["Message"].Length != 0) {
                    OAuthTokens tokens = new OAuthTokens();
                    tokens.AccessToken = config["AccessToken"];
                    tokens.AccessTokenSecret = config["AccessTokenSecret"];
                    tokens.ConsumerKey = config["ConsumerKey"];
                    tokens.ConsumerSecret = config["ConsumerSecret"];
                    TwitterStatus.Update(tokens, episode.ParseVariables(config["Message"]));
                }
            }
            catch (Exception ex) {
                Console.WriteLine("TWITTER FAILED: " + ex.Message);
            }
        }

        /// <summary>
        /// A null key counts as not secret.
        /// </summary>
        private static bool IsSecret(string key) {
            return key != null
                && (key.IndexOf("Secret", StringComparison.OrdinalIgnoreCase) >= 0
                    || key.IndexOf("Token", StringComparison.OrdinalIgnoreCase) >= 0
                    || key.IndexOf("Key", StringComparison.OrdinalIgnoreCase) >= 0);
        }
        #endregion
        public void Dispose() {

        }

    }
}
