/*
 * Gives IAtCoCameraContext typed extension accessors for the camera rig's shared entries: the
 * Camera and its Transform, reactive follow, framing and input values, and two per-frame events.
 * Each entry has one int key constant and six one-line methods (Get, TryGet, Add, Has, Del, Set).
 * Each method passes that key to the matching generic context call, adding a fixed type argument
 * where a value is read. AtCoCameraContextInstaller adds every entry while installing, and other
 * code reads or replaces them through these methods. The key is the only identifier passed, so a
 * reader finds an entry only under the constant it was added with.
 */
using System.Runtime.CompilerServices;
using Atomic.Contexts;
using Atomic.Elements;
using UnityEngine;

namespace AtomicCommon
{
    /// <summary>
    /// Every method carries AggressiveInlining, which is only a hint to the JIT. Each body is a
    /// single forwarding call with no checks of its own, so a null context, a null value or an
    /// absent key behaves exactly as the context's generic method makes it.
    /// </summary>
    public static class AtCoCameraContextAPI
    {
        /// <summary>
        /// Because these numbers are const, they are copied into every calling assembly at compile
        /// time, so a changed value reaches callers only after they are rebuilt. Inside this class
        /// the name Camera means this constant, not the Unity type, which is why every signature
        /// spells out UnityEngine.Camera.
        /// </summary>
        public const int Camera = 1018227507;
        /// <summary>
        /// The installer adds its own transform under this key and rewrites that transform's
        /// rotation and position in every late update that has a follow point.
        /// </summary>
        public const int CameraTransform = 1871203928;
        /// <summary>
        /// Smoothed point the camera orbits: the installer snaps it to a newly assigned follow
        /// point, then lerps it toward that point each late update.
        /// </summary>
        public const int CameraFollowPosition = -1862605300;
        /// <summary>
        /// Horizontal facing of the orbit: the installer starts it at Vector3.forward, turns it by
        /// mouse x and strips its component along the follow point's up axis.
        /// </summary>
        public const int CameraPlanarDirection = -11780660;
        /// <summary>
        /// Offset of the framed point: x shifts the camera along its right axis and y along its up
        /// axis, in world units.
        /// </summary>
        public const int CameraFollowPointFraming = 776177775;
        /// <summary>
        /// Holds the Transform to follow. While it holds null the installer skips all camera
        /// placement, and assigning a non-null one resets follow position and planar direction to
        /// it.
        /// </summary>
        public const int CameraInputFollowPoint = -1653779242;
        /// <summary>
        /// Scroll input: each late update adds it, times distanceMovementSpeed, to the target
        /// distance before clamping.
        /// </summary>
        public const int CameraInputMouseScrollWheelAxis = -1284566763;
        /// <summary>
        /// Raw mouse delta: after the invert flags and scaling by rotationSpeed, x turns the planar
        /// direction around the follow point's up axis and y changes the vertical angle.
        /// </summary>
        public const int CameraInputDirectionMouseAxisRaw = -1455416812;
        /// <summary>
        /// CameraUpdate and CameraLateUpdate are events the installer invokes with the frame delta
        /// from the context's update and late update. The late one fires before the camera is
        /// placed that frame.
        /// </summary>
        public const int CameraUpdate = 1918951917;
        public const int CameraLateUpdate = 1901676790;

        /// <summary>
        /// Reads the entry as UnityEngine.Camera. The installer fills it from GetComponent on its
        /// own GameObject, which RequireComponent makes carry a Camera.
        /// </summary>
        [MethodImpl(MethodImplOptions.AggressiveInlining)]
        public static UnityEngine.Camera GetCamera(this IAtCoCameraContext obj)
        {
            return obj.GetValue<UnityEngine.Camera>(AtCoCameraContextAPI.Camera);
        }

        /// <summary>
        /// Returns the context's found flag with the entry in value, for callers that cannot be
        /// sure installation has already run.
        /// </summary>
        [MethodImpl(MethodImplOptions.AggressiveInlining)]
        public static bool TryGetCamera(this IAtCoCameraContext obj, out UnityEngine.Camera value)
        {
            return obj.TryGetValue<UnityEngine.Camera>(AtCoCameraContextAPI.Camera, out value);
        }

