using System.Collections.Generic;

namespace GALDETRO.Core.Architecture
{
    /// <summary>
    /// Holds boost components; the boosted value is the sum of their values. A component may
    /// remove itself while its value is read.
    /// </summary>
    public abstract class BoostContainer<T>
    {
        private readonly List<IBoostComponent<T>> boostComponents = new List<IBoostComponent<T>>();

        public T BoostedValue
        {
            get
            {
                var result = default(T);
                foreach (var boostComponent in boostComponents.ToArray())
                {
                    result = Add(result, boostComponent.BoostValue);
                }

                return result;
            }
        }

        public void AddBoostComponent(IBoostComponent<T> boostComponent)
        {
            if (!boostComponents.Contains(boostComponent))
            {
                boostComponents.Add(boostComponent);
            }
        }

        public void RemoveBoostComponent(IBoostComponent<T> boostComponent)
        {
            boostComponents.Remove(boostComponent);
        }

        protected abstract T Add(T value1, T value2);
    }
}
