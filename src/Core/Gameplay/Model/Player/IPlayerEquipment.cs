/*
 * The player's equipped pet and weapon model, both of which can be set.
 */
namespace GALDETRO.Core.Gameplay.Model.Player
{
    public interface IPlayerEquipment {
        IPet Pet { get; set; }

        Model.IWeaponModel Weapon { get; set; }
    }
}
