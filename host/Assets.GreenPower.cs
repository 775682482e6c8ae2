// The green power assets: the FireCore bullet, the demo green power, the explosion, the road
// element 4 (a Cyclope bot whose laser stretches as the player nears it, which explodes), and the
// weapons' skills (a FireCore gun).
using GALDETRO.Core.Collision;
using GALDETRO.Core.Gameplay.Explosion;
using GALDETRO.Core.Gameplay.GreenPower;
using GALDETRO.Core.Gameplay.HelperComponent;
using GALDETRO.Core.Gameplay.RoadElement;
using GALDETRO.Core.Gameplay.RoadElement.ElementImplementation;
using GALDETRO.Core.Gameplay.Skill;
using GALDETRO.Test;
using UnityEngine;

namespace Host
{
    public static partial class Assets
    {
        /// <summary>
        /// These paths both register the prefabs and let other setup code load them back, as the
        /// bot's exploder and the weapon skills do.
        /// </summary>
        public const string DemoGreenPowerPrefab = "Prefabs/DemoGreenPower";
        public const string ExplosionPrefab = "Prefabs/Explosion";
        public const string FireCoreBulletPrefab = "Prefabs/FireCoreBullet";

        private static void GreenPower()
        {
            var bullet = GreenPowerObject<FireCoreBullet>(FireCoreBulletPrefab);
            // The Follower is stored in the bullet's follower field and then found again by
            // GetComponent, which sets its speed to 30.
            Commands.SetMember(bullet, "follower", Add<Follower>(bullet.gameObject));
            Commands.SetMember(bullet.GetComponent<Follower>(), "speed", 30f);
            // When the bullet misses its target, its GoBackToPool method is called.
            Commands.AddListener(Commands.GetMember(bullet, "onMissedTarget"), bullet, "GoBackToPool", null);

            // The demo green power gains only horizontal sleep on top of the common green power
            // setup.
            Add<GreenPowerHorizontalSleep>(GreenPowerObject<DemoGreenPower>(DemoGreenPowerPrefab).gameObject);
            // The explosion prefab is an ExplosiveObject with a lifeTime of 0.5.
            Commands.SetMember(Add<ExplosiveObject>(Prefab(ExplosionPrefab)), "lifeTime", 0.5f);

            // This is road element 4 with a 1 by 1 collider; segment 0 places it at x 18.
            var bot = RoadElement(4, new Vector2(1, 1));
            // Both tags are combined into one mask and stored as an int.
            Commands.SetMember(bot.GetComponent<RoadElementModel>(), "tags.tagsMask", (int)(RoadElementTag.Tag.Enemy | RoadElementTag.Tag.StationaryEnemy));
            var laser = Child(bot, "Laser");
            laser.transform.localPosition = new Vector3(-0.6f, 0.25f, 0);
            Add<QuadStretcher>(laser);
            var stretcher = Add<CyclopeBotLaserStretcherRE>(laser);
            Commands.SetMember(stretcher, "duration", 0.3f);
            // Layer 2 is the layer named "RoadElement" in the collision layer setup.
            Commands.SetMember(stretcher, "raycastLayer", 2);
            Commands.SetMember(stretcher, "raycastCollisionTip", Child(bot, "LaserTip"));
            Commands.SetMember(Add<TransformPositionProvider>(bot), "targetTransform", bot.transform);
            // The exploder uses the explosion prefab made above, loaded back by its path. It takes
            // the bot's position from the TransformPositionProvider on the bot itself.
            Commands.SetMember(Add<PoolingExploderRE>(bot), "explosionPrototype", Resources.Load<GameObject>(ExplosionPrefab).GetComponent<ExplosiveObject>());
            Commands.SetMember(bot.GetComponent<PoolingExploderRE>(), "positionProvider", bot.GetComponent<TransformPositionProvider>());
            var sense = Add<PlayerSenseRE>(bot);
            // The sense's distance parameter defaults to 10. When the player comes in range, its
            // event calls Stretch on the laser stretcher.
            Commands.SetMember(sense, "distanceParameter.defaultValue", 10f);
            Commands.AddListener(Commands.GetMember(sense, "inRangeEvent"), stretcher, "Stretch", null);
        }

        /// <summary>A weapon's skill: a FireCore gun at the player's weak point, inactive, that fires at enemies while the skill runs.</summary>
        private static SimpleSkillMonoBehavior WeaponSkill(int id)
        {
            // The prefab path carries the weapon id, giving "Prefabs/WeaponSkill0" and
            // "Prefabs/WeaponSkill1".
            var skill = Add<SimpleSkillMonoBehavior>(Prefab("Prefabs/WeaponSkill" + id));
            var gun = Child(skill.gameObject, "Gun");
            gun.SetActive(false);
            var fireCoreGun = Add<FireCoreGun>(gun);
            // Only elements tagged Enemy pass the filter, and the Cyclope bot carries that tag.
            Commands.SetMember(fireCoreGun, "tagsFilter.tagsMask", (int)RoadElementTag.Tag.Enemy);
            Commands.SetMember(fireCoreGun, "bulletPrototype", Resources.Load<GameObject>(FireCoreBulletPrefab).GetComponent<FireCoreBullet>());
            Commands.SetMember(fireCoreGun, "positionProvider", Add<PlayerWeakPoinPositionProvider>(gun));
            // Firing starts on the skill's first activation and stops when the skill deactivates.
            Commands.AddListener(Commands.GetMember(skill, "OnFirstActivateEvent"), fireCoreGun, "StartFire", null);
            Commands.AddListener(Commands.GetMember(skill, "OnDeactivateEvent"), fireCoreGun, "StopFire", null);
            return skill;
        }

        /// <summary>A green power prefab with a small round collider on the "GreenPower" layer that carries the object as its message object.</summary>
        private static T GreenPowerObject<T>(string path) where T : GreenPowerObject
        {
            var prefab = Prefab(path);
            // A single receiver is shared: the green power object and the collider both point at
            // it, and the collider names the green power as its message object.
            var receiver = Add<SimpleCollisionReceiver>(prefab);
            var greenPower = Add<T>(prefab);
            Commands.SetMember(greenPower, "collisionReceiver", receiver);
            // The collider sits on layer 1, named "GreenPower", whose only enabled pair is with
            // layer 2, "RoadElement". Its radius is 0.25.
            var collider = Add<SimpleCircleCollider>(prefab);
            Commands.SetMember(collider, "layer", 1);
            Commands.SetMember(collider, "radius", 0.25f);
            Commands.SetMember(collider, "collisionReceiver", receiver);
            Commands.SetMember(collider, "unityMessageObject", greenPower);
            return greenPower;
        }
    }
}
