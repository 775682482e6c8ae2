using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using GALDETRO.Core.Architecture;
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
        private const string Take = "menu GameplayEntry/Service/GreenPower DemoGrenPowerObjectLoader Take";

        public GreenPowerTests() : base("gameplay")
        {
            Run("frame");
        }

        private static IGameplayEntry Entry
        {
            get { return MonoBehaviourSingleton<IGameplayEntry>.Instance; }
        }

        /// <summary>Spawns an element at x, off any segment: 1 a pickup, 3 a FireCore gun, 4 a Cyclope bot tagged Enemy, 0 an obstacle.</summary>
        private static GameObject Spawn(int id, float x)
        {
            var data = new RoadElementDataCommon(id, new RoadElementTransform { PositionX = x, ScaleX = 1, ScaleY = 1 }, null, null);
            var segment = Entry.Service.RoadSegment.Pool.TakeInstance(true);
            segment.SetData(new RoadSegmentData(1, 10, 0, new List<RoadElementDataCommon>()), Vector2.zero);
            return ((Component)Entry.Service.RoadElement.RoadElementSpawner.Spawn(data, segment.RoadSegmentModel)).gameObject;
        }

        private static GameObject[] Roots(string name)
        {
            return Engine.Roots.Where(r => r.name == name + "(Clone)").ToArray();
        }

        [Fact]
        public void FireCoreGunShootsHomingBulletsAtTaggedElementsNearThePlayerUntilStopped()
        {
            var gun = Spawn(3, 1).transform.Find("Gun").GetComponent<FireCoreGun>();
            var bots = new[] { Spawn(4, 6), Spawn(4, 10) };
            Spawn(1, 8);
            var hits = new List<(GameObject, IGreenPowerObject)>();
            foreach (var bot in bots)
                bot.GetComponent<RoadElementModel>().OnHitGreenPower += g => hits.Add((bot, g));

            Assert.Contains("FireCoreGun inactive", Capture(() => gun.gameObject.SetActive(true)));
            Assert.False(gun.gameObject.activeSelf);

            gun.StartFire();
            Run("frame 30");
            Assert.Equal(2, Roots("FireCoreBullet").Length);
            Assert.All(bots, bot => Assert.Contains(hits, h => h.Item1 == bot && h.Item2 is FireCoreBullet));
            Assert.All(Roots("FireCoreBullet"), b => Assert.False(b.activeSelf));

            gun.StopFire();
            var late = Spawn(4, 8);
            late.GetComponent<RoadElementModel>().OnHitGreenPower += g => hits.Add((late, g));
            Run("frame 30");
            Assert.DoesNotContain(hits, h => h.Item1 == late);
        }

        [Fact]
        public void ABulletWhoseTargetLeavesReportsTheMissOnce()
        {
            Run("add Log Test_Log", "set Log Test_Log logMessage missed");
            var prototype = Resources.Load<GameObject>(Assets.FireCoreBulletPrefab).GetComponent<FireCoreBullet>();
            Commands.SetMember(prototype, "onMissedTarget", new UnityEvent());
            Commands.AddListener(Commands.GetMember(prototype, "onMissedTarget"), Engine.Find("Log").GetComponent<Test_Log>(), "Log", null);
            var target = Spawn(4, 10).GetComponent<RoadElementModel>();

            ((FireCoreBullet)Entry.Service.GreenPower.GreenPowerManager.TakeGreenPowerObject(prototype)).Activate(Vector3.zero, target);
            target.GoBackToPool();
            Assert.Single(Lines(Run("frame 5")), "missed");
        }

        [Fact]
        public void GreenPowerGoesBackToItsPoolOnceItHasLeftTheViewToTheRight()
        {
            Run(Take, "call DemoGreenPower(Clone) DemoGreenPower Activate 40,0", "frame");
            var greenPower = Assert.Single(Roots("DemoGreenPower"));
            Assert.False(greenPower.activeSelf);
            Assert.True(((IGreenPowerObject)greenPower.GetComponent<GreenPowerObject>()).InPool);

            Run(Take, "call DemoGreenPower(Clone) DemoGreenPower Activate 5,0", "frame 10");
            Assert.True(Assert.Single(Roots("DemoGreenPower")).activeSelf);
        }

        [Fact]
        public void DemoLoaderTakesGreenPowerObjectsFromThePool()
        {
            Run(Take, Take);
            var taken = Roots("DemoGreenPower").Select(r => (IGreenPowerObject)r.GetComponent<GreenPowerObject>()).ToArray();
            Assert.Equal(2, taken.Length);
            Assert.All(taken, g => Assert.False(g.InPool));
            Assert.All(taken, g => Assert.Same(Entry.Service.GreenPower.Pool, g.Pool));

            ((GreenPowerObject)taken[0]).GoBackToPool();
            ((GreenPowerObject)taken[0]).GoBackToPool();
            Run(Take, Take);
            Assert.Equal(3, Roots("DemoGreenPower").Length);
        }

        [Fact]
        public void PoolingExplodersExplodeAtTheirPositionAndTheElementGoesBackToItsPool()
        {
            Run("add Exploder TransformPositionProvider", "set Exploder TransformPositionProvider targetTransform @Exploder", "set Exploder Transform position 3,2",
                "add Exploder PoolingExploder", "set Exploder PoolingExploder positionProvider @Exploder:TransformPositionProvider");
            Commands.SetMember(Engine.Find("Exploder").GetComponent<PoolingExploder>(), "explosionPrototype", Resources.Load<GameObject>(Assets.ExplosionPrefab).GetComponent<ExplosiveObject>());

            Run("menu Exploder PoolingExploder Explode", "frame");
            var explosion = Assert.Single(Roots("Explosion"));
            Assert.True(explosion.activeSelf);
            Assert.Equal(new Vector3(3, 2, 0), explosion.transform.position);
            Run("frame 30");
            Assert.False(explosion.activeSelf);

            var bot = Spawn(4, 6);
            bot.GetComponent<PoolingExploderRE>().ExplodeAndGoBackToPool();
            Assert.False(bot.activeSelf);
            Assert.True(((IRoadElementModel)bot.GetComponent<RoadElementModel>()).InPool);
            Assert.Same(explosion, Assert.Single(Roots("Explosion")));
            Assert.True(explosion.activeSelf);
            Assert.Equal(6, explosion.transform.position.x);
        }

        [Fact]
        public void CyclopeLaserStretchesToItsFullLengthAndStopsAtTheFirstObstacle()
        {
            var bot = Spawn(4, 12);
            var laser = bot.transform.Find("Laser").GetComponent<QuadStretcher>();
            laser.GetComponent<CyclopeBotLaserStretcherRE>().Stretch();
            Run("frame 30");
            Assert.Equal(30, laser.Left);
            Assert.Equal(30, laser.transform.lossyScale.x, 3);
            Assert.Equal(11.4f - 15, laser.transform.position.x, 3);
            Assert.False(bot.transform.Find("LaserTip").gameObject.activeSelf);

            Spawn(0, 5);
            Spawn(0, 8);
            Run("frame 2");
            Assert.Equal(11.4f - 8.5f, laser.Left, 3);
            Assert.True(bot.transform.Find("LaserTip").gameObject.activeSelf);
        }
    }
}
