/*
 * Shop tabs; Shop activates the panel at each value's integer index.
 */
namespace GALDETRO.Core
{
    public enum ShopTab
    {
        Gear, Diamond, Energy
    }
}
