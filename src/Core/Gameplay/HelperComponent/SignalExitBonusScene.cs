/*
 * Tells the road segment paver controller that the player has left the bonus scene, so it can be
 * wired from inspector events.
 */
using UnityEngine;
using GALDETRO.Core.Architecture;
using GALDETRO.Core.Gameplay;

namespace GALDETRO.Core.Gameplay.HelperComponent
{
    public class SignalExitBonusScene : MonoBehaviour
    {
        public void Signal()
        {
            GameplayEntry.Instance.Controller.RoadSegmentPaverController. OnPlayerExitBonusScene();
        }
    }
}
