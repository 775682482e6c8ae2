/*
 * Drives the gameplay scene frame by frame to check the road: segments laid by the endless, story
 * and bonus pavers, pooled road elements, their parameters, collisions, senses and message
 * handling. Play loads gameplay and subscribes to the segment spawner before advancing frames, and
 * spawned records each laid segment length in order, so assertions compare whole sequences.
 * Several tests edit a prefab or a settings asset loaded from Resources before calling Play, so
 * the change is in place when instances are built from it. Live filters root objects by name
 * prefix and activeSelf, so only elements in use are counted.
 */
using System.Collections.Generic;
using System.Linq;
using GALDETRO.Core.Architecture;
using GALDETRO.Core.Architecture.ParametersTable;
using GALDETRO.Core.Architecture.WritableData;
using GALDETRO.Core.Architecture.Pool;
using GALDETRO.Core.Gameplay;
using GALDETRO.Core.Gameplay.HelperComponent;
using GALDETRO.Core.Gameplay.Model;
using GALDETRO.Core.Gameplay.Model.Player;
using GALDETRO.Core.Gameplay.RoadElement;
using GALDETRO.Test;
using Host;
using UnityEngine;
using Xunit;

namespace Game.Tests
{
    public class RoadTests : HostTest
    {
        /// <summary>
        /// Segment lengths in spawn order. xUnit builds a new test class instance for each test, so
        /// the list starts empty every time.
        /// </summary>
        private readonly List<float> spawned = new List<float>();

        /// <summary>Loads the gameplay scene, recording the length of each segment laid (seg 0: 30, seg 1: 20, seg 2: 10).</summary>
        private void Play(int frames = 1)
        {
            Run("scene gameplay");
            // The handler is attached after the scene command and before the frame command, so
            // every segment laid during the requested frames is recorded.
            Entry.Service.RoadSegment.Spawner.OnRoadSegmentSpawned += (data, position) => spawned.Add(data.Length);
            Run("frame " + frames);
        }

        /// <summary>
        /// Loads a road element prefab by id; tests that edit it do so before Play so that
        /// instances made from it carry the change.
        /// </summary>
        private static GameObject Prefab(int id)
        {
            return Resources.Load<GameObject>("RoadElements/RoadElement " + id);
        }

        /// <summary>
        /// Adds a Test_Log carrying the message, reuses or adds the component T, and wires T's
        /// member named eventField to the log's Log method. Each time that event is raised, the
        /// message is written to the output.
        /// </summary>
        private static T AddLogged<T>(GameObject prefab, string message, string eventField) where T : Component
        {
            var log = prefab.AddComponent<Test_Log>();
            Commands.SetMember(log, "logMessage", message);
            var component = prefab.GetComponent<T>() ?? prefab.AddComponent<T>();
            Commands.AddListener(Commands.GetMember(component, eventField), log, "Log", null);
            return component;
        }

        private static IEnumerable<GameObject> Live(string name)
        {
            // Prefix matching also catches names that extend the given text, and requiring
            // activeSelf leaves out inactive instances sitting in a pool.
            return Engine.Roots.Where(r => r.name.StartsWith(name) && r.activeSelf);
        }

        [Fact]
        public void PoolsFillAtRunStart()
        {
            Play();
            // After one frame the element pool must hold prototypes 0, 1 and 2.
            var pool = (MultiPrototypesPool<IRoadElementModel>)Entry.Service.RoadElement.RoadElementPool;
            Assert.True(new[] { 0, 1, 2 }.All(pool.ContainsPrototype));
            // Six RoadSegment roots must exist, counted whether active or not, since activeSelf is
            // not checked here.
            Assert.Equal(6, Engine.Roots.Count(r => r.name.StartsWith("RoadSegment")));
        }

