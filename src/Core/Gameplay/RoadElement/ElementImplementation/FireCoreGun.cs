/*
 * Fires FireCoreBullets at tagged road elements at a fixed rate while switched on. StartFire sets
 * the firing flag, activates the object and fills a target set from the alive elements. It then
 * keeps the set growing through the manager's OnNewRoadElement event, and StopFire unsubscribes
 * and deactivates. On each tick, Update takes one active target whose weak point is within range
 * of the player on x, removes it from the set and launches a pooled bullet at it from
 * positionProvider.
 */
using GALDETRO.Core.Architecture;
using GALDETRO.Core.Architecture.Pool;
using GALDETRO.Core.Collision;
using GALDETRO.Core.Gameplay.GreenPower;
using GALDETRO.Core.Gameplay.Model;
using GALDETRO.Core.Gameplay.Model.Player;
using System;
using System.Collections.Generic;
using UnityEngine;

namespace GALDETRO.Core.Gameplay.RoadElement.ElementImplementation
{
    public class FireCoreGun : MonoBehaviour
    {
        [Space]
        [SerializeField]
        private RoadElementTag tagsFilter = RoadElementTag.Nothing;
        [SerializeField]
        private FireCoreBullet bulletPrototype;

        [SerializeField]
        private float frequency = 15;

        [SerializeField]
        private float maxDistanceFromTargetToPlayer = 13;


        private IGreenPowerManager greenPowerManager;



        /// <summary>
        /// Seconds since the last tick; reset to zero on each tick, even when no target is found.
        /// </summary>
        private float timeTracker = 0;

        private HashSet<IRoadElementModel> targetRoadElements;

        private IPlayerLocation playerLocation;


        [Space]
        [SerializeField]
        private PositionProvider positionProvider;


        private bool firing = false;


        public void Awake()
        {
            playerLocation = MonoBehaviourSingleton<IGameplayEntry>.Instance.Model.Player.Location;
            greenPowerManager = MonoBehaviourSingleton<IGameplayEntry>.Instance.Service.GreenPower.GreenPowerManager;
        }

        public void Update()
        {
            timeTracker += Time.deltaTime;

            // With frequency 15 a tick needs 1/15 ≈ 0.067 s; any overshoot is discarded, so at
            // most one bullet leaves per frame.
            if(timeTracker >= 1 / frequency)
            {
                timeTracker = 0;
                IRoadElementModel nextTargetRoadElement = TakeNextTargetRoadElement();

                if(nextTargetRoadElement != null)
                {
                    Fire(nextTargetRoadElement);
                }
            }
        }


        private void Fire(IRoadElementModel targetRoadElement)
        {
            FireCoreBullet bullet = greenPowerManager.TakeGreenPowerObject(bulletPrototype) as FireCoreBullet;

            bullet.Activate(positionProvider.Position, targetRoadElement);
        }

        private IRoadElementModel TakeNextTargetRoadElement()
        {
            IRoadElementModel target = null;
            float playerFootPointX = playerLocation.FootPoint.x;

            foreach(IRoadElementModel roadElement in targetRoadElements)
            {
                if (roadElement.ActiveSelf)
                {
                    // Only horizontal distance counts: with the player at x = 0 and the default
                    // 13, a weak point at 12.5 qualifies and one at 13 does not. The last
                    // qualifying element in the set's iteration order wins.
                    if(Mathf.Abs(playerFootPointX - roadElement.WeakPointPositionProvider.Position.x) < maxDistanceFromTargetToPlayer)
                    {
                        target = roadElement;
                    }
                }
            }

            if(target != null)
            {
                // A removed target is not shot again unless it registers anew, for example after
                // being revived from the pool.
                targetRoadElements.Remove(target);
            }
            return target;
        }



        public void OnEnable()
        {
            // Keeps the object disabled whenever it is enabled outside StartFire.
            if(!firing)
            {
                gameObject.SetActive(false);
                GALDETROLog.Log("FireCoreGun inactive");
            }
        }


        public void StartFire()
        {
            // The flag must be set before activation; otherwise OnEnable would disable the object
            // again at once.
            firing = true;
            gameObject.SetActive(true);

            InitializeTargetDetector();
        }

        public void StopFire()
        {
            firing = false;
            MonoBehaviourSingleton<IGameplayEntry>.Instance.Service.RoadElement.AliveRoadElementManager.OnNewRoadElement -= AliveRoadElementManager_OnNewRoadElement;


            gameObject.SetActive(false);

        }

        private void InitializeTargetDetector()
        {
            // Each start begins from an empty set, so targets left over from an earlier session
            // are dropped.
            targetRoadElements = new HashSet<IRoadElementModel>();
            MonoBehaviourSingleton<IGameplayEntry>.Instance.Service.RoadElement.AliveRoadElementManager.OnNewRoadElement += AliveRoadElementManager_OnNewRoadElement;

            FindInitialTargets();
        }

        private void AliveRoadElementManager_OnNewRoadElement(IRoadElementModel obj)
        {
            if(obj.Tags.Contains(tagsFilter))
            {
                targetRoadElements.Add(obj);
            }
        }

        private void FindInitialTargets()
        {
            foreach (IRoadElementModel roadElement in MonoBehaviourSingleton<IGameplayEntry>.Instance.Service.RoadElement.AliveRoadElementManager.GetEnumerable())
            {
                if (roadElement.Tags.Contains(tagsFilter))
                {
                    targetRoadElements.Add(roadElement);
                }
            }
        }
    }
}
