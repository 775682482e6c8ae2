using System.Collections.Generic;
using UnityEngine;

namespace GALDETRO.Core.GameData
{
    /// <summary>
    /// An asset that lists the prototypes of one kind of item; an item's id is its place in the
    /// list. The asset is loaded from Resources on first use, under the name of its type.
    /// </summary>
    public abstract class ObjectsManager<T, TPrototype> : ScriptableObject, IObjectsManager
        where T : ObjectsManager<T, TPrototype>
        where TPrototype : IObjectPrototype
    {
        [SerializeField]
        private List<TPrototype> prototypes = new List<TPrototype>();

        private static T instance = null;

        public static T Instance
        {
            get
            {
                if (instance == null)
                {
                    instance = Resources.Load<T>(ApplicationConstances.ApplicationDataResourcePath + "/" + typeof(T).Name);

                    if (instance == null)
                    {
                        instance = CreateInstance<T>();
                    }
                }

                return instance;
            }
        }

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
