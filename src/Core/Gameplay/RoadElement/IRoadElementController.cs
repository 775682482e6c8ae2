/*
 * Controller tied to a road element model that can be set. It is initialized, and when its element
 * is cloned it is given the original model and controller.
 */
namespace GALDETRO.Core.Gameplay.RoadElement
{
    public interface IRoadElementController
    {
        IRoadElementModel RoadElementModel { get; set; }
        void Initialize();
        void OnRoadElementClone(IRoadElementModel originalRoadElementModel, IRoadElementController originalRoadElementController);
    }
}
