/*
 * Model side of a gameplay session, and the Model member of IGameplayEntry. It covers the action
 * camera, action time, player, roadline, mount, main input, horizontal visibility, buffs,
 * background and weapon. Every member is get-only, so the parts themselves cannot be replaced from
 * outside, but their own settable properties can still be changed.
 */
using GALDETRO.Core.Gameplay.Model.Player;
using GALDETRO.Core.Gameplay.Model.ActionTime;
using GALDETRO.Core.Gameplay.Model.ActionCamera;

namespace GALDETRO.Core.Gameplay.Model
{
    public interface IGameplayModel
    {
        IActionCameraModel ActionCamera { get; }
        IActionTimeModel ActionTime { get; }
        IPlayerModel Player { get; }
        IRoadlineModel Roadline { get; }
        IMountModel Mount { get; }
        IMainInputModel MainInput { get; }
        IHorizontalVisibility HorizontalVisibility { get; }
        IBuffCollection BuffCollection { get; }
        IBackgroundModel Background { get; }
        IWeaponModel Weapon { get; }
    }
}
