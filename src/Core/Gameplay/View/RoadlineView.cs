/*
 * Subscribes to the apply-view step on Awake and loads the initial appearance on Start. Until
 * Start runs, there is no current appearance and each update does nothing. On each update it
 * copies the roadline model's visibility to the appearance and updates the appearance only while
 * it is visible. LoadAppearance switches between appearances by showing only the chosen one and
 * initializing it.
 */
using System.Collections.Generic;
using GALDETRO.Core.Architecture;
using UnityEngine;

namespace GALDETRO.Core.Gameplay.View
{
    /// <summary>
    /// Shows the roadline through one of its appearances, placed each frame when the view is
    /// applied, and hidden while the roadline model is not visible.
    /// </summary>
    public class RoadlineView : MonoBehaviour, IRoadlineView
    {
        [SerializeField]
        private List<RoadlineAppearance> appearances = new List<RoadlineAppearance>();

        [SerializeField]
        private int initialAppearanceId;

        private IRoadlineAppearance currentAppearance;

        public void Awake()
        {
            MonoBehaviourSingleton<IGameplayEntry>.Instance.Controller.UpdateWorkflow.OnApplyView += UpdateRoadline;
        }

        public void Start()
        {
            LoadAppearance(initialAppearanceId);
        }

        public void UpdateRoadline()
        {
            if (currentAppearance == null)
            {
                return;
            }

            var visible = MonoBehaviourSingleton<IGameplayEntry>.Instance.Model.Roadline.Visible;
            // Written every frame, even while hidden, so a change in the model's visibility takes
            // effect on the next apply-view.
            currentAppearance.SelfVisible = visible;
            if (visible)
            {
                // Placement is skipped while hidden and resumes when the roadline becomes visible.
                currentAppearance.UpdateRoadline();
            }
        }

        public void LoadAppearance(int appearanceId)
        {
            for (int i = 0; i < appearances.Count; i++)
            {
                // Leaves exactly one appearance visible; an id outside the list hides every
                // appearance, and the indexer below then throws.
                appearances[i].SelfVisible = i == appearanceId;
            }

            currentAppearance = appearances[appearanceId];
            // Initialize runs on each load, including a reload of the same id.
            currentAppearance.Initialize();
        }
    }
}
