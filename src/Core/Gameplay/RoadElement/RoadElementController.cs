using UnityEngine;

namespace GALDETRO.Core.Gameplay.RoadElement
{
    /// <summary>
    /// Subclass of this class may override OnRoadElementClone, which is called on the copy after the original is instantiated.
    /// This ensures that the copy of RoadElements are functional.
    /// </summary>
    public abstract class RoadElementController : MonoBehaviour, IRoadElementController
    {
        private IRoadElementModel roadElementModel;

        protected RoadElementController()
        {
        }

        public IRoadElementModel RoadElementModel
        {
            get
            {
                return roadElementModel;
            }

            set
            {
                roadElementModel = value;
            }
        }

        /// <summary>
        /// Called on the prototype while the model initializes, after RoadElementModel has been
        /// assigned.
        /// </summary>
        public virtual void Initialize()
        {
        }
        public virtual void OnRoadElementClone(IRoadElementModel originalRoadElementModel, IRoadElementController originalRoadElementController)
        {
        }

        /// <summary>
        /// Convenient method
        /// </summary>
        protected Component GetRoadElementModelComponent()
        {
            // Searches this object and its parents. Returns null when no model is found or the
            // model is not a Component.
            return GetComponentInParent<IRoadElementModel>() as Component;
        }
    }
}
