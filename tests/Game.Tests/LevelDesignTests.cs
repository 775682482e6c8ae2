/*
 * Checks the DevTool level design tools, such as segment and element designs, copy and clone
 * tools, segment managers, gizmo illustrators and small helpers, by building objects with host
 * commands in the default empty scene. Segment lays a RoadSegmentDesign of length 20 at x with
 * child RoadElementDesigns offset from it, and Data reads it back as RoadSegmentData. Elements
 * renders that data as sorted "id@x,y" strings, with positions relative to the segment. One test
 * carries a saved design through a RoadSegmentsManager and Resources into the gameplay scene to
 * check that the paver lays it.
 */
using System.Collections.Generic;
using System.Linq;
using GALDETRO.Core.Architecture;
using GALDETRO.Core.Collision;
using GALDETRO.Core.Gameplay;
using GALDETRO.Core.Gameplay.RoadElement;
using GALDETRO.DevTool;
using GALDETRO.DevTool.LevelDesign;
using Host;
using UnityEngine;
using Xunit;

namespace Game.Tests
{
    public class LevelDesignTests : HostTest
    {
        /// <summary>A segment design at x with elements (path, id, x, y) as children, built with host commands.</summary>
        private void Segment(string path, float x, params (string, int, float, float)[] elements)
        {
            // Every segment starts with length 20; callers change it afterwards where needed.
            Run("add " + path + " RoadSegmentDesign", "set " + path + " RoadSegmentDesign length 20", "set " + path + " Transform position " + x + ",0");
            // Each element is placed at world x + ex, so its offset from the segment is (ex, ey).
            foreach (var (name, id, ex, ey) in elements)
                Run("add " + path + "/" + name + " RoadElementDesign", "set " + path + "/" + name + " RoadElementDesign elementId " + id,
                    "set " + path + "/" + name + " Transform position " + (x + ex) + "," + ey);
        }

        private static RoadSegmentData Data(string path)
        {
            // Reads the data built from the design as it stands when called.
            return Engine.Find(path).GetComponent<RoadSegmentDesign>().EncapsulatedClass.GetRoadSegmentData();
        }

        private static IEnumerable<string> Elements(IRoadSegmentData data)
        {
            // Uses SortedRoadElements, so Src's A at 6 and B at 2 come out as "0@2,1" then
            // "1@6,0".
            return data.SortedRoadElements.Select(e => e.ElementId + "@" + e.RoadElementTransform.PositionX + "," + e.RoadElementTransform.PositionY);
        }

        [Fact]
        public void AnElementDesignIsExportedAndClonedOntoAnotherSegment()
        {
            Segment("SegA", 10, ("E", 2, 3, 1));
            Segment("SegB", 50, ("E", 0, 0, 0));
            // The source element gets scale (2,3,1), a parameter table with two entries, scale = 2
            // and time = 0.5, an exporter, and a clone tool pointed from SegA/E to SegB/E.
            Run("set SegA/E Transform localScale 2,3,1", "add SegA/E ParametersTable", "set SegA/E ParametersTable parameters new;new",
                "set SegA/E ParametersTable parameters.0.key scale", "set SegA/E ParametersTable parameters.0.value 2", "set SegA/E ParametersTable parameters.1.key time",
                "set SegA/E ParametersTable parameters.1.value 0.5", "add SegA/E TestRoadElementExporting",
                "add Tool CloneRoadElementDesig", "set Tool CloneRoadElementDesig sourceElement @SegA/E", "set Tool CloneRoadElementDesig sourceSegment @SegA",
                "set Tool CloneRoadElementDesig targetElement @SegB/E", "set Tool CloneRoadElementDesig targetSegment @SegB");

            // A 30° rotation about z, set on the transform directly.
            Engine.Find("SegA/E").transform.rotation = Quaternion.Euler(0, 0, 30);
            // Export prints nothing.
            Assert.Equal("", Run("menu SegA/E TestRoadElementExporting Export"));
            // The clone keeps the element's offset from its segment, so the offset (3,1) from SegA
            // at x 10 becomes 50 + 3 = 53 on SegB; scale, id 2, both keys and the first value are
            // copied too.
            Assert.Equal(new[] { "53,1,0", "2,3,1", "2", "scale;time", "2" }, Lines(Run("menu Tool CloneRoadElementDesig Clone", "show SegB/E Transform position",
                "show SegB/E Transform localScale", "show SegB/E RoadElementDesign ElementId", "show SegB/E ParametersTable Keys", "show SegB/E ParametersTable parameters.0.value")));
            // Rotation is carried over as well.
            Assert.Equal(30, Engine.Find("SegB/E").transform.rotation.eulerAngles.z, 3);
        }

