// Stand-in for UnityEngine.Events: UnityEvent with the persistent
// (inspector-wired) calls that Instantiate copies.
using System;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;

namespace UnityEngine.Events
{
    /// <summary>A call wired in the inspector: a public method of a target object, with an optional argument.</summary>
    [Serializable]
    public class PersistentCall
    {
        public Object target;
        public string methodName;
        public string argument;
    }

    [Serializable]
    public abstract class UnityEventBase
    {
        [SerializeField]
        private List<PersistentCall> persistentCalls = new List<PersistentCall>();

        public void AddPersistentListener(Object target, string methodName, string argument)
        {
            persistentCalls.Add(new PersistentCall { target = target, methodName = methodName, argument = argument });
        }

        protected void InvokePersistent(object[] args)
        {
            foreach (var call in persistentCalls)
            {
                if (call.target == null)
                    continue;
                var methods = call.target.GetType().GetMethods(BindingFlags.Instance | BindingFlags.Public).Where(m => m.Name == call.methodName).ToArray();
                var dynamic = methods.FirstOrDefault(m => m.GetParameters().Length == args.Length && args.Length > 0);
                var method = call.argument != null
                    ? methods.FirstOrDefault(m => m.GetParameters().Length == 1)
                    : dynamic ?? methods.FirstOrDefault(m => m.GetParameters().Length == 0);
                if (method == null)
                    continue;
                var parameters = method.GetParameters();
                var values = method == dynamic ? args
                    : parameters.Length == 1 ? new object[] { Convert(call.argument, parameters[0].ParameterType) }
                    : new object[0];
                method.Invoke(call.target, values);
            }
        }

        /// <summary>
        /// Arguments are kept as strings and parsed into the parameter type with the invariant
        /// culture, with enums parsed by name or number; Unity's persistent calls store typed
        /// argument values instead of parsing text.
        /// </summary>
        private static object Convert(string value, Type type)
        {
            if (type.IsEnum)
                return Enum.Parse(type, value);
            return System.Convert.ChangeType(value, type, System.Globalization.CultureInfo.InvariantCulture);
        }
    }

    [Serializable]
    public class UnityEvent : UnityEventBase
    {
        public void Invoke()
        {
            InvokePersistent(new object[0]);
        }
    }

    [Serializable]
    public abstract class UnityEvent<T0, T1> : UnityEventBase
    {
        public void Invoke(T0 arg0, T1 arg1)
        {
            InvokePersistent(new object[] { arg0, arg1 });
        }
    }
}
