using GALDETRO.Core.Architecture;
using GALDETRO.Core.Gameplay.Model;
using GALDETRO.Core.Gameplay.Model.Player;
using UnityEngine;

namespace GALDETRO.Core.Gameplay.Controller
{
    /// <summary>
    /// Steps the mount from Sleep to Exit. Summon calls a sleeping or exited mount: it comes to
    /// the mount offset above the player's foot point (Summon), takes the player on and carries
    /// it to the bonus scene (MoveToBonusScene), and stays there (InBonusScene). Exit carries the
    /// player back (MoveBackToGame) and drops it (Exit), so the player leaves the Mount state.
    /// Each moving step lasts stepDuration, and the mount moves along at the player's horizontal
    /// speed.
    /// </summary>
    public class MountController : MonoBehaviour, IMountController
    {
        [SerializeField]
        private float stepDuration = 1;

        [SerializeField]
        private Vector3 mountOffset = new Vector3(0, 2, 0);

        private IGameplayEntry gameplayEntry;
        private float stepTime;

        private IMountModel Mount
        {
            get { return gameplayEntry.Model.Mount; }
        }

        private IPlayerLocation PlayerLocation
        {
            get { return gameplayEntry.Model.Player.Location; }
        }

        public void Awake()
        {
            gameplayEntry = MonoBehaviourSingleton<IGameplayEntry>.Instance;
        }

        public void Summon()
        {
            if (Mount.State == MountState.Sleep || Mount.State == MountState.Exit)
            {
                Mount.MountPoint = PlayerLocation.FootPoint + mountOffset;
                Step(MountState.Summon);
            }
        }

        public void Exit()
        {
            if (Mount.State == MountState.InBonusScene)
            {
                Step(MountState.MoveBackToGame);
            }
        }

        public void Update()
        {
            if (Mount.State == MountState.Sleep || Mount.State == MountState.Exit)
            {
                return;
            }

            Mount.MountPoint += Vector3.right * (PlayerLocation.Velocity.x * Time.deltaTime);
            stepTime += Time.deltaTime;
            if (Mount.State == MountState.InBonusScene || stepTime < stepDuration)
            {
                return;
            }

            switch (Mount.State)
            {
                case MountState.Summon:
                    Step(MountState.MoveToBonusScene);
                    gameplayEntry.Controller.Player.MovementStateMachine.SetState(PlayerMovementState.Mount);
                    break;
                case MountState.MoveToBonusScene:
                    Step(MountState.InBonusScene);
                    break;
                case MountState.MoveBackToGame:
                    Step(MountState.Exit);
                    gameplayEntry.Controller.Player.MovementStateMachine.SetState(PlayerMovementState.Fall);
                    break;
            }
        }

        private void Step(MountState state)
        {
            Mount.State = state;
            stepTime = 0;
        }
    }
}
