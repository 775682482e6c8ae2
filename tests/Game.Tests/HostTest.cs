/*
 * Base class for xunit classes that run the game inside the Host engine. The constructor points
 * persistent data at a new temporary folder, sends Console output into a StringWriter and starts
 * the scene through Restart. Restart resets the engine and clears, by reflection, the game statics
 * listed here before starting the program again. Run feeds host command lines to Commands.Run and
 * returns only what they printed, using Capture's offset into the shared buffer. Dispose puts the
 * console back and resets the engine, and the assembly attribute stops classes running in parallel
 * over these process-wide objects.
 */
using System;
using System.IO;
using System.Reflection;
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
        /// <summary>
        /// The console in place before this instance redirected it; Dispose puts it back.
        /// </summary>
        private readonly TextWriter console = Console.Out;
        /// <summary>
        /// Holds everything printed during the whole test; Capture returns only the part written
        /// after its start.
        /// </summary>
        private readonly StringWriter output = new StringWriter();

        /// <summary>Static caches of the game that outlive a scene, as they outlive a play session.</summary>
        private static readonly (Type, string)[] statics =
        {
            (typeof(GALDETRO.Core.PlayerData.PlayerDataManager), "instance"),
            (typeof(GALDETRO.Core.Architecture.ScriptableObjectSingleton<GALDETRO.Core.MainMenu.DailyBonusDefinition>), "instance"),
            (typeof(GALDETRO.Core.Architecture.ScriptableObjectSingleton<GALDETRO.Core.GameData.CharactersManager>), "instance"),
            (typeof(GALDETRO.Core.Architecture.ScriptableObjectSingleton<GALDETRO.Core.GameData.CapesManager>), "instance"),
            (typeof(GALDETRO.Core.Architecture.ScriptableObjectSingleton<GALDETRO.Core.GameData.WeaponsManager>), "instance"),
            (typeof(GALDETRO.Core.Architecture.ScriptableObjectSingleton<GALDETRO.Core.GameData.PetsManager>), "instance"),
            (typeof(GALDETRO.Core.MainMenu.DailyBonusTrigger), "checkedAlready"),
            (typeof(GALDETRO.Core.Gameplay.GameplayEntry), "Loaded"),
            (typeof(GALDETRO.Core.Gameplay.GameplayEntry), "Unloaded"),
            (typeof(GALDETRO.Core.PlatformSpecific.PlatformSpecificServicesProvider), "services"),
            (typeof(GALDETRO.Core.Architecture.FirstWakeComponent), "wokenTypes"),
            (typeof(GALDETRO.Core.Gameplay.Model.GameplaySettingService), "currentGameplaySetting"),
            (typeof(GALDETRO.Core.Architecture.ScriptableObjectSingleton<GALDETRO.Core.GameData.PowerupsManager>), "instance"),
            (typeof(GALDETRO.Core.Architecture.ScriptableObjectSingleton<GALDETRO.Core.GameData.RevivalConfiguration>), "instance"),
            (typeof(GALDETRO.Core.Gameplay.RoadElement.RoadSegmentDataManagerProvider), "roadSegmentDataManager"),
            (typeof(GALDETRO.Core.Architecture.ScriptableObjectSingleton<GALDETRO.DevTool.LevelDesign.PlayerIllustrationConfiguration>), "instance"),
        };

        protected static GALDETRO.Core.Gameplay.IGameplayEntry Entry
        {
            // Looked up on every access, so it always gives the entry of the scene currently
            // loaded, even after a Restart.
            get { return GALDETRO.Core.Architecture.MonoBehaviourSingleton<GALDETRO.Core.Gameplay.IGameplayEntry>.Instance; }
        }

        protected HostTest(string scene = "empty")
        {
            // A new Guid folder per test instance keeps saved progress apart between tests;
            // Restart does not change it, so data saved before a restart is read back after it.
            Engine.PersistentDataPath = Path.Combine(Path.GetTempPath(), "galdetro-tests", Guid.NewGuid().ToString("N"));
            Console.SetOut(output);
            // Set before the first start, so the scene starts with the editor platform.
            Scenes.Platform = "editor";
            Restart(scene);
        }

        /// <summary>Starts the program again over the same data folder, as the host does.</summary>
        protected void Restart(string scene)
        {
            Engine.Reset();
            // Each listed field is looked up as private static; a name the type lacks makes
            // GetField return null and the next line throws.
            foreach (var (type, name) in statics)
            {
                var field = type.GetField(name, BindingFlags.Static | BindingFlags.NonPublic);
                // A HashSet<Type> is emptied in place and any other value is set to null, so the
                // next scene creates its singletons and caches again.
                if (field.GetValue(null) is System.Collections.Generic.HashSet<Type> set)
                    set.Clear();
                else
                    field.SetValue(null, null);
            }
            AndroidNativeStandIn.Reset();
            // Started only after all statics are cleared.
            Program.Start(scene);
        }

        /// <summary>Wires an inspector event to a Test_Log, on an object named after the message, that prints the message.</summary>
        protected string Logged(string path, string type, string field, string message)
        {
            // Creates an object named after the message, sets its Test_Log to print that message,
            // and wires it with the host's "on" command to the event field on path's component.
            return Run("add " + message + " Test_Log", "set " + message + " Test_Log logMessage " + message, "on " + path + " " + type + " " + field + " " + message + " Test_Log Log");
        }

        protected string Run(params string[] lines)
        {
            return Capture(() =>
            {
                // Lines run in order inside one capture, so the returned text spans all of them.
                foreach (var line in lines)
                    Commands.Run(line);
            });
        }

        /// <summary>What the game prints while the action runs.</summary>
        protected string Capture(Action action)
        {
            // The buffer's length before the action marks where its output begins.
            var start = output.GetStringBuilder().Length;
            action();
            return output.ToString().Substring(start);
        }

        protected static string[] Lines(string text)
        {
            // Splits on newlines, trims each piece and drops empty ones, so a stray "\r" or blank
            // line is removed.
            return text.Split('\n', StringSplitOptions.RemoveEmptyEntries | StringSplitOptions.TrimEntries);
        }

        public void Dispose()
        {
            Console.SetOut(console);
            // Resets the engine so the scene does not outlive the test.
            Engine.Reset();
        }
    }
}