        /// <summary>
        /// Passes the context's bool result straight back. The installer ignores it, so a false
        /// result during Install goes unnoticed there.
        /// </summary>
        [MethodImpl(MethodImplOptions.AggressiveInlining)]
        public static bool AddCamera(this IAtCoCameraContext obj, UnityEngine.Camera value)
        {
            return obj.AddValue(AtCoCameraContextAPI.Camera, value);
        }

        /// <summary>
        /// Presence check only: nothing about the stored value is read.
        /// </summary>
        [MethodImpl(MethodImplOptions.AggressiveInlining)]
        public static bool HasCamera(this IAtCoCameraContext obj)
        {
            return obj.HasValue(AtCoCameraContextAPI.Camera);
        }

        /// <summary>
        /// Removes by key alone, with no type argument, so whatever was stored under the Camera key
        /// is affected.
        /// </summary>
        [MethodImpl(MethodImplOptions.AggressiveInlining)]
        public static bool DelCamera(this IAtCoCameraContext obj)
        {
            return obj.DelValue(AtCoCameraContextAPI.Camera);
        }

        /// <summary>
        /// Unlike AddCamera, this returns nothing, so the outcome of the write is not reported.
        /// </summary>
        [MethodImpl(MethodImplOptions.AggressiveInlining)]
        public static void SetCamera(this IAtCoCameraContext obj, UnityEngine.Camera value)
        {
            obj.SetValue(AtCoCameraContextAPI.Camera, value);
        }

        /// <summary>
        /// Returns the camera's own Transform, not the follow target, which lives under
        /// CameraInputFollowPoint.
        /// </summary>
        [MethodImpl(MethodImplOptions.AggressiveInlining)]
        public static UnityEngine.Transform GetCameraTransform(this IAtCoCameraContext obj)
        {
            return obj.GetValue<UnityEngine.Transform>(AtCoCameraContextAPI.CameraTransform);
        }

        [MethodImpl(MethodImplOptions.AggressiveInlining)]
        public static bool TryGetCameraTransform(this IAtCoCameraContext obj, out UnityEngine.Transform value)
        {
            return obj.TryGetValue<UnityEngine.Transform>(AtCoCameraContextAPI.CameraTransform, out value);
        }

        [MethodImpl(MethodImplOptions.AggressiveInlining)]
        public static bool AddCameraTransform(this IAtCoCameraContext obj, UnityEngine.Transform value)
        {
            return obj.AddValue(AtCoCameraContextAPI.CameraTransform, value);
        }

        [MethodImpl(MethodImplOptions.AggressiveInlining)]
        public static bool HasCameraTransform(this IAtCoCameraContext obj)
        {
            return obj.HasValue(AtCoCameraContextAPI.CameraTransform);
        }

        [MethodImpl(MethodImplOptions.AggressiveInlining)]
        public static bool DelCameraTransform(this IAtCoCameraContext obj)
        {
            return obj.DelValue(AtCoCameraContextAPI.CameraTransform);
        }

        [MethodImpl(MethodImplOptions.AggressiveInlining)]
        public static void SetCameraTransform(this IAtCoCameraContext obj, UnityEngine.Transform value)
        {
            obj.SetValue(AtCoCameraContextAPI.CameraTransform, value);
        }

        /// <summary>
        /// The getter exposes IReactiveVariable while the installer stores a concrete
        /// ReactiveVariable, so readers get only the interface's members.
        /// </summary>
        [MethodImpl(MethodImplOptions.AggressiveInlining)]
        public static IReactiveVariable<UnityEngine.Vector3> GetCameraFollowPosition(this IAtCoCameraContext obj)
        {
            return obj.GetValue<IReactiveVariable<UnityEngine.Vector3>>(AtCoCameraContextAPI.CameraFollowPosition);
        }

