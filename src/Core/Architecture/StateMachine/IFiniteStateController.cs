using System;

namespace GALDETRO.Core.Architecture.StateMachine
{
    /// <summary>
    /// The controller of one state U of a finite state machine.
    /// </summary>
    public interface IFiniteStateController<T, U> where U : IConvertible
    {
    }

    /// <summary>
    /// The controller of one state of a state machine.
    /// </summary>
    public interface IStateController<T>
    {
    }
}
