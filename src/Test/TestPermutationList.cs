/*
 * Context-menu test that creates a permutation list of a set size, then logs that many next
 * indices from it.
 */
using GALDETRO.Core.Architecture;
using UnityEngine;

namespace GALDETRO.Test
{
    public class TestPermutationList : MonoBehaviour
    {
        PermutationList permutationList;
        [SerializeField]
        private int numberOfElements = 5;

        [ContextMenu("Init")]
        private void Init()
        {
            permutationList = new PermutationList(numberOfElements);
        }

        [ContextMenu("Print")]
        private void Print()
        {
            for(int i = 0; i < numberOfElements; i++)
            {
                // Print needs Init to have run first; until then permutationList is null.
                Debug.Log(permutationList.GetNextIndex());
            }
        }
    }
}
