/*
 * Contract for seeding a set of integer ids, then handing out new ones and releasing used ones.
 */
using UnityEngine;

namespace GALDETRO.Core.Architecture.Helper
{
    public interface IIdsService
    {

        void Initialize(int[] ids);
        void FreeId(int Id);
        int GetNewId();
    }

}
