using System;
using System.Collections.Generic;
using UnityEngine;

namespace GALDETRO.Core.Architecture
{
    /// <summary>
    /// Calls FirstAwake once in the application's life: only the first instance of a type that
    /// wakes gets it; the copies that come with later scene loads destroy their own object.
    /// </summary>
    public abstract class FirstWakeComponent : MonoBehaviour
    {
        private static readonly HashSet<Type> wokenTypes = new HashSet<Type>();

        public void Awake()
        {
            if (wokenTypes.Add(GetType()))
            {
                FirstAwake();
            }
            else
            {
                Destroy(gameObject);
            }
        }

        public abstract void FirstAwake();
    }
}
