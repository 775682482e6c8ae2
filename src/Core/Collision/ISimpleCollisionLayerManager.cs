/*
 * Layer rules contract: it checks that a layer id is valid and gives its name, and it reports
 * which layers may collide with a given layer, either as an array or as a yes or no for one pair.
 */
namespace GALDETRO.Core.Collision
{
    public interface ISimpleCollisionLayerManager
    {
        int LayerZero { get; }

        bool IsValidLayer(int layer);

        int[] GetCollideLayers(int layer);

        bool CanCollide(int layer1, int layer2);

        string GetLayerName(int layerId);
    }

}
