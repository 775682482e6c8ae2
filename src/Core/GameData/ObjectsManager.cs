using System.Collections.Generic;
using GALDETRO.Core.Architecture;
using UnityEngine;

namespace GALDETRO.Core.GameData
{
    /// <summary>
    /// An asset that lists the prototypes of one kind of item; an item's id is its place in the
    /// list. The asset is loaded from Resources on first use, under the name of its type.
    /// </summary>
    public abstract class ObjectsManager<T, TPrototype> : ScriptableObjectSingleton<T>, IObjectsManager
        where T : ObjectsManager<T, TPrototype>
        where TPrototype : IObjectPrototype
    {
        [SerializeField]
        private List<TPrototype> prototypes = new List<TPrototype>();

        public TPrototype GetPrototype(int prototypeId)
        {
            return prototypes[prototypeId];
        }

        IObjectPrototype IObjectsManager.GetPrototype(int prototypeId)
        {
            return GetPrototype(prototypeId);
        }
    }
}
