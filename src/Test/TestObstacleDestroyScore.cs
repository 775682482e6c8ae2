/*
 * Context-menu test that adds a buff to the gameplay buff collection, raising the chance to double
 * the obstacle destroy score. The value is limited to 0 to 1 in the inspector.
 */
using GALDETRO.Core.Architecture;
using GALDETRO.Core.Gameplay;
using UnityEngine;

namespace GALDETRO.Test
{
    public class TestObstacleDestroyScore : MonoBehaviour
    {
        [SerializeField]
        [Range(0f, 1f)]
        private float buff = 0.2f;

        [ContextMenu("AddBuff")]
        public void AddBuff()
        {
            MonoBehaviourSingleton<IGameplayEntry>.Instance.Model.BuffCollection.AddBuff(BuffProperty.ChanceToDoubleObstacleDestroyScore,buff, false);
        }
    }
}
