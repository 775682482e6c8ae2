// The menu's character box and the character and cape screens, and the run's equipment.
using System;
using System.Collections.Generic;
using GALDETRO.Core.Gameplay;
using GALDETRO.Core.Gameplay.Controller;
using GALDETRO.Core.Gameplay.HelperComponent;
using GALDETRO.Core.Gameplay.UI;
using GALDETRO.Core.HelperComponent;
using GALDETRO.Core.MainMenu;
using Spine.Unity;
using UnityEngine;
using UnityEngine.UI;

namespace Host
{
    public static partial class Scenes
    {
        /// <summary>
        /// The menu entry with its character box (the character falling in, its cape and weapon
        /// slots, the pet's place, the loaders), then a screen each for characters and capes:
        /// selection buttons, the context button, the detail panel.
        /// </summary>
        private static GameObject MainMenu()
        {
            // Unlike the gameplay builders, this makes its own root and returns it, and the
            // MainMenuEntry on that root is given the character box.
            var root = Root("MainMenu");
            var box = Child(root, "CharacterBox", true).AddComponent<CharacterBox>();
            Set(root.AddComponent<MainMenuEntry>(), "characterBox", box);

            var character = Child(box.gameObject, "Character", true);
            // One Animator serves both the view loader and CharacterAppearing, so the Start and
            // Finish triggers given to the appearing are the same ones the loader is told to
            // reset.
            var animator = character.AddComponent<Animator>();
            var view = character.AddComponent<CharacterBoxChracterViewLoader>();
            Set(view, "animator", animator);
            Set(view, "skeletonAnimator", character.AddComponent<SkeletonAnimator>());
            Set(view, "triggersToReset", new[] { "Start", "Finish" });
            var appearing = character.AddComponent<CharacterAppearing>();
            Set(appearing, "targetTransform", character.transform);
            // The gravity is -20, and targetTransform is the character's own transform.
            Set(appearing, "gravity", -20f);
            Set(appearing, "animator", animator);
            Set(appearing, "startAnimationTrigger", "Start");
            Set(appearing, "finishAnimationTrigger", "Finish");
            Set(box, "characterBoxChracterViewLoader", view);
            Set(box, "characterAppearing", appearing);
            // Both slots are children of the character object, so they follow its transform.
            Set(box, "capeSlot", Child(character, "CapeSlot", true).transform);
            Set(box, "weaponSlot", Child(character, "WeaponSlot", true).transform);

            var loaders = Child(box.gameObject, "Loaders", true);
            Set(box, "mainMenuCapeLoader", loaders.AddComponent<MainMenuCapeLoader>());
            Set(box, "mainMenuWeaponLoader", loaders.AddComponent<MainMenuWeaponLoader>());
            // The pet's place is a ConstantPositionProvider at (1.5, 0, 0), given to the pet
            // loader as its initial position provider; it shares the Loaders object with the three
            // loaders.
            var petPlace = loaders.AddComponent<ConstantPositionProvider>();
            Set(petPlace, "position", new Vector3(1.5f, 0, 0));
            var pets = loaders.AddComponent<MainMenuPetLoader>();
            Set(pets, "initialPositionProvider", petPlace);
            Set(box, "mainMenuPetLoader", pets);

            var characters = Child(root, "Characters", true);
            var characterDetail = Child(characters, "Detail", true).AddComponent<CharacterSelectionDetailPanelManager>();
            Set(characterDetail, "characterNameDisplayer", Displayer<CharacterNameDisplayer>(characterDetail.gameObject, "Name"));
            Set(characterDetail, "characterDescriptionDisplayer", Displayer<CharacterDescriptionDisplayer>(characterDetail.gameObject, "Description"));
            Set(characterDetail, "characterLevelDisplayer", Displayer<CharacterLevelDisplayer>(characterDetail.gameObject, "Level"));
            var powerups = new List<CharacterPowerupDurationDisplayer>();
            // Each of the two buff properties gets its own displayer, named after the enum value,
            // and the order here becomes the order of powerupDisplay.
            foreach (var property in new[] { BuffProperty.PowerupDuration_0_Wind, BuffProperty.PowerupDuration_2_Fire })
            {
                var powerup = Child(characterDetail.gameObject, property.ToString(), true).AddComponent<CharacterPowerupDurationDisplayer>();
                // The bar is created with its RectTransform and UISetWidthByPercentage already
                // attached; SetParent with false keeps its local values under the displayer
                // instead of its world position.
                var bar = new GameObject("Bar", typeof(RectTransform), typeof(UISetWidthByPercentage));
                bar.transform.SetParent(powerup.transform, false);
                Set(powerup, "widthSetter", bar.GetComponent<UISetWidthByPercentage>());
                Set(powerup, "textValue", Text(powerup.gameObject, "Value"));
                // Both displayers share the range 4 to 12 and differ only in buffProperty.
                Set(powerup, "minDuration", 4f);
                Set(powerup, "maxDuration", 12f);
                Set(powerup, "buffProperty", property);
                powerups.Add(powerup);
            }
            Set(characterDetail, "powerupDisplay", powerups.ToArray());
            // There are three character items with ids 0 to 2, and a click calls
            // SetContentForCharacter on the detail panel.
            PlayerScreen<CharacterSelectionButton, CharacterSelectionContextButtonManager>(characters, 3, characterDetail, "SetContentForCharacter");

            var capes = Child(root, "Capes", true);
            var capeDetail = Child(capes, "Detail", true).AddComponent<CapeDetailPanel>();
            // Field names are built from a prefix: textName, textDescription and textLevel, each a
            // Text child of the same name.
            foreach (var text in new[] { "Name", "Description", "Level" })
                Set(capeDetail, "text" + text, Text(capeDetail.gameObject, text));
            // There are two cape items with ids 0 and 1, shown on the panel through SetContent.
            PlayerScreen<CapeSelectionButton, CapeSelectionContextButton>(capes, 2, capeDetail, "SetContent");
            return root;
        }

