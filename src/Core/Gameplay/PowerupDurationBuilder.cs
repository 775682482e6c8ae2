/*
 * Builds the per-powerup duration table by reading each base duration from PowerupsManager in
 * index order, then adding a buff value from the gameplay BuffCollection to the first five
 * entries.
 */
using GALDETRO.Core.Architecture;
using GALDETRO.Core.GameData;
using System.Collections.Generic;


namespace GALDETRO.Core.Gameplay
{
    public class PowerupDurationBuilder : IPowerupDurationBuilder
    {

        public float[] GetDurations()
        {
            List<float> durations = new List<float>();



            PowerupsManager powerupManager = PowerupsManager.Instance;
            for(int i = 0; i < powerupManager.PowerupsCount; i++)
            {
                durations.Add(powerupManager.GetBaseDuration(i));
            }

            IBuffCollection buffCollection = MonoBehaviourSingleton<IGameplayEntry>.Instance.Model.BuffCollection;
            // Indexes 0 to 4 are paired with the wind, thunder, fire, light and dark buffs, so
            // PowerupsCount must be at least five; later entries keep their base duration.
            durations[0] += buffCollection.GetBuffValue(BuffProperty.PowerupDuration_0_Wind);
            durations[1] += buffCollection.GetBuffValue(BuffProperty.PowerupDuration_1_Thunder);
            durations[2] += buffCollection.GetBuffValue(BuffProperty.PowerupDuration_2_Fire);
            durations[3] += buffCollection.GetBuffValue(BuffProperty.PowerupDuration_3_Light);
            durations[4] += buffCollection.GetBuffValue(BuffProperty.PowerupDuration_4_Dark);


            return durations.ToArray();
        }
    }
}
