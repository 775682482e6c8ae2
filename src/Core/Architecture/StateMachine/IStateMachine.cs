/*
 * Machine contract that holds one current controller of type T and replaces it through
 * SetStateController.
 */
using UnityEngine;

namespace GALDETRO.Core.Architecture.StateMachine
{
    public interface IStateMachine<T> where T : IStateController<T> {
        T currentStateController { get; }
        void SetStateController(T stateController);
    }
}
