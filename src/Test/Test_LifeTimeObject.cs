/*
 * Keeps one object per id across scene loads. The first object with a given id survives loads, and
 * any later one with the same id destroys itself on Awake.
 */
using System;
using System.Collections.Generic;
using UnityEngine;

namespace GALDETRO.Test
{
    public class Test_LifeTimeObject : MonoBehaviour
    {
        [SerializeField]
        [ReadOnly]
        private long id;
        /// <summary>
        /// The list is static, so ids stay recorded across scene loads.
        /// </summary>
        private static List<long> ids = new List<long>();

        // Use this for initialization
        public void Awake()
        {
            if(ids.Contains(id))
            {
                Destroy(gameObject);
                return;
            }
            DontDestroyOnLoad(gameObject);
            ids.Add(id);
        }

        public void Reset()
        {
            // Stamps the current tick count as the id whenever the component is reset.
            id = DateTime.Now.Ticks;
        }
    }
}
