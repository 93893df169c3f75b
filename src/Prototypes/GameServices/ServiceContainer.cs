using System;
using System.Collections.Generic;
using UnityEngine;

namespace Prototypes.GameServices
{
    /// <summary>
    /// Scene service locator: on Awake it becomes the shared Instance and runs its installers in
    /// list order. A service is stored under the type it is added as. It wakes after the default
    /// order, so the settings singleton that ConfigureGame saves through has woken first.
    /// </summary>
    [DefaultExecutionOrder(1)]
    public sealed class ServiceContainer : MonoBehaviour, IServiceContainer
    {
        [SerializeField] private List<CustomServiceInstaller> _installers;

        private readonly Dictionary<Type, object> _services = new Dictionary<Type, object>();

        public static IServiceContainer Instance { get; private set; }

        private void Awake()
        {
            Instance = this;

            foreach (var installer in _installers)
            {
                installer.Install(this);
            }
        }

        /// <summary>
        /// Replaces any service already added under T.
        /// </summary>
        public void Add<T>(T service)
        {
            _services[typeof(T)] = service;
        }

        public T Get<T>()
        {
            return (T)_services[typeof(T)];
        }
    }
}
