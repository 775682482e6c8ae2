// Builds each scene as Unity would load it from its scene file: GameObjects, the game's
// components and their inspector values, then Awake as the objects come alive.
using System.Collections.Generic;
using GALDETRO.Core;
using GALDETRO.Core.Architecture;
using GALDETRO.Core.HelperComponent;
using GALDETRO.Core.Collision;
using GALDETRO.Core.Gameplay;
using GALDETRO.Core.Gameplay.Controller;
using GALDETRO.Core.Gameplay.Controller.ActionCamera;
using GALDETRO.Core.Gameplay.Controller.ActionTime;
using GALDETRO.Core.Gameplay.HelperController;
using GALDETRO.Core.Gameplay.HelperComponent;
using GALDETRO.Core.Gameplay.Model;
using GALDETRO.Core.Gameplay.Model.Player;
using GALDETRO.Core.Gameplay.Skill;
using GALDETRO.Core.Gameplay.View;
using GALDETRO.Core.MainMenu;
using GALDETRO.Core.MainMenu.HelperComponent;
using GALDETRO.Core.PlatformSpecific.Android;
using GALDETRO.Core.PlatformSpecific.Editor;
using GALDETRO.Core.PlayerData;
using UnityEngine;
using UnityEngine.UI;

namespace Host
{
    public static partial class Scenes
    {
        /// <summary>Which platform services the menu holds: "editor" or "android".</summary>
        public static string Platform = "editor";

        /// <summary>
        /// Maps each scene name to the builder that creates its objects; the builder for "empty"
        /// creates no objects at all.
        /// </summary>
        public static void Register()
        {
            Engine.RegisterScene("empty", () => { });
            Engine.RegisterScene("menu", BuildMenu);
            Engine.RegisterScene("gameplay", BuildGameplay);
        }

