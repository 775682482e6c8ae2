/*
 * The three currencies a GameCost can be priced in.
 */
namespace GALDETRO.Core
{
    public enum GameCurrency
    {
        Gear, Diamond, Energy
    }
}
