/*
 * Logs the values that four typed parameter getters read from a parameters table. This happens on
 * demand from the context menu, using the table on this GameObject, and whenever a table-changed
 * notification arrives.
 */
using GALDETRO.Core.Architecture.ParametersTable;
using UnityEngine;

namespace GALDETRO.Test
{
    public class ParameterGettersDemo : MonoBehaviour, IParametersTableChangeListener
    {
        [SerializeField]
        private IntParameterGetter ip;
        [SerializeField]
        private FloatParameterGetter fp;
        [SerializeField]
        private BoolParameterGetter bp;
        [SerializeField]
        private StringParameterGetter sp;

        [ContextMenu("Show values")]
        private void ShowValue()
        {
            // GetComponent returns the first component implementing IParametersTable on this
            // GameObject. If there is none, null is what reaches the getters.
            ShowValue(GetComponent<IParametersTable>());
        }
        private void ShowValue(IParametersTable parametersTable)
        {
            GALDETROLog.Log($"ip: {ip.GetValue(parametersTable)}");
            GALDETROLog.Log($"fp: {fp.GetValue(parametersTable)}");
            GALDETROLog.Log($"bp: {bp.GetValue(parametersTable)}");
            GALDETROLog.Log($"sp: {sp.GetValue(parametersTable)}");
        }

        /// <summary>
        /// Uses the table passed in with the notification rather than looking one up, so the logged
        /// values come from the changed table.
        /// </summary>
        public void OnParametersTableChanged(IParametersTable parametersTable)
        {
            ShowValue(parametersTable);
        }
    }
}