        /// <summary>
        /// Builds the menu scene from four roots. Each is filled in while inactive, and all are
        /// switched on together at the end: the application entry with its services and quest list,
        /// the platform services, the daily bonus and the main menu.
        /// </summary>
        private static void BuildMenu()
        {
            var entry = Root("ApplicationEntry");
            var application = entry.AddComponent<ApplicationEntry>();
            // The dotted path names the questUpdater field inside the ApplicationService that
            // ApplicationEntry keeps in its serialized service field. The other "service." paths
            // below follow the same pattern.
            Set(application, "service.questUpdater", entry.AddComponent<QuestUpdater>());
            Set(application, "service.playerFinance", entry.AddComponent<PlayerFinanceService>());
            entry.AddComponent<EnergyGenerator>();

            // The popup starts hidden: as an inactive child it stays asleep when the entry root
            // wakes.
            var popup = Child(entry, "MessagePopup", false).AddComponent<MessagePopup>();
            Set(popup, "textTitle", Text(popup.gameObject, "Title"));
            Set(popup, "textMessage", Text(popup.gameObject, "Message"));
            Set(popup, "textOk", Text(popup.gameObject, "OkButton"));
            Set(popup, "textCancel", Text(popup.gameObject, "CancelButton"));
            // Finds the object that the Text call just above created under the popup, so this must
            // come after it. The popup keeps the whole button object, not only its Text.
            Set(popup, "cancelButton", popup.transform.Find("CancelButton").gameObject);
            Set(application, "service.messagePopup", popup);

            var shop = Child(entry, "Shop", false).AddComponent<Shop>();
            // The three tab panels are created inactive, and the list holds them in the order
            // Gear, Diamond, Energy.
            Set(shop, "tabPanels", new List<GameObject> { Child(shop.gameObject, "Gear", false), Child(shop.gameObject, "Diamond", false), Child(shop.gameObject, "Energy", false) });
            Set(application, "service.shop", shop);

            // The hub itself is active, but its Notification child starts inactive;
            // MonoBehaviourGameNotification.Show switches that object on when it displays a
            // message.
            var hub = Child(entry, "GameNotificationHub", true).AddComponent<GameNotificationHub>();
            var notification = Child(hub.gameObject, "Notification", false).AddComponent<MonoBehaviourGameNotification>();
            Set(notification, "textMessage", Text(notification.gameObject, "Message"));
            Set(notification, "imageIcon", Child(notification.gameObject, "Icon", true).AddComponent<Image>());
            Set(application, "service.gameNotificationHub", hub);
            entry.AddComponent<SaveQuestAfterFinishGameplay>();
            entry.AddComponent<QuestUpdaterCharacterContextChangeDetector>();
            entry.AddComponent<UpdateQuestCriterionsFromGameplayOutcomeRecorder>();
            entry.AddComponent<QuestUpdaterAgentGetPetEquipments>();
            // The quest-completed service gets the same notification object that sits under the
            // hub.
            Set(entry.AddComponent<QuestCompletedNotifcationService>(), "notificationObject", notification);

            var questList = Child(entry, "Quests", true).AddComponent<QuestList>();
            var quests = new List<QuestScriptableObject>();
            var rows = new List<QuestView>();
            // quests and rows are parallel lists filled in the same order, so index i of each
            // belongs to the same quest. For "Jump", the asset comes from "Quests/Jump" and the
            // row object is also named "Jump". Resources.Load gives null for a missing asset, and
            // that null is still added, so the indices stay aligned.
            foreach (var name in new[] { "CollectGears", "RunDistance", "ScoreWithCharacter1", "GetPet", "GetEquipments", "Jump", "Dive", "UseSaveMe" })
            {
                quests.Add(Resources.Load<QuestScriptableObject>("Quests/" + name));
                var row = Child(questList.gameObject, name, true).AddComponent<QuestView>();
                Set(row, "imageIcon", Child(row.gameObject, "Icon", true).AddComponent<Image>());
                Set(row, "textName", Text(row.gameObject, "Name"));
                Set(row, "textDescription", Text(row.gameObject, "Description"));
                // Each row gets three UIGameCost children, and the member name is built from the
                // child's name: "Completed" fills buttonCompleted.
                foreach (var button in new[] { "NotCompleted", "Completed", "Claimed" })
                {
                    var cost = Child(row.gameObject, button, true).AddComponent<UIGameCost>();
                    Set(cost, "textValue", Text(cost.gameObject, "Value"));
                    Set(row, "button" + button, cost);
                }
                rows.Add(row);
            }
            Set(questList, "quests", quests);
            Set(questList, "rows", rows);

            // A separate root for the daily bonus; its panel is created inactive.
            var dailyBonus = Root("DailyBonus");
            var panel = Child(dailyBonus, "Panel", false);
            panel.AddComponent<ClaimDailyBonus>();
            var day = Child(panel, "Day1", true).AddComponent<DailyBonusDayUI>();
            Set(day, "textDay", Text(day.gameObject, "Day"));
            Set(day, "textValue", Text(day.gameObject, "Value"));
            Set(day, "imageCurrency", Child(day.gameObject, "Currency", true).AddComponent<Image>());
            Set(day, "checkedIcon", Child(day.gameObject, "CheckedIcon", false));
            Set(day, "gearSprite", new Sprite { name = "Gear" });
            Set(day, "diamondSprite", new Sprite { name = "Diamond" });
            Set(day, "energySprite", new Sprite { name = "Energy" });
            // Hooks the panel's SetActive, with its argument given as the text "true", onto the
            // trigger's onDailyBonus member, so that event is what turns the hidden panel on.
            Commands.AddListener(Commands.GetMember(dailyBonus.AddComponent<DailyBonusTrigger>(), "onDailyBonus"), panel, "SetActive", "true");

            // All arguments are evaluated first, so the platform services and main menu roots are
            // built before any of these roots wakes. The roots are then activated in order, entry
            // first, so ApplicationEntry registers its instance before the other roots' components
            // wake.
            Awake(entry, PlatformServices(), dailyBonus, MainMenu());
        }

