/*
 * Unity asset that wraps FinanceProgressData. Its OnDataLoaded override copies the energy restore
 * interval and the auto-restore capacity from defaultData into currentData, so those two settings
 * always come from the defaults rather than from the loaded data.
 */
using System.Xml.Serialization;
using GALDETRO.Core.Architecture.WritableData;
using UnityEngine;

namespace GALDETRO.Core.PlayerData
{
    [CreateAssetMenu(fileName = "FinanceProgress", menuName = "GALDETRO/PlayerData/FinanceProgress")]
    public class FinanceProgress : WritableScriptableObject<FinanceProgressData>, IFinanceProgress
    {
        protected override void OnDataLoaded()
        {
            currentData.OneEnergyRestoreTimeInSecond = defaultData.OneEnergyRestoreTimeInSecond;
            currentData.EnergyAutoRestoreCapacity = defaultData.EnergyAutoRestoreCapacity;
        }
    }
}
