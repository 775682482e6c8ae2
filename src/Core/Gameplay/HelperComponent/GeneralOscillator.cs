using UnityEngine;

namespace GALDETRO.Core.Gameplay.HelperComponent
{
    /// <summary>
    /// Moves its object about its starting local position along an offset curve that is played
    /// over time 0 to 1 once every PeriodDuration seconds.
    /// </summary>
    public class GeneralOscillator : MonoBehaviour
    {
        [SerializeField]
        private float periodDuration = 0.3f;

        [SerializeField]
        private Vector3AnimationCurve offsetCurve = new Vector3AnimationCurve();

        private Vector3 originalLocalPosition;
        private float phase;

        public float PeriodDuration
        {
            get { return periodDuration; }
            set { periodDuration = value; }
        }

        public void Awake()
        {
            originalLocalPosition = transform.localPosition;
        }

        public void Update()
        {
            phase = (phase + Time.deltaTime / periodDuration) % 1;
            transform.localPosition = originalLocalPosition + offsetCurve.Evaluate(phase);
        }
    }
}
