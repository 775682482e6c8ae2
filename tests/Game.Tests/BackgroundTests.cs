/*
 * Drives the gameplay scene through host commands to check the scrolling backgrounds and the
 * position providers. Each test calls components by path with Run, advances frames, and then
 * compares material offsets, the model's background and tint, the visibility of the Forest and
 * Night backgrounds, a quad's scale, and the positions given by the providers. Together they check
 * that texture offsets follow camera travel by each layer's ratio, and that every way of choosing
 * a background makes it both the model's and the only one shown. They also check temporary
 * restore, non-repeating random choice, realtime tint, and positions taken from the player, from
 * transforms and from a curve.
 */
using System.Collections.Generic;
using System.Linq;
using GALDETRO.Core.Gameplay;
using GALDETRO.Core.Gameplay.Controller;
using GALDETRO.Core.Gameplay.Model.Player;
using Host;
using UnityEngine;
using Xunit;

namespace Game.Tests
{
    public class BackgroundTests : HostTest
    {
        private const string Backgrounds = "GameplayEntry/Background";

        public BackgroundTests() : base("gameplay")
        {
        }

        private static ScrollingBackground Background(string name)
        {
            return Engine.Find(Backgrounds + "/" + name).GetComponent<ScrollingBackground>();
        }

        /// <summary>
        /// The MeshRenderer stub creates its material on first read, so this reads the same
        /// material whose offsets the background writes.
        /// </summary>
        private static Material Material(string path)
        {
            return Engine.Find(Backgrounds + "/" + path).GetComponent<MeshRenderer>().material;
        }

        /// <summary>After a frame, the named background is the model's and the only one shown.</summary>
        private void AssertShown(string name)
        {
            Run("frame");
            Assert.Same(Background(name), Entry.Model.Background.ScrollingBackground);
            Assert.True(Background(name).SelfVisible);
            // Only two backgrounds are checked: whichever of Forest and Night is not named must be
            // hidden.
            Assert.False(Background(name == "Forest" ? "Night" : "Forest").SelfVisible);
        }

        private static Vector3 Position(string provider)
        {
            return Engine.Find("GameplayEntry/Providers/" + provider).GetComponent<PositionProvider>().Position;
        }

        [Fact]
        public void LayersScrollByTheirRatiosAsTheCameraMoves()
        {
            Run("call " + Backgrounds + "/ByReference SetBackgroundByReferenceInScene Set", "frame 10");
            var startX = Entry.Model.ActionCamera.FinalState.Position.x;
            var far = Material("Forest/Far").mainTextureOffset.x;
            var near = Material("Forest/Near").mainTextureOffset.x;
            // The offsets were read after the first 10 frames, so only the change during the next
            // 60 frames is compared against the camera's travel.
            Run("frame 60");
            var moved = Entry.Model.ActionCamera.FinalState.Position.x - startX;
            Assert.True(moved > 1);
            // The expected change is the camera's travel times the layer's ratio divided by 20;
            // for example, 10 units of travel shift the far layer (0.2) by 0.1 and the near layer
            // (0.5) by 0.25, checked to 4 decimal places.
            Assert.Equal(moved * 0.2f / 20, Material("Forest/Far").mainTextureOffset.x - far, 4);
            Assert.Equal(moved * 0.5f / 20, Material("Forest/Near").mainTextureOffset.x - near, 4);

            Run("call " + Backgrounds + " TestChangeBackground ChangeToBonusBackground", "frame");
            var x = Entry.Model.Background.CameraPositionX;
            Assert.Equal(Entry.Model.ActionCamera.FinalState.Position.x, x);
            // After the switch, Night's offsets equal the whole camera X times the ratio divided
            // by 20, not a difference: with x = 20, _MainTex (0.1) is 0.1 and _Layer1Tex (0.4) is
            // 0.4.
            Assert.Equal(x * 0.1f / 20, Material("Night").GetTextureOffset("_MainTex").x, 4);
            Assert.Equal(x * 0.4f / 20, Material("Night").GetTextureOffset("_Layer1Tex").x, 4);
        }

        [Fact]
        public void EachChooserShowsItsBackgroundAndTheModelHoldsIt()
        {
            Run("call " + Backgrounds + "/ByReference SetBackgroundByReferenceInScene Set");
            AssertShown("Forest");
            Run("call " + Backgrounds + " TestChangeBackground ChangeToBonusBackground");
            AssertShown("Night");
            Run("menu " + Backgrounds + " MultiBackgroundsController ChangeBackground");
            // The background chosen by the menu command is read from the controller's
            // currentBackground field through Commands.GetMember, and that background must be the
            // one shown.
            AssertShown(((Component)Commands.GetMember(Engine.Find(Backgrounds).GetComponent<MultiBackgroundsController>(), "currentBackground")).gameObject.name);

            // Forest is set first and the temporary background then shows Night; TryRestore must
            // bring back Forest, the background in place before it.
            Run("call " + Backgrounds + "/ByReference SetBackgroundByReferenceInScene Set", "call " + Backgrounds + "/Temporary TemporaryBackgroundSetter Set");
            AssertShown("Night");
            Run("call " + Backgrounds + "/Temporary TemporaryBackgroundSetter TryRestore");
            AssertShown("Forest");
        }

        [Fact]
        public void TemporaryBackgroundKeepsWhatReplacedIt()
        {
            // ByReference replaces the temporary background while it is active, so TryRestore
            // keeps Forest instead of going back to Night, and the tint ends as opaque white.
            Run("call " + Backgrounds + " TestChangeBackground ChangeToBonusBackground", "frame",
                "call " + Backgrounds + "/Temporary TemporaryBackgroundSetter Set", "call " + Backgrounds + "/ByReference SetBackgroundByReferenceInScene Set",
                "call " + Backgrounds + "/Temporary TemporaryBackgroundSetter TryRestore");
            AssertShown("Forest");
            Assert.Equal(new Color(1, 1, 1, 1), Entry.Model.Background.TintColor);
        }

