/*
 * Loads a road element prototype model from resources by element id.
 */
namespace GALDETRO.Core.Gameplay.RoadElement
{
    public interface IRoadElementLoader
    {
        IRoadElementModel LoadPrototypeFromResource(int elementId);
    }
}
