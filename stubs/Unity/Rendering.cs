// Stand-in of Unity's camera and rendering types (not the engine): nothing is drawn; the camera projects points.
using System.Linq;

namespace UnityEngine
{
    /// <summary>Perspective camera over the Screen's pixel size.</summary>
    public sealed class Camera : Behaviour
    {
        public float fieldOfView { get; set; } = 60f;
        public float nearClipPlane { get; set; } = 0.3f;
        public float farClipPlane { get; set; } = 1000f;
        /// <summary>
        /// The viewport here is always the whole screen, so pixelWidth and pixelHeight equal
        /// Screen's size, while in Unity they follow the camera's viewport rect. Likewise aspect
        /// here is read-only and always the screen ratio, whereas Unity's Camera.aspect can be set.
        /// </summary>
        public int pixelWidth => Screen.width;
        public int pixelHeight => Screen.height;
        public float aspect => (float)Screen.width / Screen.height;

        /// <summary>The first enabled camera tagged "MainCamera".</summary>
        public static Camera main => Engine.Live<Camera>().FirstOrDefault(c => c.isActiveAndEnabled && c.gameObject.CompareTag("MainCamera"));

        /// <summary>The camera rendering now: none, nothing renders.</summary>
        public static Camera current => null;

        private float TanV => Mathf.Sin(fieldOfView * 0.5f * Mathf.Deg2Rad) / Mathf.Cos(fieldOfView * 0.5f * Mathf.Deg2Rad);

        /// <summary>Pixels from the bottom-left, z = depth along the view.</summary>
        public Vector3 WorldToScreenPoint(Vector3 position)
        {
            Vector3 l = Quaternion.Inverse(transform.rotation) * (position - transform.position);
            float tv = TanV * l.z;
            return new Vector3((l.x / (tv * aspect) + 1f) * 0.5f * pixelWidth, (l.y / tv + 1f) * 0.5f * pixelHeight, l.z);
        }

        public Vector3 ScreenToWorldPoint(Vector3 position)
        {
            float tv = TanV * position.z;
            var l = new Vector3((position.x / pixelWidth * 2f - 1f) * tv * aspect, (position.y / pixelHeight * 2f - 1f) * tv, position.z);
            return transform.position + transform.rotation * l;
        }

        /// <summary>Ray from the near plane through the pixel.</summary>
        public Ray ScreenPointToRay(Vector3 position)
        {
            Vector3 p = ScreenToWorldPoint(new Vector3(position.x, position.y, nearClipPlane));
            return new Ray(p, p - transform.position);
        }

        internal Plane[] FrustumPlanes()
        {
            Quaternion r = transform.rotation;
            Vector3 p = transform.position, f = r * Vector3.forward;
            float tv = TanV, th = tv * aspect;
            return new[]
            {
                new Plane(r * new Vector3(1f, 0f, th), p), new Plane(r * new Vector3(-1f, 0f, th), p),
                new Plane(r * new Vector3(0f, 1f, tv), p), new Plane(r * new Vector3(0f, -1f, tv), p),
                new Plane(f, p + f * nearClipPlane), new Plane(-f, p + f * farClipPlane)
            };
        }
    }

    public static class GeometryUtility
    {
        /// <summary>Left, right, down, up, near, far; normals point inside.</summary>
        public static Plane[] CalculateFrustumPlanes(Camera camera) => camera.FrustumPlanes();
    }

    public class Renderer : Component
    {
        public bool enabled { get; set; } = true;
        public Material sharedMaterial { get; set; }
    }

    public class MeshRenderer : Renderer
    {
    }

    public class Material : Object
    {
    }

    public sealed class Sprite : Object
    {
    }

    /// <summary>Keeps whether it plays; nothing is emitted.</summary>
    public sealed class ParticleSystem : Component
    {
        public bool isPlaying { get; private set; }

        internal float _duration = 5f;

        public MainModule main => new MainModule(this);

        public void Play(bool withChildren = true)
        {
            foreach (ParticleSystem p in withChildren ? GetComponentsInChildren<ParticleSystem>() : new[] { this })
                p.isPlaying = true;
        }

        public void Stop(bool withChildren = true)
        {
            foreach (ParticleSystem p in withChildren ? GetComponentsInChildren<ParticleSystem>(true) : new[] { this })
                p.isPlaying = false;
        }

        public struct MainModule
        {
            private readonly ParticleSystem _system;

            internal MainModule(ParticleSystem system)
            {
                _system = system;
            }

            public float duration
            {
                get => _system._duration;
                set => _system._duration = value;
            }
        }
    }

    public sealed class Canvas : Behaviour
    {
    }
}
