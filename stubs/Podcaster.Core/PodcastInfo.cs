// Stand-in for the Podcaster host's episode, which no registry serves.
namespace Podcaster.Core
{
    /// <summary>
    /// The episode that the host hands to its commands.
    /// </summary>
    public class PodcastInfo
    {
        public string Title { get; set; }
        public string Description { get; set; }
        public string File { get; set; }

        /// <summary>
        /// Returns the text with {Title}, {Description} and {File} replaced by the episode's values.
        /// </summary>
        public string ParseVariables(string text)
        {
            return text.Replace("{Title}", Title).Replace("{Description}", Description).Replace("{File}", File);
        }
    }
}
