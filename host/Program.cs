// Starts the game as Unity would: registers the assets and scenes, loads the first scene
// (default: menu) with the platform services of --platform editor (default) or android, then
// runs one command a line from standard input (see Commands.cs).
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
            var scene = args.Length > 0 && platform != 0 ? args[0] : "menu";
            Assets.Register();
            Scenes.Register();
            Engine.LoadScene(scene);
            string line;
            while ((line = Console.ReadLine()) != null && line.Trim() != "quit")
                Commands.Run(line);
        }
    }
}