        /// <summary>
        /// Builds the platform services root inactive. Any Platform value other than "android" gets
        /// the editor services.
        /// </summary>
        private static GameObject PlatformServices()
        {
            var root = Root("PlatformSpecificServices");
            if (Platform == "android")
            {
                var services = root.AddComponent<PlatformSpecificServicesAndroid>();
                Set(services, "leaderboard", root.AddComponent<LeaderboardAndroid>());
                // Comes after the leaderboard is stored, since this path goes through that
                // component to set its leaderboardName.
                Set(services, "leaderboard.leaderboardName", "HighScores");
                Set(services, "inappPurchase", root.AddComponent<InappPurchaseAndroid>());
                Set(services, "analytics", root.AddComponent<AnalyticsAndroid>());
                root.AddComponent<AnalyticsAndroidStartTracking>();
                Set(services, "ad", root.AddComponent<AdAndroid>());
                // Likewise, this path goes through the AdAndroid stored just above.
                Set(services, "ad.admodInterstialId", "interstitial");
                Set(services, "sharing", root.AddComponent<SharingAndroid>());
                Set(services, "nativeNotification", root.AddComponent<NativeNotificationAndroid>());
            }
            else
            {
                var services = root.AddComponent<PlatformSpecificServicesEditor>();
                Set(services, "leaderboard", root.AddComponent<LeaderboardEditor>());
                Set(services, "inappPurchase", root.AddComponent<InappPurchaseEditor>());
                // The editor services take their analytics in a field named analyticsEditor, not
                // analytics. This branch sets no leaderboard name and no ad id.
                Set(services, "analyticsEditor", root.AddComponent<AnalyticsEditor>());
                Set(services, "ad", root.AddComponent<AdEditor>());
                Set(services, "sharing", root.AddComponent<SharingEditor>());
                Set(services, "nativeNotification", root.AddComponent<NativeNotificationEditor>());
            }
            return root;
        }

        /// <summary>
        /// Builds the gameplay scene under one inactive root with Model, Controller, Service, View
        /// and UI children. It wires each part into GameplayEntry, then wakes everything with one
        /// activation at the end.
        /// </summary>
        private static void BuildGameplay()
        {
            var root = Root("GameplayEntry");
            var entry = root.AddComponent<GameplayEntry>();

            var model = Child(root, "Model", true);
            var gameplayModel = model.AddComponent<GameplayModel>();
            Set(gameplayModel, "mainInput", model.AddComponent<MainInputModel>());
            Set(gameplayModel, "buffCollection", model.AddComponent<BuffCollection>());
            Set(gameplayModel, "weapon", model.AddComponent<WeaponModel>());
            Set(gameplayModel, "roadline", model.AddComponent<RoadlineModel>());
            var camera = Child(root, "Camera", true).AddComponent<Camera>();
            // Ten units back on z, so a camera looking along +z sees objects at z = 0.
            camera.transform.localPosition = new Vector3(0, 0, -10);
            Set(model.AddComponent<HorizontalVisibility>(), "viewCamera", camera);
            // GetComponent returns the HorizontalVisibility added just above, so the model holds
            // the same instance that received viewCamera.
            Set(gameplayModel, "horizontalVisibility", model.GetComponent<HorizontalVisibility>());
            var player = Child(root, "Player", true).AddComponent<PlayerModel>();
            // The location paths fill the player's location field with three marker transforms.
            // Each is a child of the player, so it moves with the player.
            Set(player, "location.weakPoint", Child(player.gameObject, "WeakPoint", true).transform);
            Set(player, "location.capeSlot", Child(player.gameObject, "CapeSlot", true).transform);
            Set(player, "location.weaponSlot", Child(player.gameObject, "WeaponSlot", true).transform);
            Set(gameplayModel, "player", player);
            Set(entry, "model", gameplayModel);

            var controller = Child(root, "Controller", true);
            var gameplayController = controller.AddComponent<GameplayController>();
            Set(gameplayController, "gameplayWorkflow", controller.AddComponent<GameplayWorkflow>());
            Set(gameplayController, "updateWorkflow", controller.AddComponent<UpdateWorkflow>());
            Set(gameplayController, "roadline", controller.AddComponent<RoadlineController>());
            controller.AddComponent<SimpleCollisionSystemUpdater>();
            controller.AddComponent<QuestUpdaterAgentJumpDive>();
            controller.AddComponent<QuestUpdaterAgentUseSaveMe>();
            Set(entry, "controller", gameplayController);
            // Adds the camera's controllers and stores the action camera controller in the
            // gameplay controller.
            ActionCamera(camera.gameObject, gameplayController);

            var service = Child(root, "Service", true);
            var gameplayService = service.AddComponent<GameplayService>();
            Set(gameplayService, "skillManager", service.AddComponent<SkillManagerEncapsulator>());
            // Must follow the previous line: this path reaches the skillManager field through the
            // encapsulator just stored.
            Set(gameplayService, "skillManager.skillManager", service.AddComponent<SkillManager>());
            // Made with a RectTransform and not through Child, so it is active itself but stays
            // asleep while the root is inactive. SetParent with false keeps its local values.
            var lensEffects = new GameObject("LensEffects", typeof(RectTransform));
            lensEffects.transform.SetParent(service.transform, false);
            Set(gameplayService, "lensEffect", service.AddComponent<LensEffectService>());
            Set(gameplayService, "lensEffect.lensEffectTransform", lensEffects.transform);
            Set(entry, "service", gameplayService);
            Road(root, gameplayService, gameplayController, player.gameObject);

            var view = Child(root, "View", true);
            var roadlineView = view.AddComponent<RoadlineView>();
            // The roadline view gets a list with a single appearance object.
            Set(roadlineView, "appearances", new List<RoadlineAppearance> { Child(view, "Roadline", true).AddComponent<RoadlineAppearance>() });
            Set(view.AddComponent<GameplayView>(), "roadline", roadlineView);
            // Fetches the GameplayView added just above.
            Set(entry, "view", view.GetComponent<GameplayView>());

            var ui = Child(root, "UI", true);
            ui.AddComponent<GameplayStateSwitcher>();
            ui.AddComponent<RoadlineVisibilitySwitcher>();
            ui.AddComponent<GamePauseController>();
            ui.AddComponent<WeaponTriggerer>();
            Equipment(root);
            PlayerMovement(root, player, gameplayController);
            Services(service, gameplayService, ui);
            Backgrounds(root);
            GreenPower(root, gameplayService);

            // Only now do the gameplay components wake, with every field set above already in
            // place.
            Awake(root);
        }

