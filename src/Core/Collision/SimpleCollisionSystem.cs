/*
 * Keeps one registry of colliders, grouped by layer, and on each update tests every active
 * collider against the active colliders in the layers the layer manager lists for its layer,
 * raising enter and exit events on their receivers. Colliders added or removed while detection
 * runs are queued and applied once it ends, and a queued removal sets Active to false so that
 * detection skips the collider until then. A pair is tested only from the side of the collider
 * with the higher unique id. StartUpdateSystem and FinishUpdateSystem only forward their hooks to
 * active colliders and run no detection.
 */
using System;
using System.Collections.Generic;

using GALDETRO.Core.Architecture.Helper;

namespace GALDETRO.Core.Collision {
    /// <summary>
    /// A class implements ISimpleCollisionSystem
    /// It's a singleton class
    /// </summary>
    public class SimpleCollisionSystem : ISimpleCollisionSystem {
        #region Fields
        /// <summary>
        /// Created on the first read of Instance and reused after that.
        /// </summary>
        private static ISimpleCollisionSystem instance = null;
        private ISimpleCollisionLayerManager layerManager;
        /// <summary>
        /// Maps a layer to its colliders. A list is created on the first add to its layer and stays
        /// in place even when it becomes empty.
        /// </summary>
        private Dictionary<int, List<ISimpleCollider>> collidersDictionary = new Dictionary<int, List<ISimpleCollider>>();
        /// <summary>
        /// Flat list of every registered collider in the order they were registered, used by every
        /// full scan.
        /// </summary>
        private List<ISimpleCollider> allColliders = new List<ISimpleCollider>();
        /// <summary>
        /// True only while UpdateSystem runs DetectCollision. It makes AddCollider and
        /// RemoveCollider queue their work instead of changing the lists being iterated.
        /// </summary>
        private bool isUpdating = false;
        private IIdsService idsService = new IdsService();

        #region Helpers
        private List<ISimpleCollider> toRemoveColliders = new List<ISimpleCollider>();
        private List<ISimpleCollider> toAddColliders = new List<ISimpleCollider>();
        #endregion
        #endregion
        #region Constructors
        private SimpleCollisionSystem() {
            Initialize();
        }
        #endregion
        #region Instance
        /// <summary>
        /// The constructor calls Initialize, so the layer manager is already set before the first
        /// add or detection.
        /// </summary>
        public static ISimpleCollisionSystem Instance {
            get {
                if (instance == null) {
                    instance = new SimpleCollisionSystem();
                }
                return instance;
            }
        }
        #endregion
        #region ISimpleCollisionSystem implementations
        /// <summary>
        /// A queued collider is not checked here. Its layer check and id assignment happen when
        /// AddQueuedColliders calls this again after detection.
        /// </summary>
        void ISimpleCollisionSystem.AddCollider(ISimpleCollider simpleCollider) {
            if (isUpdating) {
                toAddColliders.Add(simpleCollider);
                return;
            }
            // An invalid layer is replaced with LayerZero before the id is assigned, so the
            // collider is stored under the layer it actually ends up with.
            if (!layerManager.IsValidLayer(simpleCollider.Layer)) {
                simpleCollider.Layer = layerManager.LayerZero;
                GALDETROLog.LogWarning("Layer is invalid. Change to LayerZero.");
            }
            int layer = simpleCollider.Layer;
            if (collidersDictionary.ContainsKey(layer)) {
                simpleCollider.UniqueId = idsService.GetNewId();
                collidersDictionary[layer].Add(simpleCollider);
            } else {
                collidersDictionary[layer] = new List<ISimpleCollider>();
                simpleCollider.UniqueId = idsService.GetNewId();
                collidersDictionary[layer].Add(simpleCollider);
            }
            allColliders.Add(simpleCollider);
        }

        /// <summary>
        /// Throws when the collider's current layer has no list or the list does not hold it. The
        /// freed id can then be handed out again by the ids service.
        /// </summary>
        void ISimpleCollisionSystem.RemoveCollider(ISimpleCollider simpleCollider) {
            if (isUpdating) {
                // The collider stays inactive after the queued removal finishes, because nothing
                // here sets Active back to true.
                simpleCollider.Active = false; // Hide colliders until removed
                toRemoveColliders.Add(simpleCollider);
                return;
            }
            int layer = simpleCollider.Layer;
            if (!collidersDictionary.ContainsKey(layer)) {
                throw new Exception("Collider to remove is not found");
            }
            else {
                List<ISimpleCollider> list = collidersDictionary[layer];
                if (!list.Contains(simpleCollider)) {
                    throw new Exception("Collider to remove is not found");
                }
                idsService.FreeId(simpleCollider.UniqueId);
                list.Remove(simpleCollider);
                allColliders.Remove(simpleCollider);
            }
        }

        /// <summary>
        /// Scans the whole flat list and filters by layer and Active, instead of reading the
        /// layer's list. Only results with at least one collision are returned.
        /// </summary>
        RayCastResult[] ISimpleCollisionSystem.CastARay(int layer, SimpleRay simpleRay) {
            List<RayCastResult> results = new List<RayCastResult>();
            foreach (ISimpleCollider collider in allColliders) {
                if (collider.Active && collider.Layer == layer) {
                    RayCastResult result = collider.CollideWith(simpleRay);
                    if (result.CollisionsCount != 0) {
                        results.Add(result);
                    }
                }
            }
            return results.ToArray();
        }

