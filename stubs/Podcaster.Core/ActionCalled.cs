// Stand-in for the Podcaster host's actions, which no registry serves.
namespace Podcaster.Core
{
    /// <summary>
    /// The host's action that a command is run on.
    /// </summary>
    public enum ActionCalled
    {
        WATCH,
        PublishEpisode
    }
}
