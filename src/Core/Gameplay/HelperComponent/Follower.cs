using GALDETRO.Core.Architecture;
using UnityEngine;

namespace GALDETRO.Core.Gameplay.HelperComponent
{
    /// <summary>
    /// Moves this object toward its destination at speed units per second, each frame.
    /// </summary>
    public class Follower : MonoBehaviour
    {
        [SerializeField]
        private float speed = 20;

        private IPositionProvider destination;

        public IPositionProvider Destination
        {
            set { destination = value; }
        }

        public void Update()
        {
            if (destination != null)
            {
                transform.position = Vector3.MoveTowards(transform.position, destination.Position, speed * Time.deltaTime);
            }
        }
    }
}
