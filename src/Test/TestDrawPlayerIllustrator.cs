/*
 * Draws the player illustration gizmo at this object's position when the shared configuration's
 * report succeeded; otherwise it logs the report's error message.
 */
using GALDETRO.DevTool.LevelDesign;
using UnityEngine;

namespace GALDETRO.Test
{
    public class TestDrawPlayerIllustrator : MonoBehaviour
    {
        public void OnDrawGizmos()
        {
            var data = PlayerIllustrationConfiguration.Instance;
            if (data.ReportData.successful)
            {
                PlayerIllustratorGizmosDrawer.Draw(data.ColliderConfig, data.ReportData, transform.position, false, .5f);
            }else
            {
                // This runs on every gizmo redraw, so a failed report logs repeatedly.
                GALDETROLog.Log(data.ReportData.errorMessage) ;
            }
        }
    }

}
