/*
 * Obsolete switcher between several scrolling backgrounds under this object. Awake gathers the
 * IScrollingBackground components on the direct children, initializes and hides each, then shows
 * the first and registers it as the model's current background. Only one background is visible at
 * a time.
 */
using System;
using UnityEngine;
using GALDETRO.Core.Gameplay;
using System.Collections.Generic;
using GALDETRO.Core.Architecture;

namespace GALDETRO.Core.Gameplay.Controller
{
	[Obsolete]
    public class MultiBackgroundsController : MonoBehaviour {
        private List<IScrollingBackground> backgrounds;
        private IScrollingBackground currentBackground;

        public void Awake() {
            GetBackgrounds();
            InitializeBackgrounds();
            // Needs at least one child background, since index 0 is read.
            SetBackground(0);
        }

        private void GetBackgrounds() {
            backgrounds = new List<IScrollingBackground>();
            // Iterating a Transform visits direct children only, and GetComponent looks at each
            // child itself, not at its descendants.
            foreach (var obj in transform) {
                var background = (obj as Transform).GetComponent<IScrollingBackground>();
                if (background != null) {
                    backgrounds.Add(background);
                }
            }
        }

        private void InitializeBackgrounds() {
			foreach (var background in backgrounds) {
				background.Initialize();
				background.SelfVisible = false;
			}
        }

        private void SetBackground(int id) {
            if (currentBackground != null) {
                currentBackground.SelfVisible = false;
            }
            currentBackground = backgrounds[id];
            currentBackground.SelfVisible = true;
            MonoBehaviourSingleton<IGameplayEntry>.Instance.Model.Background.ScrollingBackground = currentBackground;
        }

        [ContextMenu("ChangeBackground")]
        public void ChangeBackground() {
			// Range with int arguments excludes the upper bound, so any valid index can come out,
			// including the current one.
			SetBackground(UnityEngine.Random.Range(0, backgrounds.Count));
        }

        public void ChangeBackgroundWithId(int backgroundId) {
            SetBackground(backgroundId);
        }
    }
}
