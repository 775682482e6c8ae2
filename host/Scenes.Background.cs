// The backgrounds of the gameplay scene: two scrolling backgrounds seen by their own camera, the
// components that choose and tint them, the view that scrolls them, and the position providers
// with their targets.
using System.Collections.Generic;
using GALDETRO.Core.Gameplay;
using GALDETRO.Core.Gameplay.Controller;
using GALDETRO.Core.Gameplay.HelperComponent;
using GALDETRO.Core.Gameplay.View;
using GALDETRO.Test;
using UnityEngine;

namespace Host
{
    public static partial class Scenes
    {
        /// <summary>
        /// Forest: two texture-tiling layers (ratios 0.2 and 0.5); Night: one quad with two textures (ratios 0.1 and 0.4),
        /// filling the background camera's view; both 20 units wide. The bonus background is Night.
        /// </summary>
        private static void Backgrounds(GameObject root)
        {
            // The camera is added to the Background object itself, so the ScaleToCameraSize on the
            // Night quad below is given this camera and no other.
            var backgrounds = Child(root, "Background", true);
            var camera = backgrounds.AddComponent<Camera>();
            var forest = Child(backgrounds, "Forest", true).AddComponent<ScrollingBackgroundController>();
            // Each pair is a child name and its cameraPositionXRatio; both layers become children
            // of Forest, each with a MeshRenderer on the same object as its tiling component.
            foreach (var (name, ratio) in new[] { ("Far", 0.2f), ("Near", 0.5f) })
            {
                var layer = Child(forest.gameObject, name, true);
                layer.AddComponent<MeshRenderer>();
                var tiling = layer.AddComponent<ScrollingBackgroundLayerTextureTiling>();
                Set(tiling, "layerWidth", 20f);
                Set(tiling, "cameraPositionXRatio", ratio);
            }
            var night = Child(backgrounds, "Night", true);
            // The Night quad keeps its renderer, its controller and its scaler on one object,
            // while Forest's renderers sit on its layer children.
            night.AddComponent<MeshRenderer>();
            var oneRenderer = night.AddComponent<OneRendererScrollingBackgroundController>();
            Set(oneRenderer, "layerWidth", 20f);
            Set(oneRenderer, "layer0ScrollingRatio", 0.1f);
            Set(oneRenderer, "layer1ScrollingRatio", 0.4f);
            Set(night.AddComponent<ScaleToCameraSize>(), "targetCamera", camera);

            // MultiBackgroundsController gets no fields set here; it is only handed to
            // TestChangeBackground below.
            var multi = backgrounds.AddComponent<MultiBackgroundsController>();
            var random = backgrounds.AddComponent<SetBackgroundRandom>();
            // The random choice is between these two, with Forest at index 0 and Night at index 1;
            // setAtAwake is set to true on the next line.
            Set(random, "backgrounds", new List<ScrollingBackground> { forest, oneRenderer });
            Set(random, "setAtAwake", true);
            var bonus = backgrounds.AddComponent<TestChangeBackground>();
            Set(bonus, "multiBackgroundsController", multi);
            Set(bonus, "bonusBackgroundId", 1);
            // This setter is given Forest as its background reference, while the Temporary setter
            // below is given Night.
            Set(Child(backgrounds, "ByReference", true).AddComponent<SetBackgroundByReferenceInScene>(), "scrollingBackgroundController", forest);
            var temporary = Child(backgrounds, "Temporary", true).AddComponent<TemporaryBackgroundSetter>();
            // Colors are RGBA from 0 to 1, so this tint keeps red full and halves green and blue;
            // the realtime tint below halves red and green instead.
            Set(temporary, "tintColor", new Color(1, 0.5f, 0.5f, 1));
            Set(temporary, "scrollingBackground", oneRenderer);
            var tint = Child(backgrounds, "Tint", true).AddComponent<BackgroundTintColorRealtimeSetter>();
            Set(tint, "color", new Color(0.5f, 0.5f, 1, 1));
            // Because it is disabled right away, Unity does not call its per-frame methods until
            // it is enabled again.
            tint.enabled = false;

            // Root must already have a child named View, because Find returns null otherwise and
            // reading gameObject from it throws.
            root.transform.Find("View").gameObject.AddComponent<ScrollingBackgroundView>();
            // The position providers are built last, as children of root rather than of
            // Background.
            PositionProviders(root);
        }

        /// <summary>One provider of each kind; the transform ones aim at A (5,1) and B (8,3).</summary>
        private static void PositionProviders(GameObject root)
        {
            var providers = Child(root, "Providers", true);
            var a = Child(providers, "A", true).transform;
            // A and B positions are local to the Providers object.
            a.localPosition = new Vector3(5, 1, 0);
            var b = Child(providers, "B", true).transform;
            b.localPosition = new Vector3(8, 3, 0);
            Set(Child(providers, "Constant", true).AddComponent<ConstantPositionProvider>(), "position", new Vector3(1, 2, 3));
            var transformProvider = Child(providers, "Transform", true).AddComponent<TransformPositionProvider>();
            // This provider aims at A, and the dotted path on the next line sets offsetVector
            // inside its modifier to (0, 1, 0).
            Set(transformProvider, "targetTransform", a);
            Set(transformProvider, "modifier.offsetVector", Vector3.up);
            var random = Child(providers, "TransformRandom", true).AddComponent<TransformRandomPositionProvider>();
            // The random provider chooses between A and B, and it later serves as the source for
            // YCurveRandom.
            Set(random, "transforms", new List<Transform> { a, b });
            var player = Child(providers, "Player", true).AddComponent<PlayerPositionProvider>();
            Set(Child(providers, "PlayerWithModifier", true).AddComponent<PlayerPositionProviderWithModifier>(), "modifier.offsetVector", new Vector3(0, 2, 0));
            Child(providers, "PlayerThreeState", true).AddComponent<PlayerThreeStatePositionProvider>();
            Child(providers, "PlayerWeakPoint", true).AddComponent<PlayerWeakPoinPositionProvider>();
            Child(providers, "PlayerCapeSlot", true).AddComponent<PlayerCapeSlotPositionProvider>();
            // Roadline takes the plain PlayerPositionProvider made above as its reference
            // position, which is the only use of that variable.
            Set(Child(providers, "Roadline", true).AddComponent<RoadlinePositionProvider>(), "referencePosition", player);
            var quad = Child(providers, "QuadStretcherLeft", true);
            quad.transform.localPosition = new Vector3(10, 0, 0);
            // The object is placed at x 10 and stretched four times along x before
            // QuadStretcherLeftPositionProvider is added to it.
            quad.transform.localScale = new Vector3(4, 1, 1);
            quad.AddComponent<QuadStretcherLeftPositionProvider>();
            var curve = Child(providers, "YCurveRandom", true).AddComponent<YCurveRandomPositionProvider>();
            Set(curve, "originalPositionProvider", random);
            Set(curve, "leftDistance", 1f);
            Set(curve, "rightDistance", 1f);
            // AnimationCurve.Linear goes from value 0 at time 0 to value 2 at time 1, so at time
            // 0.5 it gives 1; leftDistance and rightDistance are both 1.
            Set(curve, "yCurve", AnimationCurve.Linear(0, 0, 1, 2));
        }
    }
}
