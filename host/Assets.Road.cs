// The road assets: the road segment prefab, the road element prefabs, the road segment data made
// with the game's own serialization, the pavers and the gameplay setting.
using System.Collections.Generic;
using GALDETRO.Core;
using GALDETRO.Core.Architecture.ParametersTable;
using GALDETRO.Core.Collision;
using GALDETRO.Core.GameData;
using GALDETRO.Core.Gameplay.Controller;
using GALDETRO.Core.Gameplay.HelperComponent;
using GALDETRO.Core.Gameplay.Model;
using GALDETRO.Core.Gameplay.Model.Player;
using GALDETRO.Core.Gameplay.RoadElement;
using UnityEngine;

namespace Host
{
    public static partial class Assets
    {
        public const string RoadSegmentPrefab = "Prefabs/RoadSegment";

        /// <summary>
        /// Element 0 is an obstacle that knocks the player back, 1 a pickup that goes when touched, 2 an element with parameters.
        /// Segment 0 also places the powerup and the Cyclope bot (green power assets), so that a run meets each.
        /// </summary>
        private static void Road()
        {
            // The segment prefab holds a controller wired to its own model.
            var segment = Prefab(RoadSegmentPrefab);
            Commands.SetMember(Add<RoadSegmentController>(segment), "roadSegmentModel", Add<RoadSegmentModel>(segment));

            // Element 0 has a 1 by 2 collider and knocks the player back. Background later loads
            // this prefab by its path to add a position provider.
            var obstacle = RoadElement(0, new Vector2(1, 2));
            Commands.SetMember(Add<PlayerDamageCasterRE>(obstacle), "damageKind", DamageKindToPlayer.KnockBack);
            Add<RoadElementCommonEvents>(obstacle);

            var pickup = RoadElement(1, new Vector2(1, 1));
            // The pickup returns to its pool as soon as it hits the player.
            Commands.AddListener(Commands.GetMember(Add<HitPlayerTriggerRE>(pickup), "onHitPlayerEvent"), pickup.GetComponent<RoadElementModel>(), "GoBackToPool", null);

            var parameters = RoadElement(2, new Vector2(1, 1));
            // The dispatcher sits on the element root, while the parameter users sit on the Body
            // child.
            Add<RoadElementParametersDispatcher>(parameters);
            var body = Child(parameters, "Body");
            // The body reads its uniform scale from the "scale" parameter, which defaults to 1,
            // and its countdown from the "time" parameter.
            Commands.SetMember(Add<UniformScaleRE>(body), "scaleParameter.key", "scale");
            Commands.SetMember(body.GetComponent<UniformScaleRE>(), "scaleParameter.defaultValue", 1f);
            Commands.SetMember(Add<TimeTriggerRE>(body), "countDownTimeParameter.key", "time");
            Add<ResetableTransform>(body);

            // Segment 0 is 30 long and holds the powerup at x 5, the obstacle at 10, the Cyclope
            // bot at 18 and the pickup at 20. Only ids are stored, so the powerup and bot prefabs
            // can be built later by Services and GreenPower.
            Segment(0, 30, new[] { (PowerupElementId, 5f), (0, 10f), (4, 18f), (1, 20f) }, null);
            // Segment 1 is 20 long. Each of its elements gets the parameters scale "2" and time
            // "0.5", which element 2 reads through its Body child.
            Segment(1, 20, new[] { (1, 10f), (2, 15f) }, new Dictionary<string, string> { { "scale", "2" }, { "time", "0.5" } });
            // Segment 2 is an empty segment 10 long, the one the endless paver uses as the bonus
            // scene entrance.
            Segment(2, 10, new (int, float)[0], null);

            var endless = ScriptableObject.CreateInstance<EndlessRoadSegmentPaver>();
            // The normal levels are 60 of segment 0, then 40 of segment 1 followed by the bonus
            // scene. The loop levels run segments 0 and 1 with no bonus scene.
            Commands.SetMember(endless, "endlessRoadSegmentsDefinition.normalLevels", new List<RoadSegmentsLevel> { Level(60, false, 0), Level(40, true, 1) });
            Commands.SetMember(endless, "endlessRoadSegmentsDefinition.loopLevels", new List<RoadSegmentsLevel> { Level(50, false, 0), Level(20, false, 1) });
            Commands.SetMember(endless, "endlessRoadSegmentsDefinition.bonusSceneEntrance.roadSegments", new List<int> { 2 });
            Engine.RegisterAsset("Pavers/Endless", endless);

            var story = ScriptableObject.CreateInstance<StoryRoadSegmentPaver>();
            // The story paver lays segments 0, 1 and 0 in that order.
            Commands.SetMember(story, "roadSegmentIds", new List<int> { 0, 1, 0 });
            Engine.RegisterAsset("Pavers/Story", story);

            var setting = ScriptableObject.CreateInstance<GameplaySetting>();
            Commands.SetMember(setting, "settingName", "Endless");
            // The registered setting uses the endless paver; the story paver is only registered on
            // its own.
            Commands.SetMember(setting, "mainRoadSegmentPaver", endless);
            Engine.RegisterAsset(Data + "GameplaySetting", setting);
        }

