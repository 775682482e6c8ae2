/*
 * Bundles three animation curves, one per axis, into a serializable value that evaluates to a
 * Vector3 at a given time.
 */
using UnityEngine;

namespace GALDETRO.Core.Gameplay.HelperComponent
{
    [System.Serializable]
    public class Vector3AnimationCurve
    {
        /// <summary>
        /// Each axis defaults to a flat zero line from time 0 to time 1.
        /// </summary>
        [SerializeField]
        private AnimationCurve x=AnimationCurve.Linear(0,0,1,0);
        [SerializeField]
        private AnimationCurve y=AnimationCurve.Linear(0,0,1,0);
        [SerializeField]
        private AnimationCurve z=AnimationCurve.Linear(0,0,1,0);

        public Vector3 Evaluate(float time)
        {
            return new Vector3(x.Evaluate(time),y.Evaluate(time),z.Evaluate(time));
        }
        /// <summary>
        /// Builds straight-line curves for each axis; for example, going from (0,0,0) at time 0 to
        /// (2,4,0) at time 1 evaluates to (1,2,0) at 0.5.
        /// </summary>
        public static Vector3AnimationCurve Linear(float timeStart, Vector3 valueStart, float timeEnd, Vector3 valueEnd )
        {
            return new Vector3AnimationCurve()
            {
                x=AnimationCurve.Linear(timeStart,valueStart.x,timeEnd,valueEnd.x),
                y=AnimationCurve.Linear(timeStart,valueStart.y,timeEnd,valueEnd.y),
                z=AnimationCurve.Linear(timeStart,valueStart.z,timeEnd,valueEnd.z)
            };
        }
    }
}
