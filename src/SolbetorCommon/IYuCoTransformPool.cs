using UnityEngine;

namespace SolbetorCommon
{
    /// <summary>
    /// Pool of reusable Transform instances.
    /// </summary>
    public interface IYuCoTransformPool
    {
        /// <summary>
        /// Creates size inactive instances ahead of use.
        /// </summary>
        void Init(int size);

        /// <summary>
        /// Returns an active instance, creating one when none is free.
        /// </summary>
        Transform Rent();

        /// <summary>
        /// Deactivates the instance and makes it free again.
        /// </summary>
        void Return(Transform instance);
    }
}