        [Fact]
        public void ASegmentDesignIsClonedWithItsElements()
        {
            Segment("Src", 10, ("A", 1, 6, 0), ("B", 0, 2, 1));
            Segment("Dst", 100, ("Old", 2, 1, 1));
            // The source length becomes 30 before cloning, so length is checked as copied rather
            // than as a shared default.
            Run("set Src RoadSegmentDesign length 30", "add Tool CloneRoadSegment", "set Tool CloneRoadSegment sourceRoadSegment @Src",
                "set Tool CloneRoadSegment targetRoadSegment @Dst", "menu Tool CloneRoadSegment CLone");

            // The target's old child is removed, not kept alongside the clones.
            Assert.Null(Engine.Find("Dst/Old"));
            Assert.Equal(new[] { "0@2,1", "1@6,0" }, Elements(Data("Dst")));
            Assert.Equal(30, Data("Dst").Length);
            Assert.True(Engine.Find("Dst").GetComponent<RoadSegmentDesign>().Dirty);
            // The first cloned element sits at Dst's x 100 plus B's offset 2, keeping y 1.
            Assert.Equal(new Vector3(102, 1, 0), Engine.Find("Dst").GetComponentsInChildren<RoadElementDesign>()[0].transform.position);
        }

        [Fact]
        public void ASavedSegmentDesignIsLaidByTheGamesPaver()
        {
            // Elements are created out of x order, so the sorted output shows they are reordered.
            Segment("Seg", 10, ("A", 1, 8, 0), ("B", 0, 4, 0));
            Run("add Data RoadSegmentsManager");
            var manager = Engine.Find("Data").GetComponent<RoadSegmentsManager>();
            // Saved under id 9; id 8 was never saved and reads back as null.
            manager.SaveRoadSegmentData(9, Data("Seg"));
            Assert.Equal(Elements(Data("Seg")), Elements(manager.GetRoadSegmentData(9)));
            Assert.Null(manager.GetRoadSegmentData(8));

            // The editor's export into Resources, where the game's RoadSegmentDataManager reads segments.
            Engine.RegisterAsset("RoadSegments/RoadSegment 9", new TextAsset(manager.GetRoadSegmentDesignInfo(9).SerializedRoadSegmentData));
            // The Story paver is limited to segment 9 and made the gameplay setting's main paver,
            // so the run lays only this design.
            var story = Resources.Load<ScriptableObject>("Pavers/Story");
            Commands.SetMember(story, "roadSegmentIds", new List<int> { 9 });
            Commands.SetMember(Resources.Load<GALDETRO.Core.Gameplay.Model.GameplaySetting>("ApplicationData/GameplaySetting"), "mainRoadSegmentPaver", story);
            var laid = new List<IRoadSegmentData>();
            Run("scene gameplay");
            // Subscribed after the scene loads, because Instance is the new scene's entry.
            MonoBehaviourSingleton<IGameplayEntry>.Instance.Service.RoadSegment.Spawner.OnRoadSegmentSpawned += (data, position) => laid.Add(data);
            Run("frame 70");

            // Within 70 frames exactly one segment is laid, with the saved elements in sorted
            // order.
            Assert.Equal(new[] { "0@4,0", "1@8,0" }, Elements(Assert.Single(laid)));
            Assert.Equal(20, laid[0].Length);
            // Element 0 at offset 4 appears active at x 19, written as 15 + 4.
            Assert.Contains(Engine.Roots, r => r.name.StartsWith("RoadElement 0") && r.activeSelf && r.transform.position.x == 15 + 4);
        }

