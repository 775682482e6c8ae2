/*
 * Collision notification contract. Enter and exit calls come paired with events of the same
 * signature, and in every call the first argument is our collider and the second is the other one.
 */
namespace GALDETRO.Core.Collision
{
    public delegate void SimpleCollisionHandler(ISimpleCollider ourCollider,ISimpleCollider theirCollider);

    public interface ISimpleCollisionReceiver
    {
        event SimpleCollisionHandler OnCollisionEnter;
        event SimpleCollisionHandler OnCollisionExit;

        void EnterCollision(ISimpleCollider ourCollider,ISimpleCollider theirCollider);
        void ExitCollsion(ISimpleCollider ourCollider, ISimpleCollider theirCollider);
    }

}
