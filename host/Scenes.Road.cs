// The road of the gameplay scene: element and segment services, loaders, pavers, and the
// player's collider.
using System.Collections.Generic;
using GALDETRO.Core.Collision;
using GALDETRO.Core.GameData;
using GALDETRO.Core.Gameplay;
using GALDETRO.Core.Gameplay.Controller;
using GALDETRO.Core.Gameplay.HelperComponent;
using GALDETRO.Core.Gameplay.RoadElement;
using UnityEngine;

namespace Host
{
    public static partial class Scenes
    {
        /// <summary>
        /// Builds the road on a Road child of root, fills the gameplay service's road fields and
        /// the controller's paver, then gives the player object its collider.
        /// </summary>
        private static void Road(GameObject root, GameplayService service, GameplayController controller, GameObject player)
        {
            var road = Child(root, "Road", true);
            // The element service's pool, loader, spawner and alive-elements manager all sit on
            // the Road object itself, as do the segment parts below.
            var elements = road.AddComponent<RoadElementService>();
            Set(elements, "roadElementPool", road.AddComponent<RoadElementPoolEncapsulator>());
            Set(elements, "roadElementLoader", road.AddComponent<RoadElementLoader>());
            Set(elements, "roadElementSpawner", road.AddComponent<RoadElementSpawner>());
            Set(elements, "aliveRoadElementsManager", road.AddComponent<AliveRoadElementManager>());
            Set(service, "roadElement", elements);
            var segments = road.AddComponent<RoadSegmentService>();
            Set(segments, "roadSegmentPoolEncapsulator", road.AddComponent<RoadSegmentPoolEncapsulator>());
            Set(segments, "roadSegmentSpawner", road.AddComponent<RoadSegmentSpawner>());
            Set(service, "roadSegment", segments);
            Set(service, "roadSegmentData", road.AddComponent<RoadSegmentDataService>());

            // The ids are 0, 1, 2 and 4, plus the powerup element id taken from Assets.
            Set(road.AddComponent<AllRoadElementLoader>(), "elementIds", new[] { 0, 1, 2, 4, Assets.PowerupElementId });
            // Loads the road segment prefab from Resources and hands over its
            // RoadSegmentController; Load returns null for a missing path, and calling
            // GetComponent on that throws.
            Set(road.AddComponent<RoadSegmentControllerInitializer>(), "roadSegmentControllerEncapsulator", Resources.Load<GameObject>(Assets.RoadSegmentPrefab).GetComponent<RoadSegmentController>());
            Set(controller, "roadSegmentPaverController", road.AddComponent<RoadSegmentPaverController>());
            var bonus = road.AddComponent<BonusRoadSegmentPaver>();
            // A list with one empty group is set first so that the next path's index 0 has a group
            // to write into; bonus groups use segment 1 and the exit uses segment 2.
            Set(bonus, "bonusRoadSegmentDefinition.bonusGroups", new List<RoadSegmentsGroup> { new RoadSegmentsGroup() });
            Set(bonus, "bonusRoadSegmentDefinition.bonusGroups.0.roadSegments", new List<int> { 1 });
            Set(bonus, "bonusRoadSegmentDefinition.exitSegments.roadSegments", new List<int> { 2 });
            Child(road, "ExitBonus", true).AddComponent<SignalExitBonusScene>();

            // The collider is on layer 0, 1 wide and 2 tall, with an upward offset of 1, which is
            // half its height.
            var collider = player.AddComponent<SimpleRectangleCollider>();
            Set(collider, "layer", 0);
            Set(collider, "size", new Vector2(1, 2));
            Set(collider, "offset", new Vector2(0, 1));
        }
    }
}