        [Fact]
        public void CopyCopiesEachDesignInfoInTheRangeWithItsIdShiftedAndShared()
        {
            // The source holds three design infos, the target none, and the tool copies the range
            // 1 to 3.
            Run("add Raldavex RoadSegmentsManager", "set Raldavex RoadSegmentsManager roadSegmentsInfo new;new;new", "add Torralio RoadSegmentsManager",
                "add Tool RoadSegmentsManagerCopy", "set Tool RoadSegmentsManagerCopy aRaldavex @Raldavex", "set Tool RoadSegmentsManagerCopy aTorraLio @Torralio",
                "set Tool RoadSegmentsManagerCopy startIndex 1", "set Tool RoadSegmentsManagerCopy endIndex 3");
            // Ids 1, 3 and 4 are stored at indexes 0 to 2.
            var ids = new[] { 1, 3, 4 };
            for (var i = 0; i < ids.Length; i++)
                Run("set Raldavex RoadSegmentsManager roadSegmentsInfo." + i + ".roadSegmentId " + ids[i], "set Raldavex RoadSegmentsManager roadSegmentsInfo." + i + ".name n" + ids[i]);

            Run("menu Tool RoadSegmentsManagerCopy Copy");
            // The range is applied to ids, inclusive at both ends: ids 1 and 3 are copied and 4 is
            // not, whereas indexes 1 to 3 would have picked 3 and 4; each copy is renamed to id +
            // 200, keeps its name and is marked shared.
            Assert.Equal(new[] { (201, "n1", true), (203, "n3", true) },
                Engine.Find("Torralio").GetComponent<RoadSegmentsManager>().RoadSegmentsInfo.Select(i => (i.RoadSegmentId, i.Name, i.SharedSegment)));
        }

        [Fact]
        public void ATextAssetChangesInPlayModeOnceTheAssetDatabaseRefreshes()
        {
            // Registered under a Resources path so the tool's field can take it as an asset
            // reference.
            Engine.RegisterAsset("Texts/Note", new TextAsset("old"));
            Run("add Tool ChangeTextAssetInPlayMode", "set Tool ChangeTextAssetInPlayMode textAsset asset:Texts/Note", "set Tool ChangeTextAssetInPlayMode newText fresh text");

            // LogText prints the text: ChangeAsset with refresh off still leaves "old", and only
            // after refresh is set does the next ChangeAsset show "fresh text".
            Assert.Equal(new[] { "old", "old", "fresh text" }, Lines(Run("call Tool ChangeTextAssetInPlayMode LogText", "call Tool ChangeTextAssetInPlayMode ChangeAsset",
                "call Tool ChangeTextAssetInPlayMode LogText", "set Tool ChangeTextAssetInPlayMode refresh true", "call Tool ChangeTextAssetInPlayMode ChangeAsset",
                "call Tool ChangeTextAssetInPlayMode LogText")));
        }

        [Fact]
        public void ThePlayerIllustrationIsDrawnOnceAColliderIsSetElseItsErrorIsLogged()
        {
            // Ghost at (4,1); the collider has offset (0,0.5) and size (1,2).
            Run("add Ghost TestDrawPlayerIllustrator", "set Ghost Transform position 4,1", "add Player SimpleRectangleCollider",
                "set Player SimpleRectangleCollider offset 0,0.5", "set Player SimpleRectangleCollider size 1,2");
            // With no collider configured, only the error is printed and nothing is drawn.
            Assert.Equal("PlayerIllustrationConfiguration: no player collider is set.", Run("call Ghost TestDrawPlayerIllustrator OnDrawGizmos").Trim());
            Assert.Empty(Engine.DrawnGizmos);

            // The collider is assigned to the configuration's colliderConfig field through
            // SetMember.
            Commands.SetMember(PlayerIllustrationConfiguration.Instance, "colliderConfig", Engine.Find("Player").GetComponent<SimpleRectangleCollider>());
            Engine.SendMessage(Engine.Find("Ghost").GetComponent<GALDETRO.Test.TestDrawPlayerIllustrator>(), "OnDrawGizmos");
            // The cube is centred at Ghost plus the collider offset, (4,1) + (0,0.5) = (4,1.5),
            // with the collider's size.
            Assert.Equal(new[] { "WireCube 4,1.5,0 1,2,0" }, Engine.DrawnGizmos);
        }

