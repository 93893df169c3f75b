using System;

namespace AtomicCommon
{
    /// <summary>
    /// Zoom settings; DoInit clamps the default distance into the min–max range, and min should not
    /// exceed max.
    /// </summary>
    [Serializable]
    public sealed class AtCoCameraDistance
    {
        /// <summary>
        /// The default distance between the camera and the point it is following.
        /// </summary>
        public float defaultDistance = 6f;
        
        /// <summary>
        /// The closest from the following point to the camera can get;
        /// </summary>
        public float minDistance = 1f;

        /// <summary>
        /// The furthest from the following point to the camera can be;
        /// </summary>
        public float maxDistance = 10f;

        /// <summary>
        /// How quickly the user can adjust from minimum zoom to maximum zoom;
        /// </summary>
        public float distanceMovementSpeed = 5f;

        /// <summary>
        /// How quickly distance tracking catches up with scrolling input;
        /// </summary>
        public float distanceMovementSharpness = 10f;
    }
}
