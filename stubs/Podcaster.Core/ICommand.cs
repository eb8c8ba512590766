// Stand-in for the Podcaster host's plug-in interface, which no registry serves.
using System;

namespace Podcaster.Core
{
    /// <summary>
    /// A plug-in: made with its blank constructor, given its settings, then run on the host's actions.
    /// </summary>
    public interface ICommand : IDisposable
    {
        object GetParameter(string key);
        void SetParameter(string key, string value);
        void RunCommand(object args, ActionCalled ac);
    }
}