        [Fact]
        public void EndlessRoadLaysLevelsHoldsAtTheBonusEntranceAndLoopsWithoutEnd()
        {
            // Over 420 frames the endless paver lays 30, 30, 20, 20, 10 and then nothing more, so
            // it holds at the bonus entrance until the exit is signalled.
            Play(420);
            Assert.Equal(new float[] { 30, 30, 20, 20, 10 }, spawned);

            // After the exit signals and 1200 frames, laying resumes with 30, 30, 20 repeated;
            // only the first 14 lengths are compared because the loop has no end.
            Run("call GameplayEntry/Road/ExitBonus SignalExitBonusScene Signal", "call GameplayEntry/Road/ExitBonus SignalExitBonusScene Signal", "frame 1200");
            Assert.Equal(new float[] { 30, 30, 20, 20, 10, 30, 30, 20, 30, 30, 20, 30, 30, 20 }, spawned.Take(14));
        }

        [Fact]
        public void StoryRoadLaysItsListOnceAndBonusRoadLaysAGroupThenTheExit()
        {
            // Setting mainRoadSegmentPaver on the GameplaySetting asset to the Story paver before
            // Play makes this run use that paver.
            Commands.SetMember(Resources.Load<GALDETRO.Core.Gameplay.Model.GameplaySetting>("ApplicationData/GameplaySetting"), "mainRoadSegmentPaver", Resources.Load<ScriptableObject>("Pavers/Story"));
            Play(600);
            Run("call GameplayEntry/Road/ExitBonus SignalExitBonusScene Signal", "frame 60");
            // Even after 600 frames and the exit signal, only 30, 20, 30 have been laid, so the
            // story list is laid once.
            Assert.Equal(new float[] { 30, 20, 30 }, spawned);

            // StartSpawn on the bonus paver lays one group segment of 20 within a frame, and the
            // exit segment of 10 follows within five more frames.
            Run("call GameplayEntry/Road BonusRoadSegmentPaver StartSpawn", "frame");
            Assert.Equal(new float[] { 30, 20, 30, 20 }, spawned);
            Run("frame 5");
            Assert.Equal(new float[] { 30, 20, 30, 20, 10 }, spawned);
        }

        [Fact]
        public void ElementsAppearInViewPlacedOnTheirSegmentAndReturnToThePoolWhenLeft()
        {
            var removed = 0;
            Play();
            // The removal counter is hooked after Play, so it counts removals from the alive
            // manager during the later frames.
            Entry.Service.RoadElement.AliveRoadElementManager.OnRoadElementGetRemoved += e => removed++;
            Run("frame 70");
            // At frame 70 exactly one active instance of element 0 exists, and it must be listed
            // by the alive manager.
            var obstacle = Assert.Single(Live("RoadElement 0"));
            Assert.Equal(15 + 10, obstacle.transform.position.x, 3);
            Assert.Contains(obstacle.GetComponent<RoadElementModel>(), Entry.Service.RoadElement.AliveRoadElementManager.GetEnumerable());

            Run("frame 240");
            // After 240 more frames some element must have been removed, and the tracked obstacle
            // must not be both active and more than 20 units behind the player's foot point.
            Assert.True(removed > 0);
            Assert.False(obstacle.activeSelf && obstacle.transform.position.x < Entry.Model.Player.Location.FootPoint.x - 20);
            // Between 2 and 4 element 0 roots may exist in total, active or pooled, so elements
            // that were left behind are reused rather than built anew.
            Assert.InRange(Engine.Roots.Count(r => r.name.StartsWith("RoadElement 0")), 2, 4);
        }

        [Fact]
        public void ParametersReachTheListenersAndAReusedElementIsReset()
        {
            // After 420 frames the Body of element 2 must carry scale 2 and countDownTime 0.5 from
            // its parameters.
            Play(420);
            var body = Live("RoadElement 2").First().transform.Find("Body");
            Assert.Equal(2, body.localScale.x);
            Assert.Equal(0.5f, Commands.GetMember(body.GetComponent<TimeTriggerRE>(), "countDownTime"));
            // The Body is moved off its origin before the element is pushed back into the pool.
            // The Spawn of id 2 that follows must come out with Body at zero and scale 1, so state
            // left on a reused element is reset.
            body.localPosition = new Vector3(3, 3, 0);
            Entry.Service.RoadElement.RoadElementPool.PushInstance(body.parent.GetComponent<RoadElementModel>());
            var reused = Entry.Service.RoadElement.RoadElementSpawner.Spawn(new RoadElementDataCommon(2, new RoadElementTransform { ScaleX = 1, ScaleY = 1 }, null, null), Entry.Service.RoadSegment.Pool.TakeInstance(true).RoadSegmentModel);
            Assert.Equal(Vector3.zero, ((Component)reused).transform.Find("Body").localPosition);
            Assert.Equal(1, ((Component)reused).transform.Find("Body").localScale.x);
        }