        [MethodImpl(MethodImplOptions.AggressiveInlining)]
        public static bool TryGetCameraFollowPosition(this IAtCoCameraContext obj, out IReactiveVariable<UnityEngine.Vector3> value)
        {
            return obj.TryGetValue<IReactiveVariable<UnityEngine.Vector3>>(AtCoCameraContextAPI.CameraFollowPosition, out value);
        }

        /// <summary>
        /// The installer adds its private _cameraFollowPosition here, the same field it lerps each
        /// late update.
        /// </summary>
        [MethodImpl(MethodImplOptions.AggressiveInlining)]
        public static bool AddCameraFollowPosition(this IAtCoCameraContext obj, IReactiveVariable<UnityEngine.Vector3> value)
        {
            return obj.AddValue(AtCoCameraContextAPI.CameraFollowPosition, value);
        }

        [MethodImpl(MethodImplOptions.AggressiveInlining)]
        public static bool HasCameraFollowPosition(this IAtCoCameraContext obj)
        {
            return obj.HasValue(AtCoCameraContextAPI.CameraFollowPosition);
        }

        [MethodImpl(MethodImplOptions.AggressiveInlining)]
        public static bool DelCameraFollowPosition(this IAtCoCameraContext obj)
        {
            return obj.DelValue(AtCoCameraContextAPI.CameraFollowPosition);
        }

        [MethodImpl(MethodImplOptions.AggressiveInlining)]
        public static void SetCameraFollowPosition(this IAtCoCameraContext obj, IReactiveVariable<UnityEngine.Vector3> value)
        {
            obj.SetValue(AtCoCameraContextAPI.CameraFollowPosition, value);
        }

        /// <summary>
        /// The installer keeps this perpendicular to the follow point's up axis by projection but
        /// never normalises it, so take .normalized where a unit vector matters.
        /// </summary>
        [MethodImpl(MethodImplOptions.AggressiveInlining)]
        public static IReactiveVariable<UnityEngine.Vector3> GetCameraPlanarDirection(this IAtCoCameraContext obj)
        {
            return obj.GetValue<IReactiveVariable<UnityEngine.Vector3>>(AtCoCameraContextAPI.CameraPlanarDirection);
        }

        [MethodImpl(MethodImplOptions.AggressiveInlining)]
        public static bool TryGetCameraPlanarDirection(this IAtCoCameraContext obj, out IReactiveVariable<UnityEngine.Vector3> value)
        {
            return obj.TryGetValue<IReactiveVariable<UnityEngine.Vector3>>(AtCoCameraContextAPI.CameraPlanarDirection, out value);
        }

        [MethodImpl(MethodImplOptions.AggressiveInlining)]
        public static bool AddCameraPlanarDirection(this IAtCoCameraContext obj, IReactiveVariable<UnityEngine.Vector3> value)
        {
            return obj.AddValue(AtCoCameraContextAPI.CameraPlanarDirection, value);
        }

        [MethodImpl(MethodImplOptions.AggressiveInlining)]
        public static bool HasCameraPlanarDirection(this IAtCoCameraContext obj)
        {
            return obj.HasValue(AtCoCameraContextAPI.CameraPlanarDirection);
        }

        [MethodImpl(MethodImplOptions.AggressiveInlining)]
        public static bool DelCameraPlanarDirection(this IAtCoCameraContext obj)
        {
            return obj.DelValue(AtCoCameraContextAPI.CameraPlanarDirection);
        }

        [MethodImpl(MethodImplOptions.AggressiveInlining)]
        public static void SetCameraPlanarDirection(this IAtCoCameraContext obj, IReactiveVariable<UnityEngine.Vector3> value)
        {
            obj.SetValue(AtCoCameraContextAPI.CameraPlanarDirection, value);
        }

        /// <summary>
        /// Typed as Vector2, unlike the Vector3 entries around it: the offset has only x and y.
        /// </summary>
        [MethodImpl(MethodImplOptions.AggressiveInlining)]
        public static IReactiveVariable<UnityEngine.Vector2> GetCameraFollowPointFraming(this IAtCoCameraContext obj)
        {
            return obj.GetValue<IReactiveVariable<UnityEngine.Vector2>>(AtCoCameraContextAPI.CameraFollowPointFraming);
        }

