using UnityEngine;

namespace SolbetorCommon
{
    /// <summary>
    /// Marks the scene's root "World" object, the container for runtime-created objects.
    /// </summary>
    public class YuCoWorld : MonoBehaviour
    {
    }
}