        /// <summary>
        /// The context button (buy with its cost, equip, upgrade with its cost) and a selection
        /// button per item; a click shows the item on the detail panel and the context button,
        /// and a change shows it again on the panel.
        /// </summary>
        private static void PlayerScreen<TButton, TContext>(GameObject screen, int count, MonoBehaviour detail, string showDetail)
            where TButton : PlayerScreenSelectionButton where TContext : PlayerScreenContextButtonManager
        {
            // The context manager sits on a Context child of the screen, and its three buttons are
            // children of it, created with false as Child's last argument.
            var context = Child(screen, "Context", true).AddComponent<TContext>();
            foreach (var name in new[] { "Buy", "Equip", "Upgrade" })
            {
                var button = Child(context.gameObject, name, false);
                // Lowercasing gives the field names buyButton, equipButton and upgradeButton, and
                // the costs go to buyCost and upgradeCost.
                Set(context, name.ToLower() + "Button", button);
                // Equip has no cost, so it gets neither a UIGameCost nor a Cost text.
                if (name == "Equip")
                    continue;
                var cost = button.AddComponent<UIGameCost>();
                Set(cost, "textValue", Text(button, "Cost"));
                Set(context, name.ToLower() + "Cost", cost);
            }
            // onChanged is wired once per screen and calls RefreshContent on the detail panel with
            // no argument.
            Commands.AddListener(Commands.GetMember(context, "onChanged"), detail, "RefreshContent", null);

            for (var id = 0; id < count; id++)
            {
                // The items are named Item0, Item1 and so on, and targetObjectId equals the loop
                // index.
                var button = Child(screen, "Item" + id, true).AddComponent<TButton>();
                Set(button, "targetObjectId", id);
                foreach (var mark in new[] { "locked", "selected", "viewing" })
                    Set(button, mark + "Mark", Child(button.gameObject, mark, false));
                // Both listeners pass the id as a string: one calls the given show method on the
                // detail panel, the other calls SetTargetObjectId on the context manager.
                Commands.AddListener(Commands.GetMember(button, "onClicked"), detail, showDetail, id.ToString());
                Commands.AddListener(Commands.GetMember(button, "onClicked"), context, "SetTargetObjectId", id.ToString());
            }
        }

        /// <summary>
        /// Adds the displayer to the Text's own object and points its text field at that Text.
        /// </summary>
        private static T Displayer<T>(GameObject parent, string name) where T : MonoBehaviour
        {
            var text = Text(parent, name);
            var displayer = text.gameObject.AddComponent<T>();
            Set(displayer, "text", text);
            return displayer;
        }

        /// <summary>
        /// The run's equipment: the equipped cape and weapon put on the player with their buffs,
        /// the weapon's skill fired by the ability button, and the character's portrait.
        /// </summary>
        private static void Equipment(GameObject root)
        {
            // The cape, cape buff and weapon loaders share the Equipment object.
            var equipment = Child(root, "Equipment", true);
            equipment.AddComponent<CapeObjectLoader>();
            equipment.AddComponent<CapeBuffLoader>();
            equipment.AddComponent<WeaponLoader>();
            var ui = root.transform.Find("UI").gameObject;
            // Root needs a UI child that already carries a WeaponTriggerer; its onWeaponTriggered
            // calls TryActivate on the WeaponSkillActivator added to Equipment here.
            Commands.AddListener(Commands.GetMember(ui.GetComponent<WeaponTriggerer>(), "onWeaponTriggered"), equipment.AddComponent<WeaponSkillActivator>(), "TryActivate", null);
            var portrait = Child(ui, "Portrait", true).AddComponent<CharacterPortraitSetter>();
            // The Image is added to the portrait's own object.
            Set(portrait, "image", portrait.gameObject.AddComponent<Image>());
        }
    }
}