        [MethodImpl(MethodImplOptions.AggressiveInlining)]
        public static bool TryGetCameraFollowPointFraming(this IAtCoCameraContext obj, out IReactiveVariable<UnityEngine.Vector2> value)
        {
            return obj.TryGetValue<IReactiveVariable<UnityEngine.Vector2>>(AtCoCameraContextAPI.CameraFollowPointFraming, out value);
        }

        [MethodImpl(MethodImplOptions.AggressiveInlining)]
        public static bool AddCameraFollowPointFraming(this IAtCoCameraContext obj, IReactiveVariable<UnityEngine.Vector2> value)
        {
            return obj.AddValue(AtCoCameraContextAPI.CameraFollowPointFraming, value);
        }

        [MethodImpl(MethodImplOptions.AggressiveInlining)]
        public static bool HasCameraFollowPointFraming(this IAtCoCameraContext obj)
        {
            return obj.HasValue(AtCoCameraContextAPI.CameraFollowPointFraming);
        }

        [MethodImpl(MethodImplOptions.AggressiveInlining)]
        public static bool DelCameraFollowPointFraming(this IAtCoCameraContext obj)
        {
            return obj.DelValue(AtCoCameraContextAPI.CameraFollowPointFraming);
        }

        [MethodImpl(MethodImplOptions.AggressiveInlining)]
        public static void SetCameraFollowPointFraming(this IAtCoCameraContext obj, IReactiveVariable<UnityEngine.Vector2> value)
        {
            obj.SetValue(AtCoCameraContextAPI.CameraFollowPointFraming, value);
        }

        /// <summary>
        /// The entry is the reactive variable, not the Transform. The installer creates it holding
        /// null, so a found entry may still have no target inside.
        /// </summary>
        [MethodImpl(MethodImplOptions.AggressiveInlining)]
        public static IReactiveVariable<UnityEngine.Transform> GetCameraInputFollowPoint(this IAtCoCameraContext obj)
        {
            return obj.GetValue<IReactiveVariable<UnityEngine.Transform>>(AtCoCameraContextAPI.CameraInputFollowPoint);
        }

        [MethodImpl(MethodImplOptions.AggressiveInlining)]
        public static bool TryGetCameraInputFollowPoint(this IAtCoCameraContext obj, out IReactiveVariable<UnityEngine.Transform> value)
        {
            return obj.TryGetValue<IReactiveVariable<UnityEngine.Transform>>(AtCoCameraContextAPI.CameraInputFollowPoint, out value);
        }

        [MethodImpl(MethodImplOptions.AggressiveInlining)]
        public static bool AddCameraInputFollowPoint(this IAtCoCameraContext obj, IReactiveVariable<UnityEngine.Transform> value)
        {
            return obj.AddValue(AtCoCameraContextAPI.CameraInputFollowPoint, value);
        }

        [MethodImpl(MethodImplOptions.AggressiveInlining)]
        public static bool HasCameraInputFollowPoint(this IAtCoCameraContext obj)
        {
            return obj.HasValue(AtCoCameraContextAPI.CameraInputFollowPoint);
        }

        [MethodImpl(MethodImplOptions.AggressiveInlining)]
        public static bool DelCameraInputFollowPoint(this IAtCoCameraContext obj)
        {
            return obj.DelValue(AtCoCameraContextAPI.CameraInputFollowPoint);
        }

        /// <summary>
        /// The installer reads its own _cameraInputFollowPoint field, not this entry, so a
        /// different variable set here is not seen by its camera logic.
        /// </summary>
        [MethodImpl(MethodImplOptions.AggressiveInlining)]
        public static void SetCameraInputFollowPoint(this IAtCoCameraContext obj, IReactiveVariable<UnityEngine.Transform> value)
        {
            obj.SetValue(AtCoCameraContextAPI.CameraInputFollowPoint, value);
        }

