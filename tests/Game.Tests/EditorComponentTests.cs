/*
 * Exercises small helper components through host commands and reads results from the printed Run
 * output. The helpers covered are log components, tag-mask subset comparison and a permutation
 * list. They also include a lifetime object kept per id across scenes, named and indexed action
 * groups, and transform parent and root setters.
 */
using System.Linq;
using UnityEngine;
using Xunit;

namespace Game.Tests
{
    public class EditorComponentTests : HostTest
    {
        [Fact]
        public void LogComponentsPrintTheirMessages()
        {
            // TestGALDETROLog prints its fixed text as soon as it is added, with no call.
            Assert.Equal("hello", Run("add Box Test_Log", "set Box Test_Log logMessage hello", "call Box Test_Log Log").Trim());
            Assert.Equal("asgbd", Run("add Awake TestGALDETROLog").Trim());
        }

        [Fact]
        public void ElementTagsCompareAsSubsets()
        {
            // Mask 1 is bit 0 only, which mask 3 (bits 0 and 1) contains, so Compare prints True.
            // Mask 5 adds bit 2, which 3 lacks, so it prints False.
            Run("add Tags TestElementTags", "set Tags TestElementTags rt1.tagsMask 3", "set Tags TestElementTags rt2.tagsMask 1");
            Assert.Equal("True", Run("menu Tags TestElementTags Compare").Trim());

            Run("set Tags TestElementTags rt2.tagsMask 5");
            Assert.Equal("False", Run("menu Tags TestElementTags Compare").Trim());
        }

        [Fact]
        public void PermutationListHandsOutEveryIndexOncePerRound()
        {
            Run("add Permutation TestPermutationList", "menu Permutation TestPermutationList Init");

            // Each of three rounds in a row prints the indices 0 to 4 exactly once. Sorting before
            // the comparison ignores their shuffled order.
            for (var round = 0; round < 3; round++)
            {
                var printed = Lines(Run("menu Permutation TestPermutationList Print")).Select(int.Parse).OrderBy(i => i);
                Assert.Equal(Enumerable.Range(0, 5), printed);
            }
        }

        [Fact]
        public void LifeTimeObjectKeepsTheFirstObjectOfAnIdAcrossScenes()
        {
            Run("add First Test_LifeTimeObject");
            var id = Run("show First Test_LifeTimeObject id").Trim();
            // Second is configured while inactive so that it carries First's id before it wakes.
            // On activation it is removed because the id is taken, and First survives a switch to
            // the empty scene.
            Run("add Second Transform", "active Second false", "add Second Test_LifeTimeObject", "set Second Test_LifeTimeObject id " + id, "active Second true");

            Assert.Null(Engine.Find("Second"));
            Run("scene empty");
            Assert.NotNull(Engine.Find("First"));
        }

        [Fact]
        public void ActionGroupsAreInvokedByNameAndById()
        {
            Run("add Jumped Test_Log", "set Jumped Test_Log logMessage jumped",
                "add Dived Test_Log", "set Dived Test_Log logMessage dived",
                "add Invoker ActionGroupInvoker",
                "set Invoker ActionGroupInvoker actionGroups new;new",
                "set Invoker ActionGroupInvoker actionGroups.0.name jump",
                "set Invoker ActionGroupInvoker actionGroups.1.name dive",
                "on Invoker ActionGroupInvoker actionGroups.0.actions Jumped Test_Log Log",
                "on Invoker ActionGroupInvoker actionGroups.1.actions Dived Test_Log Log");

            // An unknown name prints nothing. An id past the two groups raises
            // ArgumentOutOfRangeException, which the host reports as an error line.
            Assert.Equal("dived", Run("call Invoker ActionGroupInvoker InvokeActionGroupByName dive").Trim());
            Assert.Equal("", Run("call Invoker ActionGroupInvoker InvokeActionGroupByName fly"));
            Assert.Equal("jumped", Run("call Invoker ActionGroupInvoker InvokeActionGroupById 0").Trim());
            Assert.StartsWith("error: ArgumentOutOfRangeException", Run("call Invoker ActionGroupInvoker InvokeActionGroupById 2"));
        }

        [Fact]
        public void ParentAndRootSettersReparentKeepingWorldOrLocalPlacement()
        {
            Run("add Left Transform", "set Left Transform position -5,0",
                "add Right Transform", "set Right Transform position 5,0",
                "add Item Transform", "set Item Transform position 1,1",
                "add Setter TransformParentSetter",
                "set Setter TransformParentSetter targetTransform @Item",
                "set Setter TransformParentSetter parentsList @Left;@Right");

            // Shown positions are world positions. SetParent keeps Item's world point 1,1 under
            // Right at 5,0, so its local offset becomes -4,1.
            Run("call Setter TransformParentSetter SetParent 1");
            Assert.Equal("1,1,0", Run("show Right/Item Transform position").Trim());

            // This setter keeps the local offset -4,1, so under Left at -5,0 the world point
            // becomes -9,1.
            Run("call Setter TransformParentSetter SetParentWithoutChangingTransform 0");
            Assert.Equal("-9,1,0", Run("show Left/Item Transform position").Trim());

            // SetToRoot keeps the world point.
            Run("call Setter TransformParentSetter SetToRoot");
            Assert.Equal("-9,1,0", Run("show Item Transform position").Trim());

            // A TransformRootSetter moves its object to the root when added. Detached started at
            // Right's origin and keeps world 5,0.
            Run("add Right/Detached TransformRootSetter");
            Assert.Equal("5,0,0", Run("show Detached Transform position").Trim());
        }
    }
}
