/*
 * Loads a road element prototype by id from Resources, instantiates it, stamps the id on its model
 * and initializes it.
 */
using GALDETRO.Core.Architecture;
using GALDETRO.Core.Architecture.ParametersTable;
using UnityEngine;

namespace GALDETRO.Core.Gameplay.RoadElement
{
    public class RoadElementLoader : ClassEncapsulator<IRoadElementLoader>, IRoadElementLoader
    {

        [ReadOnly]
        [SerializeField]
        private string elementPathPattern = "RoadElements/RoadElement {0}";


        public IRoadElementModel LoadPrototypeFromResource(int elementId)
        {
            // With the default pattern, id 7 gives the path RoadElements/RoadElement 7.
            string prototypePath = string.Format(elementPathPattern, elementId);
            GameObject prototypePrefab = Resources.Load<GameObject>(prototypePath);
            if (prototypePrefab != null)
            {
                GameObject gameObject = GameObject.Instantiate(prototypePrefab);
                IRoadElementModel roadElementModel = gameObject.GetComponent<IRoadElementModel>();
                // The id is set before Initialize so it is already in place when initialization
                // runs.
                roadElementModel.ElementId = elementId;
                roadElementModel.Initialize();


                return roadElementModel;
            }

            // Returned when no prefab exists at the path.
            return null;
        }


        protected override IRoadElementLoader GetEncapsulatedClass()
        {
            return this;
        }
    }
}