        /// <summary>
        /// Float axis entry: the installer reads its Value once per late update rather than
        /// subscribing to changes.
        /// </summary>
        [MethodImpl(MethodImplOptions.AggressiveInlining)]
        public static IReactiveVariable<float> GetCameraInputMouseScrollWheelAxis(this IAtCoCameraContext obj)
        {
            return obj.GetValue<IReactiveVariable<float>>(AtCoCameraContextAPI.CameraInputMouseScrollWheelAxis);
        }

        [MethodImpl(MethodImplOptions.AggressiveInlining)]
        public static bool TryGetCameraInputMouseScrollWheelAxis(this IAtCoCameraContext obj, out IReactiveVariable<float> value)
        {
            return obj.TryGetValue<IReactiveVariable<float>>(AtCoCameraContextAPI.CameraInputMouseScrollWheelAxis, out value);
        }

        [MethodImpl(MethodImplOptions.AggressiveInlining)]
        public static bool AddCameraInputMouseScrollWheelAxis(this IAtCoCameraContext obj, IReactiveVariable<float> value)
        {
            return obj.AddValue(AtCoCameraContextAPI.CameraInputMouseScrollWheelAxis, value);
        }

        [MethodImpl(MethodImplOptions.AggressiveInlining)]
        public static bool HasCameraInputMouseScrollWheelAxis(this IAtCoCameraContext obj)
        {
            return obj.HasValue(AtCoCameraContextAPI.CameraInputMouseScrollWheelAxis);
        }

        [MethodImpl(MethodImplOptions.AggressiveInlining)]
        public static bool DelCameraInputMouseScrollWheelAxis(this IAtCoCameraContext obj)
        {
            return obj.DelValue(AtCoCameraContextAPI.CameraInputMouseScrollWheelAxis);
        }

        [MethodImpl(MethodImplOptions.AggressiveInlining)]
        public static void SetCameraInputMouseScrollWheelAxis(this IAtCoCameraContext obj, IReactiveVariable<float> value)
        {
            obj.SetValue(AtCoCameraContextAPI.CameraInputMouseScrollWheelAxis, value);
        }

        /// <summary>
        /// The installer converts this Vector2 to a Vector3 and zeroes z before applying it, so
        /// only x and y count.
        /// </summary>
        [MethodImpl(MethodImplOptions.AggressiveInlining)]
        public static IReactiveVariable<UnityEngine.Vector2> GetCameraInputDirectionMouseAxisRaw(this IAtCoCameraContext obj)
        {
            return obj.GetValue<IReactiveVariable<UnityEngine.Vector2>>(AtCoCameraContextAPI.CameraInputDirectionMouseAxisRaw);
        }

        [MethodImpl(MethodImplOptions.AggressiveInlining)]
        public static bool TryGetCameraInputDirectionMouseAxisRaw(this IAtCoCameraContext obj, out IReactiveVariable<UnityEngine.Vector2> value)
        {
            return obj.TryGetValue<IReactiveVariable<UnityEngine.Vector2>>(AtCoCameraContextAPI.CameraInputDirectionMouseAxisRaw, out value);
        }

        [MethodImpl(MethodImplOptions.AggressiveInlining)]
        public static bool AddCameraInputDirectionMouseAxisRaw(this IAtCoCameraContext obj, IReactiveVariable<UnityEngine.Vector2> value)
        {
            return obj.AddValue(AtCoCameraContextAPI.CameraInputDirectionMouseAxisRaw, value);
        }

        [MethodImpl(MethodImplOptions.AggressiveInlining)]
        public static bool HasCameraInputDirectionMouseAxisRaw(this IAtCoCameraContext obj)
        {
            return obj.HasValue(AtCoCameraContextAPI.CameraInputDirectionMouseAxisRaw);
        }

        [MethodImpl(MethodImplOptions.AggressiveInlining)]
        public static bool DelCameraInputDirectionMouseAxisRaw(this IAtCoCameraContext obj)
        {
            return obj.DelValue(AtCoCameraContextAPI.CameraInputDirectionMouseAxisRaw);
        }

