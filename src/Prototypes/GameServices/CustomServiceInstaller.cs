using UnityEngine;

namespace Prototypes.GameServices
{
    /// <summary>
    /// Scene component that registers its services when the container installs it.
    /// </summary>
    public abstract class CustomServiceInstaller : MonoBehaviour
    {
        public abstract void Install(ServiceContainer container);
    }
}
