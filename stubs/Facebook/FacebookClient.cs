// Stand-in for the Facebook C# SDK, which no registry serves. It cannot reach the Graph API: it checks
// a post as the API does and answers with the new post's id from a counter.
using System;
using System.Collections.Generic;
using System.Threading;

namespace Facebook
{
    /// <summary>
    /// Posts to the Graph API with one access token.
    /// </summary>
    public class FacebookClient
    {
        static int lastPostID;

        string accessToken;

        public FacebookClient(string accessToken)
        {
            this.accessToken = accessToken;
        }

        /// <summary>
        /// Refuses a post without an access token or without a message or link; else answers {"id":"N"}.
        /// </summary>
        public object Post(string path, object parameters)
        {
            IDictionary<string, object> fields = parameters as IDictionary<string, object>;
            if (string.IsNullOrEmpty(accessToken))
            {
                throw new InvalidOperationException("An access token is required to post to " + path);
            }
            if (fields == null || !(fields.ContainsKey("message") || fields.ContainsKey("link")))
            {
                throw new ArgumentException("A post to " + path + " needs a message or a link");
            }
            return "{\"id\":\"" + Interlocked.Increment(ref lastPostID) + "\"}";
        }
    }
}
