/*
 * Grows a laser quad's left extent from a start length toward a target length and, each frame,
 * clips it where a horizontal ray hits a collider, showing a tip object at the hit. Stretch starts
 * the growth and the model's apply-data event resets it. Update turns CurrentMaxLeft into the
 * quad's final Left.
 */
using GALDETRO.Core.Collision;
using GALDETRO.Core.Gameplay.RoadElement;
using System.Collections;
using UnityEngine;

namespace GALDETRO.Core.Gameplay.HelperComponent
{
    [RequireComponent(typeof(QuadStretcher))]
    public class CyclopeBotLaserStretcherRE : RoadElementController
    {
        /// <summary>
        /// Set by Reset from the QuadStretcher that RequireComponent guarantees.
        /// </summary>
        [SerializeField, HideInInspector] private QuadStretcher quadStretcher;

        // Stretching

        [Header("Stretching"), SerializeField] private float startMaxLeft;
        [SerializeField] private float targetMaxLeft = 30;
        [SerializeField] private float duration = 0.2f;
        /// <summary>
        /// Below this length Update skips the raycast and uses CurrentMaxLeft as is.
        /// </summary>
        [SerializeField] private float minMaxLeftToCast = 3;

        // Raycasting

        [Header("Raycasting"), SerializeField, SimpleCollisionLayer] private int raycastLayer;
        [SerializeField] private GameObject raycastCollisionTip;

        private float currentMaxLeft;
        public float CurrentMaxLeft {
            get => currentMaxLeft;
            set => currentMaxLeft = value;
        }

        private bool stretching;

        /// <summary>
        /// Subscribes the clone's model, so each new data application restarts the laser at its
        /// start length.
        /// </summary>
        public override void OnRoadElementClone(IRoadElementModel originalRoadElementModel, IRoadElementController originalRoadElementController)
        {
            RoadElementModel.OnApplyData += RoadElementModel_OnApplyData;
        }

        private void RoadElementModel_OnApplyData(RoadElementDataCommon roadElementDataCommon, IRoadSegmentModel roadSegmentModel)
        {
            quadStretcher.Left = startMaxLeft;
            CurrentMaxLeft = startMaxLeft;
            // Stops a running stretch so it cannot overwrite the reset length on later frames.
            StopAllCoroutines();
            stretching = false;
        }

        [ContextMenu("Stretch")]
        public void Stretch()
        {
            // A zero duration would divide by zero in the lerp, so the target is set at once.
            if(duration == 0)
            {
                CurrentMaxLeft = targetMaxLeft;
            }
            else
            {
                StartCoroutine(StretchAsync());
            }
        }

        private IEnumerator StretchAsync()
        {
            stretching = true;
            float t = 0;
            while (t <= duration)
            {
                // Example: start 0, target 30, duration 0.2; at t 0.1 CurrentMaxLeft is 15.
                CurrentMaxLeft = Mathf.Lerp(startMaxLeft, targetMaxLeft, t / duration);
                t += Time.deltaTime;
                yield return new WaitForEndOfFrame();

                // Leaving early also skips the final snap below, so the last lerped length stays.
                if (!isActiveAndEnabled)
                {
                    break;
                }
            }
            // The last step inside the loop falls short of t == duration, so the full length is
            // set here.
            if (isActiveAndEnabled)
            {
                CurrentMaxLeft = targetMaxLeft;
            }
            stretching = false;
        }

        public void Update()
        {
            if(CurrentMaxLeft < minMaxLeftToCast)
            {
                raycastCollisionTip.SetActive(false);
                quadStretcher.Left = CurrentMaxLeft;
                return;
            }

            if (GetLeftByCastingRay(out float minLeft))
            {
                raycastCollisionTip.SetActive(true);
                quadStretcher.Left = minLeft;
            }
            else
            {
                raycastCollisionTip.SetActive(false);
                quadStretcher.Left = CurrentMaxLeft;
            }
        }

        /// <summary>
        /// Casts from the quad's original world position, horizontally over CurrentMaxLeft, and
        /// returns the distance from that origin left to the rightmost hit X. Example: origin x 10
        /// and hits reaching x 4 and 7 give maxX 7 and minLeft 3. With no hits it returns false and
        /// 0.
        /// </summary>
        private bool GetLeftByCastingRay(out float minLeft)
        {
            Vector3 originalPosition = quadStretcher.OriginalWorldPosition;
            SimpleRay simpleRay = new SimpleRay(SimpleRayDirection.Horizontal, originalPosition, CurrentMaxLeft);

            var rayCastResultsArray = SimpleCollisionSystem.Instance.CastARay(raycastLayer, simpleRay);

            float maxX = -9999;
            if(rayCastResultsArray.Length == 0)
            {
                minLeft = 0;
                return false;
            }

            foreach (var result in rayCastResultsArray)
            {
                maxX = Mathf.Max(maxX, result.FindMaxX());
            }
            minLeft = originalPosition.x - maxX;
            return true;
        }

        public void Reset()
        {
            quadStretcher = GetComponent<QuadStretcher>();
        }
    }
}
