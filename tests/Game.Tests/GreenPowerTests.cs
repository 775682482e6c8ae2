/*
 * Checks green power objects, pooling exploders and the Cyclope bot's laser in the host's gameplay
 * scene, driving it with HostTest's Run and frame commands. Every test starts from the gameplay
 * scene after one frame. Spawn places road elements straight through the element spawner on a
 * freshly pooled segment, and Roots finds pool instances by their clone names. Each assertion is
 * tied to how many frames have run since the previous check, so changing a frame count changes
 * what the scene is expected to show.
 */
using System.Collections.Generic;
using System.Linq;
using GALDETRO.Core.Gameplay;
using GALDETRO.Core.Gameplay.Explosion;
using GALDETRO.Core.Gameplay.GreenPower;
using GALDETRO.Core.Gameplay.HelperComponent;
using GALDETRO.Core.Gameplay.RoadElement;
using GALDETRO.Core.Gameplay.RoadElement.ElementImplementation;
using GALDETRO.Test;
using Host;
using UnityEngine;
using UnityEngine.Events;
using Xunit;

namespace Game.Tests
{
    public class GreenPowerTests : HostTest
    {
        /// <summary>
        /// Menu command on the loader under GameplayEntry/Service/GreenPower; the tests below show
        /// each run leaving one more DemoGreenPower clone taken from the green power pool.
        /// </summary>
        private const string Take = "menu GameplayEntry/Service/GreenPower DemoGrenPowerObjectLoader Take";

        public GreenPowerTests() : base("gameplay")
        {
            // One frame after loading, so every test body starts with the scene past its first
            // update.
            Run("frame");
        }

        /// <summary>Spawns an element at x, off any segment: 1 a pickup, 4 a Cyclope bot tagged Enemy, 0 an obstacle.</summary>
        private static GameObject Spawn(int id, float x)
        {
            // Unit scale keeps the element's size as designed; only its x varies between callers.
            var data = new RoadElementDataCommon(id, new RoadElementTransform { PositionX = x, ScaleX = 1, ScaleY = 1 }, null, null);
            // A pooled segment with an empty element list gives the spawner a segment model to
            // attach to without laying any other elements.
            var segment = Entry.Service.RoadSegment.Pool.TakeInstance(true);
            segment.SetData(new RoadSegmentData(1, 10, 0, new List<RoadElementDataCommon>()), Vector2.zero);
            // The spawner's result is cast to Component only to reach its GameObject.
            return ((Component)Entry.Service.RoadElement.RoadElementSpawner.Spawn(data, segment.RoadSegmentModel)).gameObject;
        }

        private static GameObject[] Roots(string name)
        {
            // Unity appends "(Clone)" to instantiated prefabs, so this matches instances of the
            // named prefab among the scene roots only, not children.
            return Engine.Roots.Where(r => r.name == name + "(Clone)").ToArray();
        }

        [Fact]
        public void AFilledWeaponFiresHomingBulletsAtTheBotForItsEffectTimeThenTheGunStops()
        {
            // Each entry pairs the name of the element that was hit with the green power object
            // that hit it.
            var hits = new List<(string, IGreenPowerObject)>();
            // Subscribing on OnNewRoadElement hooks every element spawned from now on, including
            // the level's bot.
            Entry.Service.RoadElement.AliveRoadElementManager.OnNewRoadElement += e => e.OnHitGreenPower += g => hits.Add((((Component)e).gameObject.name, g));
            // After 99 frames the weapon is forced full and Ability is pressed, which shows the
            // weapon skill's gun.
            Run("frame 99", "set GameplayEntry/Model WeaponModel FillProgress 1", "call GameplayEntry/Model MainInputModel DispatchStateChange Ability Down");
            var gun = Engine.Find("WeaponSkill0(Clone)/Gun");
            Assert.True(gun.activeInHierarchy);

            Run("frame 60");
            // The bot is the level's element 4, whose name carries two clone suffixes.
            Assert.Contains(hits, h => h.Item1 == "RoadElement 4(Clone)(Clone)" && h.Item2 is FireCoreBullet);
            // Exactly one bullet instance exists, and it is inactive again after its hit.
            Assert.False(Assert.Single(Roots("FireCoreBullet")).activeSelf);
            // 60 + 125 = 185 frames after the press the gun is still out; 15 frames later it is
            // gone, so the effect ends between those two checks.
            Run("frame 125");
            Assert.True(gun.activeInHierarchy);
            Run("frame 15");
            Assert.False(gun.activeSelf);
            // Once the gun stops, 300 more frames must add no hit at all.
            var count = hits.Count;
            Run("frame 300");
            Assert.Equal(count, hits.Count);
        }

        [Fact]
        public void ABulletWhoseTargetLeavesReportsTheMissOnce()
        {
            // A Test_Log object that prints "missed" when its Log method runs.
            Run("add Log Test_Log", "set Log Test_Log logMessage missed");
            var prototype = Resources.Load<GameObject>(Assets.FireCoreBulletPrefab).GetComponent<FireCoreBullet>();
            // A fresh UnityEvent on the prototype leaves only the listener added next, so exactly
            // one line per miss is printed.
            Commands.SetMember(prototype, "onMissedTarget", new UnityEvent());
            Commands.AddListener(Commands.GetMember(prototype, "onMissedTarget"), Engine.Find("Log").GetComponent<Test_Log>(), "Log", null);
            // Element 4 at x 10 serves as the bullet's target.
            var target = Spawn(4, 10).GetComponent<RoadElementModel>();

            ((FireCoreBullet)Entry.Service.GreenPower.GreenPowerManager.TakeGreenPowerObject(prototype)).Activate(Vector3.zero, target);
            // Returning the target to its pool right after activation is what makes the bullet
            // lose it.
            target.GoBackToPool();
            // Assert.Single over five frames shows the miss is reported once, not once per frame.
            Assert.Single(Lines(Run("frame 5")), "missed");
        }

