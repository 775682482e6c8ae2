/*
 * When the gameplay workflow raises LateInitialize, each configured road element prototype is
 * loaded from resources by id, deactivated, and pushed into the road element pool as a prototype.
 * Awake only subscribes; the handler does all of the loading.
 */
namespace GALDETRO.Core.Gameplay.Controller
{
    using Architecture;
    using GameData;
    using RoadElement;
    using UnityEngine;

    public class AllRoadElementLoader : MonoBehaviour
    {
        #region Inspector variables
        /// <summary>
        /// Each entry is loaded and pushed once, in array order, so a repeated id is loaded and
        /// pooled twice.
        /// </summary>
        [SerializeField]
        private int[] elementIds;
        #endregion

        #region Monobehaviour callbacks
        public void Awake()
        {
            MonoBehaviourSingleton<IGameplayEntry>.Instance.Controller.GameplayWorkflow.LateInitialize += Workflow_LateInitialize;
        }
        #endregion

        private void Workflow_LateInitialize()
        {
            var roadElementLoader = MonoBehaviourSingleton<IGameplayEntry>.Instance.Service.RoadElement.RoadElementLoader;
            var roadElementPool = MonoBehaviourSingleton<IGameplayEntry>.Instance.Service.RoadElement.RoadElementPool;
            for (int i = 0; i < elementIds.Length; i++)
            {
                IRoadElementModel roadElementModel = roadElementLoader.LoadPrototypeFromResource(elementIds[i]);
                // The prototype is turned inactive before pooling so the loaded template does not
                // show up active in the scene.
                roadElementModel.SetActiveSelf(false);
                roadElementPool.PushPrototype(roadElementModel);
            }
        }
    }
}
