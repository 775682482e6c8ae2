using System;

namespace GALDETRO.Core.Architecture.StateMachine
{
    /// <summary>
    /// The controller of one state U of a finite state machine. The machine calls OnEnter when it
    /// switches to this controller's state and OnExit when it leaves it.
    /// </summary>
    public interface IFiniteStateController<T, U> where U : IConvertible
    {
        void OnEnter();
        void OnExit();
    }

    /// <summary>
    /// The controller of one state of a state machine.
    /// </summary>
    public interface IStateController<T>
    {
    }
}
