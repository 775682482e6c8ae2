/*
 * Switches a multi-background controller to the background with a serialized id (2 by default)
 * when ChangeToBonusBackground is called.
 */
using GALDETRO.Core.Gameplay.Controller;
using UnityEngine;

namespace GALDETRO.Test
{
    public class TestChangeBackground : MonoBehaviour
    {
        [SerializeField]
        private MultiBackgroundsController multiBackgroundsController;

        [SerializeField]
        private int bonusBackgroundId = 2;

        public void ChangeToBonusBackground()
        {
            multiBackgroundsController.ChangeBackgroundWithId(bonusBackgroundId);
        }
    }
}
