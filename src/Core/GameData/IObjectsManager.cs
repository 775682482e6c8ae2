/*
 * Looks up object prototypes by integer id, and declares the categories of value that a shop item
 * can have.
 */
namespace GALDETRO.Core.GameData
{
    public interface IObjectsManager
    {
        IObjectPrototype GetPrototype(int prototypeId);
    }

    public enum ShopItemValueType { Finance, Character, Pet, Cape, Weapon }
}
