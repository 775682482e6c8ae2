using System;
using System.IO;
using Host;
using UnityEngine;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

namespace Game.Tests
{
    /// <summary>
    /// Starts the host's scene with its assets and a fresh data folder, and runs host commands,
    /// returning what they print.
    /// </summary>
    public abstract class HostTest : IDisposable
    {
        private readonly TextWriter console = Console.Out;
        private readonly StringWriter output = new StringWriter();

        protected HostTest(string scene = "empty")
        {
            Engine.Reset();
            Engine.PersistentDataPath = Path.Combine(Path.GetTempPath(), "galdetro-tests", Guid.NewGuid().ToString("N"));
            Assets.Register();
            Scenes.Register();
            Engine.LoadScene(scene);
            Console.SetOut(output);
        }

        protected string Run(params string[] lines)
        {
            var start = output.GetStringBuilder().Length;
            foreach (var line in lines)
                Commands.Run(line);
            return output.ToString().Substring(start);
        }

        protected static string[] Lines(string text)
        {
            return text.Split('\n', StringSplitOptions.RemoveEmptyEntries | StringSplitOptions.TrimEntries);
        }

        public void Dispose()
        {
            Console.SetOut(console);
            Engine.Reset();
        }
    }
}
