/*
 * Road element controller whose members do nothing, though the model still collects it with the
 * other controllers and calls them.
 */
using GALDETRO.Core.Architecture.ParametersTable;
using System;
using UnityEngine;

namespace GALDETRO.Core.Gameplay.RoadElement
{
    public class RoadElementDesignComponentsRemover : MonoBehaviour, IRoadElementController
    {
        public IRoadElementModel RoadElementModel
        {
            get
            {
                // Reading the model throws; the setter call made by RoadElementModel is simply
                // discarded.
                throw new NotSupportedException();
            }

            set
            {
            }
        }

        public void Initialize()
        {
        }

        public void OnRoadElementClone(IRoadElementModel originalRoadElementModel, IRoadElementController originalRoadElementController)
        {
        }
    }
}
