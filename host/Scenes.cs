// Builds each scene as Unity would load it from its scene file: GameObjects, the game's
// components and their inspector values.
using GALDETRO.Core.Collision;
using UnityEngine;

namespace Host
{
    public static class Scenes
    {
        public static void Register()
        {
            Engine.RegisterScene("empty", () => { });
            Engine.RegisterScene("menu", () => { });
            Engine.RegisterScene("gameplay", BuildGameplay);
        }

        private static void BuildGameplay()
        {
            new GameObject("SimpleCollisionSystemUpdater").AddComponent<SimpleCollisionSystemUpdater>();
        }
    }
}
