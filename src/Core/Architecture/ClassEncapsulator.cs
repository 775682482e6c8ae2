using UnityEngine;

namespace GALDETRO.Core.Architecture
{
    /// <summary>
    /// A component that hands out the object behind it through an interface, so callers reach
    /// the class and not the component.
    /// </summary>
    public abstract class ClassEncapsulator<T> : MonoBehaviour
    {
        #region properties

        public T EncapsulatedClass
        {
            get { return GetEncapsulatedClass(); }
        }

        #endregion

        #region methods

        protected abstract T GetEncapsulatedClass();

        #endregion
    }
}
