/*
 * Stores three on/off preferences (sound effects, music and vibration) as serialized booleans with
 * plain getters and setters. Setting a value runs no validation and raises no notification, so
 * anything that reacts to a change must read the values again itself.
 */
using System;
using System.Xml.Serialization;
using UnityEngine;

namespace GALDETRO.Core.PlayerData
{
    [Serializable]
    public class GameSettingData
    {
        /// <summary>
        /// Each flag is false in a new instance.
        /// </summary>
        [SerializeField]
        private bool useSoundEffect;

        public bool UseSoundEffect
        {
            get
            {
                return useSoundEffect;
            }

            set
            {
                useSoundEffect = value;
            }
        }

        [SerializeField]
        private bool useMusic;

        public bool UseMusic
        {
            get
            {
                return useMusic;
            }

            set
            {
                useMusic = value;
            }
        }

        [SerializeField]
        private bool useVibration;

        public bool UseVibration
        {
            get
            {
                return useVibration;
            }

            set
            {
                useVibration = value;
            }
        }
    }
}
