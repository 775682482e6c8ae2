// Starts the game as Unity would: registers the assets and scenes, loads the first scene
// (default: menu), then runs one command a line from standard input (see Commands.cs).
using System;
using UnityEngine;

namespace Host
{
    public static class Program
    {
        public static void Main(string[] args)
        {
            var scene = args.Length > 0 ? args[0] : "menu";
            Assets.Register();
            Scenes.Register();
            Engine.LoadScene(scene);
            string line;
            while ((line = Console.ReadLine()) != null && line.Trim() != "quit")
                Commands.Run(line);
        }
    }
}
