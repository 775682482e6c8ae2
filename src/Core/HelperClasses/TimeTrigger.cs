using GALDETRO.Core.Architecture;
using UnityEngine;

namespace GALDETRO.Core.HelperClasses
{
    /// <summary>
    /// Counts down from CountDownTime each time it is enabled or the time is set, and dispatches
    /// onTimeUp once when the count reaches zero.
    /// </summary>
    public class TimeTrigger : MonoBehaviour
    {
        [SerializeField]
        private float countDownTime = 1;
        [SerializeField]
        private OrderedEventDispatcher onTimeUp = new OrderedEventDispatcher();

        private float remainingTime;
        private bool counting;

        public float CountDownTime
        {
            set
            {
                countDownTime = value;
                Restart();
            }
        }

        public void OnEnable()
        {
            Restart();
        }

        public void Update()
        {
            if (!counting)
            {
                return;
            }

            remainingTime -= Time.deltaTime;
            if (remainingTime <= 0)
            {
                counting = false;
                onTimeUp.Dispatch();
            }
        }

        private void Restart()
        {
            remainingTime = countDownTime;
            counting = true;
        }
    }
}
