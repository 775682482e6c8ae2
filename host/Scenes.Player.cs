// The player's side of the gameplay scene: movement parameters, movement states, animation,
// the mount and the pet.
using GALDETRO.Core.Gameplay;
using GALDETRO.Core.Gameplay.Controller;
using GALDETRO.Core.Gameplay.Controller.Player;
using GALDETRO.Core.Gameplay.Controller.Player.Movement;
using GALDETRO.Core.Gameplay.HelperComponent;
using GALDETRO.Core.Gameplay.Model;
using GALDETRO.Core.Gameplay.Model.Player;
using Spine.Unity;
using UnityEngine;

namespace Host
{
    public static partial class Scenes
    {
        /// <summary>The player controller with one movement state each, the animator on the player, the mount controller and a pet following the player.</summary>
        private static void PlayerMovement(GameObject root, PlayerModel player, GameplayController controller)
        {
            // Eight values are written through location.movementParameters: both jump speeds are
            // positive, while the dive speed and every gravity are negative, and flipDuration is
            // 0.3.
            foreach (var (name, value) in new[] { ("jumpSpeed", 12f), ("doubleJumpSpeed", 10f), ("jumpGravity", -30f), ("doubleJumpGravity", -30f),
                ("fallGravity", -40f), ("diveSpeed", -15f), ("diveGravity", -60f), ("flipDuration", 0.3f) })
                Set(player, "location.movementParameters." + name, value);

            // Root must already have a Controller child, and the player controller and its
            // animation controller share one new object under it.
            var playerController = Child(root.transform.Find("Controller").gameObject, "Player", true);
            Set(controller, "player", playerController.AddComponent<PlayerController>());
            Set(controller, "player.animationController", playerController.AddComponent<PlayerAnimationController>());
            // The Animator goes on the player model's object, not on the controller's object.
            Set(controller, "player.animationController.animator", player.gameObject.AddComponent<Animator>());
            var states = Child(playerController, "MovementStates", true);
            // There are eight state controllers, one of each kind, all on the MovementStates
            // object.
            states.AddComponent<RunStateController>();
            states.AddComponent<JumpStateController>();
            states.AddComponent<DoubleJumpStateController>();
            states.AddComponent<FallStateController>();
            states.AddComponent<DiveStateController>();
            states.AddComponent<FlipStateController>();
            states.AddComponent<MountStateController>();
            states.AddComponent<DieFallStateController>();

            var mount = Child(root.transform.Find("Controller").gameObject, "Mount", true).AddComponent<MountController>();
            // The mount's stepDuration is 0.5, and the gameplay controller is then given this
            // mount.
            Set(mount, "stepDuration", 0.5f);
            Set(controller, "mount", mount);

            // The pet is a child of the player object, and its SkeletonAnimation is added on the
            // same object and handed to its animation controller.
            var pet = Child(player.gameObject, "Pet", true);
            pet.AddComponent<Pet>();
            Set(pet.AddComponent<PetAnimationController>(), "skeletonAnimation", pet.AddComponent<SkeletonAnimation>());
        }
    }
}
