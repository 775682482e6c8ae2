namespace GALDETRO.Core.Gameplay
{
    /// <summary>
    /// Marks the player's pet.
    /// </summary>
    public interface IPet
    {
    }
}
