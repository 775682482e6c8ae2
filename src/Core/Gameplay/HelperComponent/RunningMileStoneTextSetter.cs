/*
 * Displays the tracker's current milestone in meters as text; for example, 250 becomes "250 m".
 */
using GALDETRO.Core.Architecture.UI;
using GALDETRO.Core.Architecture;
using GALDETRO.Core.Gameplay;
using UnityEngine;

namespace GALDETRO.Core.Gameplay.HelperComponent
{
    public class RunningMileStoneTextSetter : TextContentSetter
    {
        protected override void SetContent ()
        {
            Text.text=string.Format("{0} m",GameplayEntry.Instance.Service.RunningMileStoneTracker.CurrentileStoneMeter);
        }
    }
}
