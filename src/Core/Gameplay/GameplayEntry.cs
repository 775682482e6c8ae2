using System;
using GALDETRO.Core.Architecture;
using GALDETRO.Core.Gameplay.Controller;
using GALDETRO.Core.Gameplay.Model;
using GALDETRO.Core.Gameplay.View;
using UnityEngine;

namespace GALDETRO.Core.Gameplay
{
    /// <summary>
    /// Root of the gameplay scene and access point of its model, view, controller and services.
    /// It registers itself when it wakes. Loaded is raised when the scene has started, Unloaded
    /// when it goes.
    /// </summary>
    public class GameplayEntry : MonoBehaviour, IGameplayEntry
    {
        [SerializeField]
        private GameplayModel model;

        [SerializeField]
        private GameplayView view;

        [SerializeField]
        private GameplayController controller;

        [SerializeField]
        private GameplayService service;

        public static event Action Loaded;
        public static event Action Unloaded;

        public static IGameplayEntry Instance
        {
            get { return MonoBehaviourSingleton<IGameplayEntry>.Instance; }
        }

        public IGameplayModel Model
        {
            get { return model; }
        }

        public IGameplayView View
        {
            get { return view; }
        }

        public IGameplayController Controller
        {
            get { return controller; }
        }

        public IGameplayService Service
        {
            get { return service; }
        }

        public void Awake()
        {
            MonoBehaviourSingleton<IGameplayEntry>.Register(this);
        }

        public void Start()
        {
            if (Loaded != null)
            {
                Loaded();
            }
        }

        public void OnDestroy()
        {
            MonoBehaviourSingleton<IGameplayEntry>.Unregister(this);

            if (Unloaded != null)
            {
                Unloaded();
            }
        }
    }
}