        [Fact]
        public void GreenPowerGoesBackToItsPoolOnceItHasLeftTheViewToTheRight()
        {
            // Activated at x 40 and run one frame, the object is already inactive and marked
            // InPool.
            Run(Take, "call DemoGreenPower(Clone) DemoGreenPower Activate 40,0", "frame");
            var greenPower = Assert.Single(Roots("DemoGreenPower"));
            Assert.False(greenPower.activeSelf);
            Assert.True(((IGreenPowerObject)greenPower.GetComponent<GreenPowerObject>()).InPool);

            // At x 5 it is still active after ten frames.
            Run(Take, "call DemoGreenPower(Clone) DemoGreenPower Activate 5,0", "frame 10");
            // Still a single root: the second Take reused the pooled instance instead of creating
            // another.
            Assert.True(Assert.Single(Roots("DemoGreenPower")).activeSelf);
        }

        [Fact]
        public void DemoLoaderTakesGreenPowerObjectsFromThePool()
        {
            // Two takes before any return give two distinct instances.
            Run(Take, Take);
            var taken = Roots("DemoGreenPower").Select(r => (IGreenPowerObject)r.GetComponent<GreenPowerObject>()).ToArray();
            Assert.Equal(2, taken.Length);
            Assert.All(taken, g => Assert.False(g.InPool));
            // Both report the service's pool as their own.
            Assert.All(taken, g => Assert.Same(Entry.Service.GreenPower.Pool, g.Pool));

            ((GreenPowerObject)taken[0]).GoBackToPool();
            ((GreenPowerObject)taken[0]).GoBackToPool();
            // Returned twice but pooled once: of the next two takes one reuses it and one creates
            // a new instance, giving 3 roots; had it been pooled twice, both takes would reuse it
            // and leave 2.
            Run(Take, Take);
            Assert.Equal(3, Roots("DemoGreenPower").Length);
        }

        [Fact]
        public void PoolingExplodersExplodeAtTheirPositionAndTheElementGoesBackToItsPool()
        {
            // The exploder takes its position from its own transform, placed at (3,2).
            Run("add Exploder TransformPositionProvider", "set Exploder TransformPositionProvider targetTransform @Exploder", "set Exploder Transform position 3,2",
                "add Exploder PoolingExploder", "set Exploder PoolingExploder positionProvider @Exploder:TransformPositionProvider");
            // SetMember assigns the explosionPrototype field, which no set command here fills.
            Commands.SetMember(Engine.Find("Exploder").GetComponent<PoolingExploder>(), "explosionPrototype", Resources.Load<GameObject>(Assets.ExplosionPrefab).GetComponent<ExplosiveObject>());

            // Explode, then one frame for the explosion to appear.
            Run("menu Exploder PoolingExploder Explode", "frame");
            var explosion = Assert.Single(Roots("Explosion"));
            Assert.True(explosion.activeSelf);
            Assert.Equal(new Vector3(3, 2, 0), explosion.transform.position);
            // After 30 frames the explosion has deactivated.
            Run("frame 30");
            Assert.False(explosion.activeSelf);

            // Bot element 4 at x 6, which carries a PoolingExploderRE.
            var bot = Spawn(4, 6);
            // ExplodeAndGoBackToPool deactivates the bot and marks it InPool in the same call,
            // with no frame run.
            bot.GetComponent<PoolingExploderRE>().ExplodeAndGoBackToPool();
            Assert.False(bot.activeSelf);
            Assert.True(((IRoadElementModel)bot.GetComponent<RoadElementModel>()).InPool);
            // The same explosion object is reused and reactivated, now at the bot's x of 6.
            Assert.Same(explosion, Assert.Single(Roots("Explosion")));
            Assert.True(explosion.activeSelf);
            Assert.Equal(6, explosion.transform.position.x);
        }

        [Fact]
        public void TheBotsLaserGrowsAsThePlayerNearsItAndStopsAtTheObstacleOnItsRay()
        {
            // The level's element 4 and its Laser and LaserTip children.
            const string bot = "RoadElement 4(Clone)(Clone)";
            // After 109 frames the laser's Left is still 0.
            Run("frame 109");
            Assert.Equal("0", Run("show \"" + bot + "/Laser\" QuadStretcher Left").Trim());

            Run("frame 30");
            var laser = Engine.Find(bot + "/Laser").GetComponent<QuadStretcher>();
            // Thirty frames on, the reach is capped at 30 by CurrentMaxLeft.
            Assert.Equal(30, laser.GetComponent<CyclopeBotLaserStretcherRE>().CurrentMaxLeft);
            // The laser is only part grown: 32.4 − 25.5 = 6.9, within three decimals.
            Assert.Equal(32.4f - 25.5f, laser.Left, 3);
            Assert.True(Engine.Find(bot + "/LaserTip").activeSelf);

            // Twenty frames later Left has reached the cap of 30 and stops there.
            Run("frame 20");
            Assert.Equal(30, laser.Left);
            // The quad's world width matches its Left of 30.
            Assert.Equal(30, laser.transform.lossyScale.x, 3);
            // Its centre sits half that length, 15, left of 32.4, that is at 17.4.
            Assert.Equal(32.4f - 15, laser.transform.position.x, 3);
            // At full reach the tip is hidden.
            Assert.False(Engine.Find(bot + "/LaserTip").activeSelf);
        }
    }
}
