/*
 * Runs the Twitter plug-in through ICommand: it echoes each setting as it is set, masking the four
 * credentials, and on WATCH posts the filled-in message, which the client writes as a Twitter
 * status line.
 */
using System.Threading;
using Podcaster.Core;
using Xunit;

namespace Podcaster.Tests
{
    /// <summary>
    /// The Twitter plug-in as the host runs it.
    /// </summary>
    [Collection("Console")]
    public class TwitterTests
    {
        static readonly PodcastInfo Episode = new PodcastInfo { Title = "Pilot", Description = "First", File = "http://localhost/1.mp3" };

        static ICommand Configured(string message)
        {
            ICommand twitter = new Twitter.TwitterCommand();
            twitter.SetParameter("ConsumerKey", "app-key");
            twitter.SetParameter("ConsumerSecret", "app-secret");
            twitter.SetParameter("AccessToken", "user-token");
            twitter.SetParameter("AccessTokenSecret", "user-secret");
            twitter.SetParameter("Message", message);
            return twitter;
        }

        [Fact]
        public void SetParameterMasksSecretsAndWatchPostsStatusFilledIn()
        {
            using (ConsoleCapture console = new ConsoleCapture())
            {
                ICommand twitter = Configured("New: {Title} {File}");
                // Keys and values are joined by two spaces on each side of the equals sign, and
                // only Message shows its text, still unfilled until the command runs.
                Assert.Equal("ConsumerKey  =  ********\nConsumerSecret  =  ********\nAccessToken  =  ********\n"
                    + "AccessTokenSecret  =  ********\nMessage  =  New: {Title} {File}\n", console.Text);

                twitter.RunCommand(Episode, ActionCalled.WATCH);
                Assert.True(console.WaitFor("Twitter status: New: Pilot http://localhost/1.mp3\n"));
            }
        }

        [Fact]
        public void EmptyMessagePostsNothing()
        {
            using (ConsoleCapture console = new ConsoleCapture())
            {
                Configured("").RunCommand(Episode, ActionCalled.WATCH);
                // UPDATING TWITTER shows the worker has started, and the pause then gives it time
                // to write a status if it wrongly posted the empty message.
                Assert.True(console.WaitFor("UPDATING TWITTER"));
                Thread.Sleep(300);
                Assert.DoesNotContain("Twitter status", console.Text);
            }
        }
    }
}
