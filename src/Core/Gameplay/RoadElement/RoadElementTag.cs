using System;
using UnityEngine;

namespace GALDETRO.Core.Gameplay.RoadElement
{
    /// <summary>
    /// <para>
    /// Tag is designed to identify an object as well as serving requirements (filters)
    /// ==> Imma call em "tags"
    /// </para>
    /// 
    /// <para>
    /// Sometimes requirements are conflicting with each other
    /// ==> we need extra "filter layer" so that not every tags will be requirement
    /// </para>
    /// 
    /// Example
    /// 
    /// A cat has 2 tags
    ///     1: Animals
    ///     2: Living Things
    ///     
    /// StackOverflower A want to get animals
    ///     he will check which object has "Animals" tag
    ///     
    ///     So "Animals" is a requirement
    ///     
    /// StackOverflower B want to get Living Things
    ///     he will check which object has "Living Things tag
    ///     
    ///     So "Living Things" is a requirement
    ///     
    /// Well stackOverflower B's request can't be fulfilled
    /// Cause Cat has "Living Things" tag but not in stackOverflower B's "filter"
    /// </summary>
    [Serializable]
    public class RoadElementTag
    {
        /// <summary>
        /// Values are single bits so that several tags can be combined in one int mask.
        /// </summary>
        [Serializable]
        public enum Tag
        {
            Enemy = 1 << 0,
            Item = 1 << 1,
            MovingEnemy = 1 << 2,
            StationaryEnemy = 1 << 3,
            Unbreakable = 1 << 4,
            Coin = 1 << 5
        }

        // don't change this
        private const int EverythingTagsMask = 0xffff;

        // Empty set
        private const int NothingTagsMask = 0x0;

        #region Editor properties
        [SerializeField]
        private int tagsMask = NothingTagsMask;
        #endregion

        /// <summary>
        /// True if the mask has any bit of the given tag.
        /// </summary>
        public bool HasTag(Tag tag)
        {
            // If one of the bits is 1, result > 0, return true
            return (((int)tag) & tagsMask) > 0;
        }

        /// <summary> Should use this instead of direct compare </summary> 
        public bool Contains(RoadElementTag otherRoadElementTag)
        {
            // A subset check: every bit in the other mask must also be set in this one. For
            // example, mask 0b0011 contains 0b0001 but not 0b0101.
            int otherTagsMask = otherRoadElementTag.tagsMask;

            // This is an simple faster version
            if (otherTagsMask == NothingTagsMask)
            {
                return true; // contains nothing
            }

            // For example, if any of the bit in "otherTagsMask" is 1, so
            // There will be different result

            // If all the bit in "otherTagsMask" is 0, result = 0 
            // == if "otherTagsMask" is 0
            // == if we want to get nothing!
            return (otherTagsMask & tagsMask) == otherTagsMask;
        }

        /// <summary>
        /// Compares masks only; both operands must be non-null or this throws.
        /// </summary>
        public static bool operator ==(RoadElementTag tags1, RoadElementTag tags2)
        {
            return tags1.tagsMask == tags2.tagsMask;
        }

        public static bool operator !=(RoadElementTag tags1, RoadElementTag tags2)
        {
            return tags1.tagsMask != tags2.tagsMask;
        }

        /// <summary>
        /// A new instance on every call, so changing it never affects later callers.
        /// </summary>
        public static RoadElementTag Everything
        {
            get
            {
                return new RoadElementTag { tagsMask = EverythingTagsMask };
            }
        }

        public static RoadElementTag Nothing
        {
            get
            {
                return new RoadElementTag { tagsMask = NothingTagsMask };
            }
        }
    }

}
