using System.Collections.Generic;

namespace GALDETRO.Core.Architecture.Helper
{
    /// <summary>
    /// Hands out the smallest id that is not in use, so no two live holders share an id; a freed
    /// id can be handed out again.
    /// </summary>
    public class IdsService : IIdsService
    {
        private readonly HashSet<int> usedIds = new HashSet<int>();

        public void Initialize(int[] ids)
        {
            usedIds.Clear();
            usedIds.UnionWith(ids);
        }

        public void FreeId(int Id)
        {
            usedIds.Remove(Id);
        }

        public int GetNewId()
        {
            var id = 1;
            while (usedIds.Contains(id))
                id++;
            usedIds.Add(id);
            return id;
        }
    }
}
