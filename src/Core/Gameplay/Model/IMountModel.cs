/*
 * Mount state: a settable mount point and a MountState. The MountState values cover sleep, summon,
 * moving to the bonus scene, being in it, moving back to the game, and exit.
 */
namespace GALDETRO.Core.Gameplay.Model
{
    public enum MountState { Sleep, Summon, MoveToBonusScene, InBonusScene, MoveBackToGame, Exit }

    public interface IMountModel
    {
        UnityEngine.Vector3 MountPoint { get; set; }
        MountState State { get; set; }
    }
}