        /// <summary>The camera that follows the player on the road, with its effects and the action time.</summary>
        private static void ActionCamera(GameObject camera, GameplayController gameplayController)
        {
            var normal = Child(camera, "Normal", true).AddComponent<OnRoadStableCameraController>();
            var flipped = Child(camera, "Flipped", true).AddComponent<OnRoadStableCameraController>();
            // The normal and flipped controllers differ only in offsetX, 4 against -4, which
            // mirrors the horizontal offset. Both share the vertical range 2 to 5 and the same
            // smoothing.
            foreach (var (controller, offsetX) in new[] { (normal, 4f), (flipped, -4f) })
            {
                Set(controller, "offsetX", offsetX);
                Set(controller, "minOffsetY", 2f);
                Set(controller, "maxOffsetY", 5f);
                Set(controller, "minOffsetYJumpFactor", 0.5f);
                Set(controller, "followingSmoothness", 5f);
            }
            var stable = camera.AddComponent<ActionCameraStableController>();
            Set(stable, "normalControllerEncapsulator", normal);
            Set(stable, "flippedControllerEncapsulator", flipped);
            Set(gameplayController, "actionCameraController", camera.AddComponent<ActionCameraController>());
            // Must follow the previous line, since this path goes through the
            // ActionCameraController just stored to set its stable controller.
            Set(gameplayController, "actionCameraController.actionCameraStableController", stable);
            camera.AddComponent<ActionCameraStateUpdater>();
            camera.AddComponent<TimeScaleUpdater>();
            camera.AddComponent<ActionStateApplier>();
        }

        /// <summary>A root object, inactive until Awake so that its components wake with their inspector values set.</summary>
        private static GameObject Root(string name)
        {
            var go = new GameObject(name);
            go.SetActive(false);
            return go;
        }

        /// <summary>
        /// Activates the roots in argument order. In Unity a component gets Awake only when its
        /// object becomes active in the hierarchy, so children created inactive stay asleep.
        /// </summary>
        private static void Awake(params GameObject[] roots)
        {
            foreach (var root in roots)
                root.SetActive(true);
        }

        private static GameObject Child(GameObject parent, string name, bool active)
        {
            var go = new GameObject(name);
            // With worldPositionStays set to false, the new object keeps its zero local position
            // and sits at its parent's origin.
            go.transform.SetParent(parent.transform, false);
            // An active child of an inactive root is still inactive in the hierarchy until the
            // root itself is activated.
            go.SetActive(active);
            return go;
        }

        private static Text Text(GameObject parent, string name)
        {
            // Creates an active child carrying a Text; every label field is filled this way.
            return Child(parent, name, true).AddComponent<Text>();
        }

        private static void Set(object target, string member, object value)
        {
            // The member is a field name or a dotted path into nested fields, as the service paths
            // show. It reaches private serialized fields such as those of ApplicationService.
            Commands.SetMember(target, member, value);
        }
    }
}
