/*
 * Scales a target uniformly by a value read from the parameters table whenever that table changes;
 * for example, 2 gives a scale of (2, 2, 2).
 */
using GALDETRO.Core.Architecture.ParametersTable;
using GALDETRO.Core.Gameplay.RoadElement;
using GALDETRO.Core.HelperClasses;
using UnityEngine;

namespace GALDETRO.Core.Gameplay.HelperComponent
{
    public class UniformScaleRE : OutsiteTargetTransform, IParametersTableChangeListener
    {
        [SerializeField]
        private FloatParameterGetter scaleParameter;
        private void SetScale(float scaleMagnitude)
        {
            TargetScale=Vector3.one*scaleMagnitude;
        }
        public void OnParametersTableChanged(IParametersTable parametersTable)
        {
            SetScale(scaleParameter.GetValue(parametersTable));
        }
    }
}
