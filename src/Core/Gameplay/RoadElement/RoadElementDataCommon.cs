/*
 * Immutable bundle of a road element's placement data: its element id, transform, parameter table
 * and element-specific data. All are set once through the public constructor and exposed through
 * read-only properties.
 */
using GALDETRO.Core.Architecture.ParametersTable;
using System;

namespace GALDETRO.Core.Gameplay.RoadElement
{
    /// <summary>
    /// Holds the common properties of a RoadElement.
    /// </summary>
    [Serializable]
    public sealed class RoadElementDataCommon
    {
        private int elementId;
        private RoadElementTransform roadElementTransform;
        private RoadElementDataSpecific specificData;

        private SerializableParametersTable parametersTable;

        /// <summary>
        /// Leaves every field at its default and cannot be called from outside the class.
        /// </summary>
        private RoadElementDataCommon()
        {
        }

        public RoadElementDataCommon(int elementId, RoadElementTransform roadElementTransform, SerializableParametersTable serializableParametersTable, RoadElementDataSpecific specificData)
        {
            this.elementId = elementId;
            this.roadElementTransform = roadElementTransform;
            this.parametersTable = serializableParametersTable;
            this.specificData = specificData;
        }

        public int ElementId
        {
            get
            {
                return elementId;
            }
        }

        public RoadElementTransform RoadElementTransform
        {
            get
            {
                return roadElementTransform;
            }
        }

        public RoadElementDataSpecific SpecificData
        {
            get
            {
                return specificData;
            }
        }

        /// <summary>
        /// Exposes the stored SerializableParametersTable through the IParametersTableListableKeys
        /// interface; RoadElementParametersDispatcher forwards it to listeners on every ApplyData.
        /// </summary>
        public IParametersTableListableKeys ParametersTable
        {
            get
            {
                return parametersTable;
            }
        }
    }
}