        void ISimpleCollisionSystem.UpdateSystem() {
            isUpdating = true;
            DetectCollision();
            isUpdating = false;
            // Additions are applied before removals, so a collider added and removed in the same
            // pass is found when it is removed.
            AddQueuedColliders();
            RemoveQueuedColliders();
        }

        /// <summary>
        /// Only calls the start hook on active colliders. It does not touch the queues or the
        /// isUpdating flag.
        /// </summary>
        void ISimpleCollisionSystem.StartUpdateSystem() {
            foreach (ISimpleCollider collider in allColliders) {
                if (collider.Active) {
                    collider.OnCollisionSystemStartUpdate();
                }
            }
        }

        void ISimpleCollisionSystem.FinishUpdateSystem() {
            foreach (ISimpleCollider collider in allColliders) {
                if (collider.Active) {
                    collider.OnCollisionSystemFinishUpdate();
                }
            }
        }
        #endregion
        #region Misc methods
        private void DetectCollision() {
            foreach (ISimpleCollider collider in allColliders) {
                if (collider.Active) {
                    DetectCollision(collider);
                }
            }
        }

        private void DetectCollision(ISimpleCollider collider) {
            // The layers returned for this collider's layer decide which lists are searched. A
            // layer with no list yet is skipped.
            int[] shouldCollide = layerManager.GetCollideLayers(collider.Layer);
            foreach (int layer in shouldCollide) {
                if (!collidersDictionary.ContainsKey(layer)) {
                    continue;
                }
                List<ISimpleCollider> colliders = collidersDictionary[layer];
                for (int i = 0; i < colliders.Count; i++) {
                    ISimpleCollider collidee = colliders[i];
                    if (!collidee.Active) {
                        continue;
                    }
                    // With ids 3 and 5, the pair is tested only while 5 is the outer collider.
                    // Equal ids are skipped, so a collider is never tested against itself.
                    if (collidee.UniqueId < collider.UniqueId) { // to avoid duplicated collision detection
                        DetectCollision(collider, collidee);
                    }
                }
            }
        }

        /// <summary>
        /// Pairs where neither side has a receiver are skipped. Both the previous-frame state and
        /// the buffer are read and written on collider1 only, which is always the higher-id side.
        /// </summary>
        private void DetectCollision(ISimpleCollider collider1, ISimpleCollider collider2) {
            if (collider1.CollisionReceiver != null || collider2.CollisionReceiver != null) {
                bool collideThisFrame = collider1.CollideWith(collider2);
                if (collideThisFrame) {
                    // An enter event fires only on the first frame of contact. Later frames only
                    // add the pair to collider1's buffer.
                    if (!collider1.CollidePreviousFrameWith(collider2)) {
                        DispatchCollisionEnterEvent(collider1, collider2);
                    }
                    collider1.AddCollisionToBuffer(collider2);
                } else if (collider1.CollidePreviousFrameWith(collider2)){
                    DispatchCollisionExitEvent(collider1, collider2);
                }
            }
        }

        /// <summary>
        /// Each receiver gets its own collider first and the other one second.
        /// </summary>
        private void DispatchCollisionEnterEvent(ISimpleCollider collider1, ISimpleCollider collider2) {
            if (collider1.CollisionReceiver != null) {
                collider1.CollisionReceiver.EnterCollision(collider1, collider2);
            }
            if (collider2.CollisionReceiver != null) {
                collider2.CollisionReceiver.EnterCollision(collider2, collider1);
            }
        }

        private void DispatchCollisionExitEvent(ISimpleCollider collider1, ISimpleCollider collider2) {
            if (collider1.CollisionReceiver != null) {
                collider1.CollisionReceiver.ExitCollsion(collider1, collider2);
            }
            if (collider2.CollisionReceiver != null) {
                collider2.CollisionReceiver.ExitCollsion(collider2, collider1);
            }
        }

        private void RemoveQueuedColliders() {
            // Entries are processed from last to first. A collider queued twice for removal makes
            // the second call throw, because it is no longer found.
            for (int i = toRemoveColliders.Count-1; i >= 0; i--) {
                ((ISimpleCollisionSystem)this).RemoveCollider(toRemoveColliders[i]);
            }
            toRemoveColliders.Clear();
        }

        private void AddQueuedColliders() {
            // Runs in reverse queue order. If A and then B were queued, B is registered and gets
            // its id before A.
            for (int i = toAddColliders.Count - 1; i >= 0; i--) {
                ((ISimpleCollisionSystem)this).AddCollider(toAddColliders[i]);
            }
            toAddColliders.Clear();
        }

        private void Initialize() {
            // Shares the layer manager's single instance, so layer validity and collide-layer
            // lists come from that one object.
            layerManager = SimpleCollisionLayerManager.Instance;
        }
        #endregion
    }
}
