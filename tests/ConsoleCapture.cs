using System;
using System.IO;
using System.Threading;

namespace Podcaster.Tests
{
    /// <summary>
    /// Collects standard output until disposed; only for tests of the "Console" collection, which run one at a time.
    /// </summary>
    sealed class ConsoleCapture : IDisposable
    {
        readonly TextWriter original = Console.Out;
        readonly StringWriter output = new StringWriter();

        public ConsoleCapture()
        {
            Console.SetOut(output);
        }

        /// <summary>
        /// What has been written so far; the lock is the one that Console's synchronized writer takes.
        /// </summary>
        public string Text
        {
            get { lock (Console.Out) { return output.ToString(); } }
        }

        /// <summary>
        /// Waits up to ten seconds for a plug-in's worker thread to write the text.
        /// </summary>
        public bool WaitFor(string text)
        {
            return SpinWait.SpinUntil(() => Text.Contains(text), TimeSpan.FromSeconds(10));
        }

        public void Dispose()
        {
            Console.SetOut(original);
        }
    }
}
