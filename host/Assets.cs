// Creates the assets that Unity would load from its asset files, registered under their
// Resources paths.
using GALDETRO.Core;
using GALDETRO.Core.Collision;
using UnityEngine;

namespace Host
{
    public static class Assets
    {
        public static void Register()
        {
            Engine.RegisterAsset(ApplicationConstances.ApplicationDataResourcePath + "/SimpleCollisionLayers", CollisionLayers());
        }

        /// <summary>Layers 0-2 are the ones the game reacts to; the player and green power collide with road elements.</summary>
        private static SimpleCollisionLayerManager CollisionLayers()
        {
            var layers = ScriptableObject.CreateInstance<SimpleCollisionLayerManager>();
            layers.SetLayerName(0, "Player");
            layers.SetLayerName(1, "GreenPower");
            layers.SetLayerName(2, "RoadElement");
            for (var i = 0; i < 4; i++)
                for (var j = 0; j < 4; j++)
                    layers.SetInteraction(i, j, false);
            layers.SetInteraction(0, 2, true);
            layers.SetInteraction(1, 2, true);
            return layers;
        }
    }
}
