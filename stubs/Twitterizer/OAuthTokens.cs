// Stand-in for Twitterizer's OAuth tokens, which no registry serves.
namespace Twitterizer
{
    /// <summary>
    /// The application's and the user's OAuth credentials.
    /// </summary>
    public class OAuthTokens
    {
        public string AccessToken { get; set; }
        public string AccessTokenSecret { get; set; }
        public string ConsumerKey { get; set; }
        public string ConsumerSecret { get; set; }
    }
}
