/*
 * Runs the host and checks the application entry. The first test shows that starting from a scene
 * command leaves one entry object, reachable both through the generic singleton and through its
 * own Instance, with its services set. The other two tests show that the message popup displays
 * its texts, hides the cancel button in single-button mode, and reports a pressed button to its
 * callback exactly once.
 */
using System;
using System.IO;
using System.Linq;
using GALDETRO.Core;
using GALDETRO.Core.Architecture;
using UnityEngine;
using Xunit;

namespace Game.Tests
{
    public class ApplicationTests : HostTest
    {
        [Fact]
        public void StartLoadsTheMenuWhereOneApplicationEntryServesBothWays()
        {
            // Main reads its commands from standard input, so this scripted input loads the menu
            // scene and then quits, which lets Main return before the asserts run.
            Console.SetIn(new StringReader("scene menu\nquit\n"));
            Host.Program.Main(new string[0]);

            var entry = MonoBehaviourSingleton<ApplicationEntry>.Instance;
            Assert.NotNull(entry);
            Assert.Same(entry, ApplicationEntry.Instance);
            Assert.NotNull(entry.Service.QuestUpdater);
            Assert.NotNull(entry.Service.PlayerFinance);
            // Exactly one root object may be named ApplicationEntry, so starting the application
            // must not create a second entry.
            Assert.Single(Engine.Roots, r => r.name == "ApplicationEntry");
        }

        [Fact]
        public void PopupShowsItsTextsAndReportsTheButtonOnce()
        {
            Restart("menu");
            var results = new System.Collections.Generic.List<bool>();
            ApplicationEntry.Instance.Service.MessagePopup.ShowMessage("Title", "Message", "Yes", "No", true, results.Add);

            Assert.Equal("Title", Run("show ApplicationEntry/MessagePopup/Title Text text").Trim());
            Assert.Equal("No", Run("show ApplicationEntry/MessagePopup/CancelButton Text text").Trim());
            // PressOk after PressCancel must not add a second result, so the list is expected to
            // hold only the false reported by cancel.
            Run("call ApplicationEntry/MessagePopup MessagePopup PressCancel", "call ApplicationEntry/MessagePopup MessagePopup PressOk");

            Assert.Equal(new[] { false }, results);
            Assert.False(Engine.Find("ApplicationEntry/MessagePopup").activeSelf);
        }

        [Fact]
        public void SingleButtonPopupHidesCancelAndCallsBackOnOk()
        {
            Restart("menu");
            var called = 0;
            ApplicationEntry.Instance.Service.MessagePopup.ShowMessage("Ad", "Demo", "OK", false, () => called++);

            Assert.False(Engine.Find("ApplicationEntry/MessagePopup/CancelButton").activeSelf);
            Run("call ApplicationEntry/MessagePopup MessagePopup PressOk");

            Assert.Equal(1, called);
            // Unlike the two-button case, the test expects the popup to still be active after OK.
            Assert.True(Engine.Find("ApplicationEntry/MessagePopup").activeSelf);
        }
    }
}
