using UnityEngine;

namespace GALDETRO.Core.Architecture
{
    /// <summary>
    /// Hands out the indices 0..count-1 in a shuffled order; a new order is shuffled once every
    /// index has been handed out.
    /// </summary>
    public class PermutationList
    {
        #region fields

        private readonly int[] indices;
        private int position;

        #endregion

        #region constructors

        public PermutationList(int count)
        {
            indices = new int[count];
            for (var i = 0; i < count; i++)
                indices[i] = i;
            Shuffle();
        }

        #endregion

        #region methods

        public int GetNextIndex()
        {
            if (position >= indices.Length)
                Shuffle();
            return indices[position++];
        }

        private void Shuffle()
        {
            for (var i = indices.Length - 1; i > 0; i--)
            {
                var j = Random.Range(0, i + 1);
                var temp = indices[i];
                indices[i] = indices[j];
                indices[j] = temp;
            }
            position = 0;
        }

        #endregion
    }
}