        [Fact]
        public void DesignerParameterTablesAreReadAndRoundTripped()
        {
            // Three components share one object, so the getters and the change listener all read
            // the same table.
            Run("add Table ParametersTable", "add Table ParameterGettersDemo", "add Table TestParametersTableChangeListener");
            // The table holds i = 3 and x = 1.5 as strings.
            Commands.SetMember(Engine.Find("Table").GetComponent<ParametersTable>(), "parameters", new List<ParametersTable.Parameter>
            {
                new ParametersTable.Parameter { key = "i", value = "3" }, new ParametersTable.Parameter { key = "x", value = "1.5" },
            });
            // ip and fp point at those keys. sp gets no key and falls back to its default "none",
            // and bp, left unset, reads False.
            Run("set Table ParameterGettersDemo ip.key i", "set Table ParameterGettersDemo fp.key x", "set Table ParameterGettersDemo sp.defaultValue none",
                "set Table TestParametersTableChangeListener x.key x");

            // Spaces are stripped before comparing, so spacing around the colon does not matter.
            Assert.Equal(new[] { "ip:3", "fp:1.5", "bp:False", "sp:none" }, Lines(Run("menu Table ParameterGettersDemo Show values")).Select(l => l.Replace(" ", "")));
            // The cloned copy is passed to the listener, which must move the object's local x to
            // 1.5, the value stored under key x.
            var copy = BinarySerializationHelper.Clone(new SerializableParametersTable(Engine.Find("Table").GetComponent<ParametersTable>()));
            Engine.Find("Table").GetComponent<TestParametersTableChangeListener>().OnParametersTableChanged(copy);
            Assert.Equal(1.5f, Engine.Find("Table").transform.localPosition.x);
        }

        [Fact]
        public void CollisionsWithThePlayerRaiseHitEventsAndDamage()
        {
            // The prefab for element 0 gets a logged OnHitPlayer event and a collision test
            // component before Play, so the instances built from it carry both.
            var obstacle = Prefab(0);
            AddLogged<RoadElementCommonEvents>(obstacle, "common hit", "OnHitPlayer");
            obstacle.AddComponent<TestRoadElementControllerCollision>();
            var damages = new List<DamageKindToPlayer>();
            Play();
            // Damage kinds are collected from the player's health event, which is subscribed only
            // after Play has loaded gameplay.
            Entry.Model.Player.Health.PlayerReceivedDamage += d => damages.Add(d.DamgeKind);

            // Within 150 frames, a collision must log the hit, the common hit event and a
            // KnockBack damage cast, and KnockBack must reach the health event.
            var output = Run("frame 150");
            Assert.Contains("Hit player", output);
            Assert.Contains("common hit", output);
            Assert.Contains("PlayerDamageCasterRE.CastDamageToPlayer: KnockBack", output);
            Assert.Contains(DamageKindToPlayer.KnockBack, damages);
            // No live element 1 may remain behind the player's foot point.
            Assert.DoesNotContain(Live("RoadElement 1"), p => p.transform.position.x < Entry.Model.Player.Location.FootPoint.x);

            // GreenPower is built inactive with a circle collider on layer 1 and moved to the live
            // obstacle's x before it is activated. It therefore starts at that obstacle, and a hit
            // on green power must be logged within two frames.
            Run("add GreenPower Transform", "active GreenPower false", "add GreenPower SimpleCircleCollider", "set GreenPower SimpleCircleCollider layer 1",
                "set GreenPower Transform position " + Live("RoadElement 0").First().transform.position.x + ",0", "active GreenPower true");
            Assert.Contains("Hit green power", Run("frame 2"));
        }

