/*
 * Sets a timer's countdown length from a road element's parameters table whenever that table
 * changes, so each placement can use its own time.
 */
using GALDETRO.Core.Architecture.ParametersTable;
using GALDETRO.Core.Gameplay.Model;
using GALDETRO.Core.Gameplay.RoadElement;
using GALDETRO.Core.HelperClasses;
using UnityEngine;

namespace GALDETRO.Core.Gameplay.HelperComponent
{
    public class TimeTriggerRE : TimeTrigger,IParametersTableChangeListener
    {
        [Header("Parameters")]
        [SerializeField]
        private FloatParameterGetter countDownTimeParameter;
        public void OnParametersTableChanged(IParametersTable parametersTable)
        {
            CountDownTime=countDownTimeParameter.GetValue(parametersTable);
        }
    }
}
