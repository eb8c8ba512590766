// Stand-in for Twitterizer's status updates, which no registry serves: the status goes to standard
// output in place of the timeline.
using System;

namespace Twitterizer
{
    /// <summary>
    /// Updates the user's status.
    /// </summary>
    public static class TwitterStatus
    {
        /// <summary>
        /// Refuses when any of the four tokens is empty; else writes "Twitter status: text".
        /// </summary>
        public static void Update(OAuthTokens tokens, string text)
        {
            if (string.IsNullOrEmpty(tokens.AccessToken) || string.IsNullOrEmpty(tokens.AccessTokenSecret)
                || string.IsNullOrEmpty(tokens.ConsumerKey) || string.IsNullOrEmpty(tokens.ConsumerSecret))
            {
                throw new ArgumentException("All four OAuth tokens are required");
            }
            Console.WriteLine("Twitter status: " + text);
        }
    }
}
