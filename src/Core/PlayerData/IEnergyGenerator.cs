namespace GALDETRO.Core.PlayerData {

    /// <summary>
    /// Interface for EnergyGenerator.
    /// Describe a generator that generates energy based on time.
    /// </summary>
    public interface IEnergyGenerator {

        void UpdateImmediate();

    }

}