        [Fact]
        public void RandomChoiceGoesThroughEveryBackgroundBeforeRepeating()
        {
            var chosen = new List<IScrollingBackground> { Entry.Model.Background.ScrollingBackground };
            for (var i = 0; i < 5; i++)
            {
                Run("call " + Backgrounds + " SetBackgroundRandom Set");
                chosen.Add(Entry.Model.Background.ScrollingBackground);
            }
            // The six backgrounds seen, starting with the initial one, are compared in pairs 0 and
            // 1, 2 and 3, 4 and 5, and each pair must differ.
            for (var i = 0; i < chosen.Count; i += 2)
                Assert.NotSame(chosen[i], chosen[i + 1]);
            AssertShown(chosen.Last() == (IScrollingBackground)Background("Forest") ? "Forest" : "Night");
        }

        [Fact]
        public void RealtimeTintKeepsTheModelTintWhileEnabled()
        {
            var blue = new Color(0.5f, 0.5f, 1, 1);
            var red = new Color(1, 0.5f, 0.5f, 1);
            // While the realtime setter is enabled, the tint is red right after the temporary Set
            // and blue after a frame and TryRestore; once the setter is disabled, the red from Set
            // remains even after a frame.
            Run("set " + Backgrounds + "/Tint BackgroundTintColorRealtimeSetter enabled true", "call " + Backgrounds + "/Temporary TemporaryBackgroundSetter Set");
            Assert.Equal(red, Entry.Model.Background.TintColor);
            Run("frame", "call " + Backgrounds + "/Temporary TemporaryBackgroundSetter TryRestore");
            Assert.Equal(blue, Entry.Model.Background.TintColor);

            Run("set " + Backgrounds + "/Tint BackgroundTintColorRealtimeSetter enabled false", "call " + Backgrounds + "/Temporary TemporaryBackgroundSetter Set", "frame");
            Assert.Equal(red, Entry.Model.Background.TintColor);
        }

        [Fact]
        public void QuadIsScaledToTheBackgroundCameraView()
        {
            Run("call " + Backgrounds + " TestChangeBackground ChangeToBonusBackground", "frame");
            var quad = Engine.Find(Backgrounds + "/Night").transform;
            // The quad is scaled to height 2 × orthographicSize and width height × aspect: the
            // stub camera's size of 5 gives 10 by 16/9 × 10, and size 3 after Scale gives 6 by
            // 16/9 × 6.
            Assert.Equal(new Vector3(16f / 9 * 10, 10, 1), quad.localScale);

            Run("set " + Backgrounds + " Camera orthographicSize 3", "call " + Backgrounds + "/Night ScaleToCameraSize Scale");
            Assert.Equal(new Vector3(16f / 9 * 6, 6, 1), quad.localScale);
        }

        [Fact]
        public void ProvidersGiveThePositionsTheirNamesSay()
        {
            // Seventy frames run first; afterwards, exactly one active root whose name starts with
            // "RoadElement 0" must exist for the obstacle check below.
            Run("frame 70");
            var location = Entry.Model.Player.Location;
            var foot = location.FootPoint;
            Vector3 a = new Vector3(5, 1, 0), b = new Vector3(8, 3, 0);
            Assert.Equal(new Vector3(1, 2, 3), Position("Constant"));
            Assert.Equal(a + Vector3.up, Position("Transform"));
            // Thirty samples of TransformRandom must give both points a and b and no other point.
            Assert.Equal(new[] { a, b }, Enumerable.Range(0, 30).Select(i => Position("TransformRandom")).Distinct().OrderBy(p => p.x));
            Assert.Equal(foot, Position("Player"));
            Assert.Equal(foot + new Vector3(0, 2, 0), Position("PlayerWithModifier"));
            Assert.Equal(location.WeakPoint, Position("PlayerWeakPoint"));
            Assert.Equal(location.CapeSlot.position, Position("PlayerCapeSlot"));
            // Roadline keeps the foot's x and z and sets y to 0.
            Assert.Equal(new Vector3(foot.x, 0, foot.z), Position("Roadline"));
            Assert.Equal(new Vector3(8, 0, 0), Position("QuadStretcherLeft"));
            var obstacle = Engine.Roots.Single(r => r.name.StartsWith("RoadElement 0") && r.activeSelf);
            Assert.Equal(obstacle.transform.position + Vector3.up, obstacle.GetComponent<PositionProvider>().Position);

            // PlayerThreeState gives the foot plus up normally, the foot plus down when flipped,
            // and the foot itself while the movement state is Flip.
            Assert.Equal(foot + Vector3.up, Position("PlayerThreeState"));
            location.Flipped = true;
            Assert.Equal(foot + Vector3.down, Position("PlayerThreeState"));
            location.MovementState = PlayerMovementState.Flip;
            Assert.Equal(foot, Position("PlayerThreeState"));
        }

        [Fact]
        public void YCurvePositionComesFromOneSampleOfItsOrigin()
        {
            for (var i = 0; i < 40; i++)
            {
                var p = Position("YCurveRandom");
                // The origin is picked by which side of 6.5, midway between the origin x values 5
                // and 8, the sample falls on; y must be origin y + (x − origin x + 1), so x = 5.5
                // from (5,1) gives y = 2.5.
                var origin = p.x < 6.5f ? new Vector3(5, 1, 0) : new Vector3(8, 3, 0);
                Assert.InRange(p.x, origin.x - 1, origin.x + 1);
                Assert.Equal(origin.y + (p.x - origin.x + 1), p.y, 4);
            }
        }
    }
}
