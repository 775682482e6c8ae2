// Position providers on the road assets: the obstacle gives its spot, one unit up, to whatever
// aims at it.
using GALDETRO.Core.Gameplay.HelperComponent;
using UnityEngine;

namespace Host
{
    public static partial class Assets
    {
        private static void Background()
        {
            var obstacle = Resources.Load<GameObject>("RoadElements/RoadElement 0");
            Commands.SetMember(Add<RoadElementPositionProvider>(obstacle), "modifier.offsetVector", Vector3.up);
        }
    }
}
