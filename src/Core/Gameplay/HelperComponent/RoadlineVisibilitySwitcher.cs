/*
 * Provides show, hide and toggle actions for the roadline's visibility, writing straight to the
 * shared roadline model so they can be wired to inspector events.
 */
using UnityEngine;
using GALDETRO.Core.Architecture;
using GALDETRO.Core.Gameplay.Model;

namespace GALDETRO.Core.Gameplay.HelperComponent
{
    public class RoadlineVisibilitySwitcher : MonoBehaviour
    {
        public void SetVisible()
        {
            GameplayEntry.Instance.Model.Roadline.Visible=true;
        }
        public void SetInvisible()
        {
            GameplayEntry.Instance.Model.Roadline.Visible=false;
        }
        public void SwitchVisibility()
        {
            GameplayEntry.Instance.Model.Roadline.Visible=! GameplayEntry.Instance.Model.Roadline.Visible;
        }
    }
}
