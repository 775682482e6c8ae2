/*
 * Logs a fixed message on Awake, with this component as its context.
 */
using GALDETRO.Core.Gameplay.RoadElement;
using UnityEngine;

namespace GALDETRO.Test
{
    public class TestGALDETROLog : MonoBehaviour
    {
        // Use this for initialization
        public void Awake()
        {
            GALDETROLog.Log("asgbd", this);
        }

    }
}
