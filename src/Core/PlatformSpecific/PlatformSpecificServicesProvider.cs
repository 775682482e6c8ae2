/*
 * Holds the single process-wide platform services instance in a static field. Whichever services
 * component awakens first sets it at startup.
 */
using System;

using UnityEngine;

namespace GALDETRO.Core.PlatformSpecific
{
    public class PlatformSpecificServicesProvider : MonoBehaviour
    {
        private static IPlatformSpecificServices services;

        // Static properties
        #region Static properties

        public static IPlatformSpecificServices Services
        {
            get
            {
                return services;
            }

            set
            {
                // Once the field holds a non-null value, any further assignment throws, even one
                // with the same object.
                if (services != null)
                {
                    throw new InvalidOperationException("Services can not be set twice");
                }

                services = value;
            }
        }

        #endregion Static properties
    }
}
