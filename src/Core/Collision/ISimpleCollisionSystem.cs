/*
 * Collision system contract. Colliders are added and removed one at a time, and a ray cast against
 * a layer returns every hit as an array. Each frame is driven through separate start, update and
 * finish entry points.
 */
namespace GALDETRO.Core.Collision
{
    public enum SimpleRayDirection
    {
        Vertical,Horizontal
    }

    public interface ISimpleCollisionSystem
    {
        void AddCollider(ISimpleCollider simpleCollider);
        void RemoveCollider(ISimpleCollider simpleCollider);

        RayCastResult[] CastARay(int layer, SimpleRay simpleRay);

        void StartUpdateSystem();
        void FinishUpdateSystem();
        void UpdateSystem();
    }

}