        [Fact]
        public void ElementsTakeMessagesExposeTagsAndWeakPointsAndSegmentsCount()
        {
            // The prefab is edited before Play: a handler for "Die" calls GoBackToPool on the
            // element's model, and the weak point offset is set to one unit up.
            var handler = Prefab(0).AddComponent<RoadElementMessageHandler>();
            Commands.SetMember(handler, "handlingMessage", "Die");
            Commands.AddListener(Commands.GetMember(handler, "onReceivedMessage"), Prefab(0).GetComponent<RoadElementModel>(), "GoBackToPool", null);
            Commands.SetMember(Prefab(0).GetComponent<RoadElementModel>(), "weakPointOffset", new Vector3(0, 1, 0));
            Play(70);
            var element = Live("RoadElement 0").First().GetComponent<IRoadElementModel>();

            // The weak point position is the element position plus that (0, 1, 0) offset.
            Assert.Equal(((Component)element).transform.position + Vector3.up, element.WeakPointPositionProvider.Position);
            Assert.True(element.Tags.Contains(RoadElementTag.Nothing));
            // "Freeze" is not the handled message, so the element stays active, while "Die" must
            // send it back to the pool and deactivate it.
            element.ReceiveMessage(new Message("Freeze"));
            Assert.True(element.ActiveSelf);
            element.ReceiveMessage(new Message("Die"));
            Assert.False(element.ActiveSelf);

            var segment = element.RoadSegmentModel;
            // Adding 3 and then subtracting 1 under the same key leaves 2.
            segment.AddToLocalTemporaryOutcome("coins", 3);
            segment.SubtractFromLocalTemporaryOutcome("coins", 1);
            Assert.Equal(2, segment.GetLocalTemporaryOutcome("coins"));
            Assert.Equal(30, segment.RoadSegmentData.Length);
            // This segment is 30 long, and its elements sort as the powerup id followed by ids 0,
            // 4 and 1.
            Assert.Equal(new[] { Assets.PowerupElementId, 0, 4, 1 }, segment.RoadSegmentData.SortedRoadElements.Select(e => e.ElementId));
        }

        [Fact]
        public void SensesFireOnceWhenThePlayerPassesComesNearOrRises()
        {
            // Element 0 logs "passed" and element 1 logs "near", with its sense distance default
            // set to 3.
            AddLogged<PlayerPassedTriggererRE>(Prefab(0), "passed", "playerPassed");
            var sense = AddLogged<PlayerSenseRE>(Prefab(1), "near", "inRangeEvent");
            Commands.SetMember(sense, "distanceParameter.defaultValue", 3f);
            Play();
            // The roadline sense uses Greater with a distance of 2 and logs "risen". Moving it to
            // y 3 after 200 frames takes it past 2.
            Run("add Roadline RoadlineSense", "set Roadline RoadlineSense comparisonType Greater", "set Roadline RoadlineSense triggeringDistance 2");
            Logged("Roadline", "RoadlineSense", "inRangeEvent", "risen");

            var output = Lines(Run("frame 200", "set Roadline Transform position 0,3", "frame 5"));
            // Each message must appear exactly once across all frames, so a sense fires once
            // rather than on every frame its condition holds.
            Assert.Equal(1, output.Count(l => l == "passed"));
            Assert.Equal(1, output.Count(l => l == "near"));
            Assert.Equal(1, output.Count(l => l == "risen"));
        }

        [Fact]
        public void TestLoadRoadElementsSpawnsItsTestSegment()
        {
            Play();
            // Segment carries both the model and the controller, and the controller's model
            // reference points at that same object. Loader is activated only after its reference
            // is wired; after 30 frames a live element 0 is expected at x 12.
            Run("add Segment RoadSegmentModel", "add Segment RoadSegmentController", "set Segment RoadSegmentController roadSegmentModel @Segment",
                "add Loader Transform", "active Loader false", "add Loader TestLoadRoadElements", "set Loader TestLoadRoadElements roadSegmentControllerEncapsulator @Segment",
                "active Loader true", "frame 30");

            Assert.Contains(Live("RoadElement 0"), e => e.transform.position.x == 12);
        }
    }
}
