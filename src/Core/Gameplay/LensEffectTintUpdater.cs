/*
 * On every view-apply step, copies the lens service's tint onto an image, hiding the image
 * entirely while the tint is fully transparent.
 */
using UnityEngine;
using UnityEngine.UI;
namespace GALDETRO.Core.Gameplay
{
    public class LensEffectTintUpdater : MonoBehaviour
    {
        [SerializeField]
        private Image image;
        private ILensEffectService lensEffectService;

        public void Awake()
        {
            GameplayEntry.Instance.Controller.UpdateWorkflow.OnApplyView+=UpdateWorkflow_OnApplyView;
            lensEffectService=GameplayEntry.Instance.Service.LensEffect;
        }

        void UpdateWorkflow_OnApplyView ()
        {
            // An alpha of zero, the service's default tint, means no overlay is drawn.
            if(lensEffectService.TintColor.a!=0)
            {
                image.enabled=true;
                image.color=lensEffectService.TintColor;
            }
            else
            {
                image.enabled=false;
            }
        }
    }
}
