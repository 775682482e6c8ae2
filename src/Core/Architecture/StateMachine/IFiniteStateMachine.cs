/*
 * Machine contract keyed by a state value of type U that must be IConvertible, with T bound to a
 * finite state controller over the same T and U.
 */
using UnityEngine;
using System;

namespace GALDETRO.Core.Architecture.StateMachine
{
    public interface IFiniteStateMachine<T, U> where T : IFiniteStateController<T, U> where U : IConvertible
    {
        U CurrentState { get; }
        void SetState(U state);
    }
}
