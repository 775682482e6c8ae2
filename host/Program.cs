// Starts the game as Unity would: registers the assets and scenes, loads the menu (the game's
// start) with the platform services of --platform editor (default) or android, then the scene
// named on the command line if another, then runs one command a line from standard input (see
// Commands.cs).
using System;
using UnityEngine;

namespace Host
{
    public static class Program
    {
        public static void Main(string[] args)
        {
            var platform = Array.IndexOf(args, "--platform");
            if (platform >= 0)
                Scenes.Platform = args[platform + 1];
            Start(args.Length > 0 && platform != 0 ? args[0] : "menu");
            string line;
            while ((line = Console.ReadLine()) != null && line.Trim() != "quit")
                Commands.Run(line);
        }

        /// <summary>Registers the assets and scenes, loads the menu, then the scene if another.</summary>
        public static void Start(string scene)
        {
            Assets.Register();
            Scenes.Register();
            Engine.LoadScene("menu");
            if (scene != "menu")
                Engine.LoadScene(scene);
        }
    }
}