        [Fact]
        public void ARectangleGizmoIsDrawnAtItsTarget()
        {
            // Target at (2,3), offset (1,0), size (4,2).
            Run("add Target Transform", "set Target Transform position 2,3", "add Box RectangleGizmosIllustrator", "set Box RectangleGizmosIllustrator targetTransform @Target",
                "set Box RectangleGizmosIllustrator offset 1,0", "set Box RectangleGizmosIllustrator size 4,2");
            Engine.SendMessage(Engine.Find("Box").GetComponent<GALDETRO.DevTool.SceneViewUtility.RectangleGizmosIllustrator>(), "OnDrawGizmos");
            // The centre is target plus offset, (3,3).
            Assert.Equal(new[] { "WireCube 3,3,0 4,2,0" }, Engine.DrawnGizmos);
        }

        [Fact]
        public void ToggleOfAnObjectReachesEachListenerOnceAndOnlyAwayFromItsSnapshot()
        {
            Run("add Box GameObjectActiveChangeDetector");
            var senders = new List<object>();
            ChangeDetectedEventHandler listener = sender => senders.Add(sender);
            var detector = Engine.Find("Box").GetComponent<GameObjectActiveChangeDetector>();
            // The same listener is added twice; the duplicate check keeps one.
            detector.AddListenerWithDulicationCheck(listener);
            detector.AddListenerWithDulicationCheck(listener);

            // Deactivated then activated again.
            Run("active Box false", "active Box true");
            // One call only: the change to inactive is reported, and the return to the snapshot's
            // active state is not.
            Assert.Equal(new object[] { Engine.Find("Box") }, senders);
        }

        [Fact]
        public void DeltaPositionSyncFollowsItsSourceAndGlidesToANewOne()
        {
            // Sync follows A/Object relative to anchor A; the tool switches it to B and B/Object
            // over one second.
            Run("add A Transform", "add A/Object Transform", "set A/Object Transform position 1,0", "add B Transform", "set B Transform position 5,5",
                "add B/Object Transform", "set B/Object Transform position 5,8", "add Sync DeltaPositionSync", "set Sync DeltaPositionSync sourceAnchor @A",
                "set Sync DeltaPositionSync sourceObject @A/Object", "add Tool Test_DeltaPositionSyncChangeSource", "set Tool Test_DeltaPositionSyncChangeSource deltaPositionSync @Sync",
                "set Tool Test_DeltaPositionSyncChangeSource sourceAnchor @B", "set Tool Test_DeltaPositionSyncChangeSource sourceObject @B/Object",
                "set Tool Test_DeltaPositionSyncChangeSource transitionDuration 1", "frame", "set A Transform position 1,0", "frame");
            // Moving the anchor A carries its child A/Object with it, so their offset does not
            // change and Sync stays at the origin.
            Assert.Equal(Vector3.zero, Engine.Find("Sync").transform.position);

            // The offset goes from A's (2,0) to B's (0,3): halfway after half a second, then all the way.
            Run("set A/Object Transform position 3,0", "frame", "menu Tool Test_DeltaPositionSyncChangeSource Change", "frame 30");
            // After 30 frames Sync is at (0, 1.5).
            Assert.Equal((0f, 1.5f), Rounded(Engine.Find("Sync").transform.position));
            Run("frame 40");
            // After 40 more frames, past the one-second transition, it rests at (-1, 3).
            Assert.Equal((-1f, 3f), Rounded(Engine.Find("Sync").transform.position));
        }

        private static (float, float) Rounded(Vector3 v)
        {
            // Rounds to three decimals so float tuples can be compared exactly.
            return ((float)System.Math.Round(v.x, 3), (float)System.Math.Round(v.y, 3));
        }
    }
}
