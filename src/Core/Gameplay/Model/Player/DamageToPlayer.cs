namespace GALDETRO.Core.Gameplay.Model.Player
{
    /// <summary>
    /// A damage done to the player.
    /// </summary>
    public class DamageToPlayer
    {
        public DamageKindToPlayer DamgeKind { get; set; }
    }
}
