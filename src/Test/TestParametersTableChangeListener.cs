/*
 * On each parameters-table change, sets this object's local x position from a float parameter
 * getter and keeps local y and z.
 */
using GALDETRO.Core.Architecture.ParametersTable;
using UnityEngine;

namespace GALDETRO.Test
{
    public class TestParametersTableChangeListener : MonoBehaviour, IParametersTableChangeListener
    {

        [SerializeField]
        private FloatParameterGetter x;

        public void OnParametersTableChanged(IParametersTable parametersTable)
        {
            // The position is a struct copy, so it is edited and then assigned back.
            Vector3 position = transform.localPosition;
            position.x = x.GetValue(parametersTable);
            transform.localPosition = position;
        }
    }
}
