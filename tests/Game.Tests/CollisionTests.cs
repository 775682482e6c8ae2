/*
 * Checks the simple collision system through host commands and direct calls. Colliders report
 * enter and exit to a receiver, and layers decide which pairs interact, following the layer asset.
 * An out-of-range layer is reset to zero, and collider ids start at 1 with freed ids reused. A
 * horizontal ray returns the x positions where it crosses a rectangle. Tests that need collision
 * passes on frame commands add a SimpleCollisionSystemUpdater first.
 */
using System.Linq;
using GALDETRO.Core.Collision;
using UnityEngine;
using Xunit;

namespace Game.Tests
{
    public class CollisionTests : HostTest
    {
        /// <summary>A collider with a receiver whose enter and exit events log "touched" and "apart".</summary>
        private string AddReceivingCollider(string path, string collider, int layer)
        {
            // The object is deactivated while the collider, its receiver link and its layer are
            // set, then reactivated, so the collider becomes active with its settings already in
            // place. The enter and exit events each invoke a Test_Log, so each event adds one line
            // to Run's output.
            return Run(
                "add SimpleCollisionSystemUpdater SimpleCollisionSystemUpdater",
                "add " + path + " Transform",
                "active " + path + " false",
                "add " + path + " " + collider,
                "add " + path + " SimpleCollisionReceiver",
                "set " + path + " " + collider + " collisionReceiver @" + path,
                "set " + path + " " + collider + " layer " + layer,
                "active " + path + " true",
                "add Touched Test_Log",
                "set Touched Test_Log logMessage touched",
                "add Apart Test_Log",
                "set Apart Test_Log logMessage apart",
                "on " + path + " SimpleCollisionReceiver collsionEnterEvent Touched Test_Log Log",
                "on " + path + " SimpleCollisionReceiver collsionExitEvent Apart Test_Log Log");
        }

        [Fact]
        public void CollidersMovingTogetherAndApartRaiseEnterThenExit()
        {
            AddReceivingCollider("Player", "SimpleRectangleCollider", 0);
            // The element starts 10 units away, so the first frame prints nothing.
            Run("add Element SimpleCircleCollider", "set Element Transform position 10,0");
            // A collider made and destroyed inside a collision callback leaves the pass intact.
            Engine.Find("Player").GetComponent<SimpleCollisionReceiver>().OnCollisionEnter += (ours, theirs) => Object.Destroy(new GameObject("Spark").AddComponent<SimpleCircleCollider>().gameObject);

            Assert.Equal("", Run("frame"));
            // Moving the element to x 1 overlaps the player. Over two frames only one touched line
            // appears, so enter is reported once per contact, and moving away likewise gives a
            // single apart.
            Assert.Equal(new[] { "touched" }, Lines(Run("set Element Transform position 1,0", "frame", "frame")));
            Assert.Equal(new[] { "apart" }, Lines(Run("set Element Transform position 10,0", "frame", "frame")));
        }

        [Fact]
        public void LayersWithoutInteractionNeverCollide()
        {
            AddReceivingCollider("Player", "SimpleRectangleCollider", 0);
            // GreenPower sits on layer 1 at the player's position. The asset lets layer 0 collide
            // only with layer 2, so no enter line is printed.
            Run("add GreenPower Transform", "active GreenPower false", "add GreenPower SimpleCircleCollider", "set GreenPower SimpleCircleCollider layer 1", "active GreenPower true");

            Assert.Equal("", Run("frame 2"));
        }

        [Fact]
        public void InvalidLayerFallsBackToLayerZeroWithAWarning()
        {
            // Layer 40 lies beyond the asset's layers. On activation the collider prints a warning
            // and its layer reads 0.
            var output = Run("add Odd Transform", "active Odd false", "add Odd SimpleRectangleCollider", "set Odd SimpleRectangleCollider layer 40", "active Odd true");

            Assert.Contains("Layer is invalid. Change to LayerZero.", output);
            Assert.Equal("0", Lines(Run("show Odd SimpleRectangleCollider layer"))[0]);
        }

        [Fact]
        public void IdsStayUniqueAndAFreedIdIsReused()
        {
            // A, B and C receive ids 1, 2 and 3. After B is destroyed, D takes the freed 2 rather
            // than 4.
            Run("add A SimpleCircleCollider", "add B SimpleCircleCollider", "add C SimpleCircleCollider");
            Object.Destroy(Engine.Find("B"));
            Run("add D SimpleCircleCollider");

            var ids = new[] { "A", "C", "D" }.Select(p => Lines(Run("show " + p + " SimpleCircleCollider uniqueId"))[0]).ToArray();
            Assert.Equal(new[] { "1", "3", "2" }, ids);
        }

        [Fact]
        public void HorizontalRayReturnsTheHitPointsOnItsLayerOnly()
        {
            // A 4 by 1 rectangle centred at x 5 spans x 3 to 7. The wall's layer is never set
            // here.
            Run("add SimpleCollisionSystemUpdater SimpleCollisionSystemUpdater",
                "add Wall SimpleRectangleCollider",
                "set Wall SimpleRectangleCollider size 4,1",
                "set Wall Transform position 5,0",
                "frame");

            // Layer 2 collides with layers 0 and 1, and layer 0 only with layer 2. So the layer 2
            // ray hits the wall once, entering at 3 and leaving at 7, while the layer 0 ray finds
            // nothing.
            var hits = SimpleCollisionSystem.Instance.CastARay(2, new SimpleRay(SimpleRayDirection.Horizontal, Vector2.zero, 1, 10, 0, 0));
            var result = Assert.Single(hits);
            Assert.Equal(new[] { 3f, 7f }, result.CollisionPositions.Select(p => p.x));
            Assert.Equal(7f, result.FindMaxX());
            Assert.Empty(SimpleCollisionSystem.Instance.CastARay(0, new SimpleRay(SimpleRayDirection.Horizontal, Vector2.zero, 1, 10, 0, 0)));
        }

        [Fact]
        public void LayerNamesAndInteractionsComeFromTheAsset()
        {
            // The singleton answers from the layer asset. Layer 0 interacts with layer 2 only,
            // which is why CanCollide with layer 5 is false.
            var layers = SimpleCollisionLayerManager.Instance;

            Assert.Equal("Player", layers.GetLayerName(0));
            Assert.Equal("GreenPower", layers.GetLayerName(1));
            Assert.Equal(new[] { 2 }, layers.GetCollideLayers(0));
            Assert.Equal(new[] { 0, 1 }, layers.GetCollideLayers(2));
            Assert.False(layers.CanCollide(0, 5));
        }
    }
}
