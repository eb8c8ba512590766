/*
 * Runs the Facebook plug-in through ICommand and checks what it writes to standard output: nothing
 * on WATCH, and on PublishEpisode its settings with the token masked and placeholders filled in,
 * followed by the post's id.
 */
using System.Threading;
using Podcaster.Core;
using Xunit;

namespace Podcaster.Tests
{
    /// <summary>
    /// The Facebook plug-in as the host runs it.
    /// </summary>
    [Collection("Console")]
    public class FacebookTests
    {
        [Fact]
        public void PublishEpisodePostsSettingsFilledInAndWatchPostsNothing()
        {
            using (ConsoleCapture console = new ConsoleCapture())
            {
                ICommand facebook = new Facebook.Facebook();
                facebook.SetParameter("access_token", "page-token");
                facebook.SetParameter("message", "New: {Title}");
                facebook.SetParameter("link", "{File}");
                PodcastInfo episode = new PodcastInfo { Title = "Pilot", Description = "First", File = "http://localhost/1.mp3" };

                facebook.RunCommand(episode, ActionCalled.WATCH);
                // A post would come from a worker thread, so a short wait lets a wrongful post
                // show up before the empty check.
                Thread.Sleep(300);
                Assert.Equal("", console.Text);

                facebook.RunCommand(episode, ActionCalled.PublishEpisode);
                Assert.True(console.WaitFor("\"}"));
                Assert.Matches("^access_token = \\*\\*\\*\nmessage = New: Pilot\nlink = http://localhost/1.mp3\n\\{\"id\":\"\\d+\"\\}\n$", console.Text);

                // With no message or link the post is refused, and the test expects the refusal's
                // text on output rather than an exception from RunCommand.
                ICommand refused = new Facebook.Facebook();
                refused.SetParameter("access_token", "page-token");
                refused.RunCommand(episode, ActionCalled.PublishEpisode);
                Assert.True(console.WaitFor("needs a message or a link"));
            }
        }
    }
}