        private static GameObject Prefab(string path)
        {
            // The object is named after the last path part, so "Prefabs/RoadSegment" gives
            // "RoadSegment". A path without a slash keeps its whole text, because LastIndexOf
            // returns -1.
            var prefab = new GameObject(path.Substring(path.LastIndexOf('/') + 1));
            Engine.RegisterAsset(path, prefab);
            return prefab;
        }

        private static GameObject Child(GameObject parent, string name)
        {
            var child = new GameObject(name);
            // Passing false keeps the child's local values as they are under the new parent,
            // rather than preserving a world position.
            child.transform.SetParent(parent.transform, false);
            return child;
        }

        /// <summary>Adds a component as the editor does, calling its Reset.</summary>
        private static T Add<T>(GameObject go) where T : Component
        {
            // The Reset call matches what the add command does, so components built here and by
            // commands start from the same defaults.
            return (T)Engine.AddComponent(go, typeof(T), c => Engine.SendMessage(c, "Reset"));
        }

        /// <summary>An element prefab with its model, placement, recycling and a collider on the road element layer.</summary>
        private static GameObject RoadElement(int id, Vector2 size)
        {
            // The id follows a space, as in "RoadElements/RoadElement 4". This is the path
            // Background loads for element 0.
            var element = Prefab("RoadElements/RoadElement " + id);
            var model = Add<RoadElementModel>(element);
            // The weak point is the element's own root transform.
            Commands.SetMember(model, "weakPointTransform", element.transform);
            Add<RoadElementTransformSetter>(element);
            Add<RoadElementHorizontalSleep>(element);
            Add<RoadElementStateSaver>(element);
            var receiver = Add<SimpleCollisionReceiver>(element);
            // The rectangle collider reports to the receiver added just before it and takes the
            // given size.
            var collider = Add<SimpleRectangleCollider>(element);
            Commands.SetMember(collider, "collisionReceiver", receiver);
            Commands.SetMember(collider, "size", size);
            Add<RoadElementCollisionEventsDispatcher>(element);
            return element;
        }

        /// <summary>Segment data: elements (id, x) on the road, the given parameters on each.</summary>
        private static void Segment(int id, float length, (int, float)[] elements, Dictionary<string, string> parameters)
        {
            // A temporary object hosts a ParametersTable, so each element can get a
            // SerializableParametersTable made from it. The object is destroyed once all elements
            // are built, and a null dictionary gives an empty table.
            var table = new GameObject("Parameters").AddComponent<ParametersTable>();
            var entries = new List<ParametersTable.Parameter>();
            foreach (var parameter in parameters ?? new Dictionary<string, string>())
                entries.Add(new ParametersTable.Parameter { key = parameter.Key, value = parameter.Value });
            Commands.SetMember(table, "parameters", entries);
            var data = new List<RoadElementDataCommon>();
            // Each element sits at its x with unit scale, and all elements of a segment share the
            // same parameter entries.
            foreach (var (elementId, x) in elements)
                data.Add(new RoadElementDataCommon(elementId, new RoadElementTransform { PositionX = x, ScaleX = 1, ScaleY = 1 }, new SerializableParametersTable(table), null));
            Object.Destroy(table.gameObject);
            // The segment is stored as a TextAsset holding the bytes of its serialized
            // RoadSegmentData, under "RoadSegments/RoadSegment " plus the id.
            Engine.RegisterAsset("RoadSegments/RoadSegment " + id, new TextAsset(new RoadSegmentData(length, 10, 0, data).SerializeToBytes()));
        }

        private static RoadSegmentsLevel Level(float designLength, bool followedByBonusScene, params int[] segments)
        {
            var level = new RoadSegmentsLevel();
            Commands.SetMember(level, "designLength", designLength);
            Commands.SetMember(level, "followedByBonusScene", followedByBonusScene);
            // The segment ids go into the level's nested roadSegments list.
            Commands.SetMember(level, "roadSegments.roadSegments", new List<int>(segments));
            return level;
        }
    }
}