        [MethodImpl(MethodImplOptions.AggressiveInlining)]
        public static void SetCameraInputDirectionMouseAxisRaw(this IAtCoCameraContext obj, IReactiveVariable<UnityEngine.Vector2> value)
        {
            obj.SetValue(AtCoCameraContextAPI.CameraInputDirectionMouseAxisRaw, value);
        }

        /// <summary>
        /// Event entry: the installer's DoUpdate invokes it with the delta time it receives, so
        /// subscribers run inside the context's update.
        /// </summary>
        [MethodImpl(MethodImplOptions.AggressiveInlining)]
        public static IEvent<float> GetCameraUpdate(this IAtCoCameraContext obj)
        {
            return obj.GetValue<IEvent<float>>(AtCoCameraContextAPI.CameraUpdate);
        }

        [MethodImpl(MethodImplOptions.AggressiveInlining)]
        public static bool TryGetCameraUpdate(this IAtCoCameraContext obj, out IEvent<float> value)
        {
            return obj.TryGetValue<IEvent<float>>(AtCoCameraContextAPI.CameraUpdate, out value);
        }

        [MethodImpl(MethodImplOptions.AggressiveInlining)]
        public static bool AddCameraUpdate(this IAtCoCameraContext obj, IEvent<float> value)
        {
            return obj.AddValue(AtCoCameraContextAPI.CameraUpdate, value);
        }

        [MethodImpl(MethodImplOptions.AggressiveInlining)]
        public static bool HasCameraUpdate(this IAtCoCameraContext obj)
        {
            return obj.HasValue(AtCoCameraContextAPI.CameraUpdate);
        }

        [MethodImpl(MethodImplOptions.AggressiveInlining)]
        public static bool DelCameraUpdate(this IAtCoCameraContext obj)
        {
            return obj.DelValue(AtCoCameraContextAPI.CameraUpdate);
        }

        [MethodImpl(MethodImplOptions.AggressiveInlining)]
        public static void SetCameraUpdate(this IAtCoCameraContext obj, IEvent<float> value)
        {
            obj.SetValue(AtCoCameraContextAPI.CameraUpdate, value);
        }

        /// <summary>
        /// Subscribers added here run before the camera's rotation and position are rewritten in
        /// the same late update, so they still see the previous frame's placement.
        /// </summary>
        [MethodImpl(MethodImplOptions.AggressiveInlining)]
        public static IEvent<float> GetCameraLateUpdate(this IAtCoCameraContext obj)
        {
            return obj.GetValue<IEvent<float>>(AtCoCameraContextAPI.CameraLateUpdate);
        }

        [MethodImpl(MethodImplOptions.AggressiveInlining)]
        public static bool TryGetCameraLateUpdate(this IAtCoCameraContext obj, out IEvent<float> value)
        {
            return obj.TryGetValue<IEvent<float>>(AtCoCameraContextAPI.CameraLateUpdate, out value);
        }

        [MethodImpl(MethodImplOptions.AggressiveInlining)]
        public static bool AddCameraLateUpdate(this IAtCoCameraContext obj, IEvent<float> value)
        {
            return obj.AddValue(AtCoCameraContextAPI.CameraLateUpdate, value);
        }

        [MethodImpl(MethodImplOptions.AggressiveInlining)]
        public static bool HasCameraLateUpdate(this IAtCoCameraContext obj)
        {
            return obj.HasValue(AtCoCameraContextAPI.CameraLateUpdate);
        }

        [MethodImpl(MethodImplOptions.AggressiveInlining)]
        public static bool DelCameraLateUpdate(this IAtCoCameraContext obj)
        {
            return obj.DelValue(AtCoCameraContextAPI.CameraLateUpdate);
        }

        /// <summary>
        /// Replacing this event after installation leaves the installer invoking its own BaseEvent
        /// field, so subscribers to the new object are not called by it.
        /// </summary>
        [MethodImpl(MethodImplOptions.AggressiveInlining)]
        public static void SetCameraLateUpdate(this IAtCoCameraContext obj, IEvent<float> value)
        {
            obj.SetValue(AtCoCameraContextAPI.CameraLateUpdate, value);
        }

    }

}
