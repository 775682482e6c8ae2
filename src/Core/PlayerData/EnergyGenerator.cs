/*
 * Refills energy over time while it sits below the auto-restore capacity. Awake reads the shared
 * FinanceProgressData, starts a coroutine if energy is short, and listens to FinanceChanged so
 * that spending restarts the refill. The coroutine credits whole restore intervals elapsed since
 * LastEnergyRestoreTimeTicks. It clears that stamp once capacity is reached.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

namespace GALDETRO.Core.PlayerData
{
    public class EnergyGenerator : MonoBehaviour, IEnergyGenerator
    {
        private FinanceProgressData financeProgressData;
        private bool generating;

        public void Awake()
        {
            financeProgressData = PlayerDataManager.Instance.FinanceProgress.Data;

            if (financeProgressData.Energy < financeProgressData.EnergyAutoRestoreCapacity)
            {
                StartGenerating();
            }
            financeProgressData.FinanceChanged += FinanceProgressData_FinanceChanged;
        }

        private void FinanceProgressData_FinanceChanged()
        {
            if (!generating && financeProgressData.Energy < financeProgressData.EnergyAutoRestoreCapacity)
            {
                StartGenerating();
            }
        }

        private void StartGenerating()
        {
            // This is set before the coroutine starts because its first UpdateEnergy raises
            // FinanceChanged synchronously, and the handler must not start a second coroutine.
            generating = true;

            // A zero stamp means no refill is running. A nonzero one is kept, so time already
            // elapsed since it still counts.
            if (financeProgressData.LastEnergyRestoreTimeTicks == 0)
            {
                financeProgressData.LastEnergyRestoreTimeTicks = DateTime.Now.Ticks;
            }

            StartCoroutine(UpdateEnergyCaller());
        }

        private IEnumerator UpdateEnergyCaller()
        {
            // The interval is read once, so later changes to OneEnergyRestoreTimeInSecond do not
            // alter this loop's wait.
            float delayTime = financeProgressData.OneEnergyRestoreTimeInSecond;

            while (true)
            {
                UpdateEnergy();
                if (financeProgressData.Energy < financeProgressData.EnergyAutoRestoreCapacity)
                {                   
                    yield return new WaitForSeconds(delayTime);
                }
                else
                {
                    generating = false;
                    // The stamp is reset to zero so the next StartGenerating records a fresh start
                    // time.
                    financeProgressData.LastEnergyRestoreTimeTicks = 0;
                    break;
                }
            }
        }

        private void UpdateEnergy()
        {
            var lastDate = new DateTime(financeProgressData.LastEnergyRestoreTimeTicks);
            var timeDiffInSeconds = (DateTime.Now - lastDate).TotalSeconds;
            var amountToRestore = (int)(timeDiffInSeconds / financeProgressData.OneEnergyRestoreTimeInSecond);
            financeProgressData.RestoreEnergy(amountToRestore);
            // Only whole intervals are consumed. With 300-second intervals and 750 seconds
            // elapsed, 2 energy is restored and the stamp moves forward 600 seconds, carrying the
            // remaining 150 seconds into the next interval.
            financeProgressData.LastEnergyRestoreTimeTicks += TimeSpan.FromSeconds(amountToRestore * financeProgressData.OneEnergyRestoreTimeInSecond).Ticks;
        }



        /// <summary>
        /// Credits elapsed time at once, without waiting for the coroutine's next tick.
        /// </summary>
        public void UpdateImmediate()
        {
            UpdateEnergy();
        }
    }

}
