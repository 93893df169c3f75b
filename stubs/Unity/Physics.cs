// Stand-in of Unity's physics (not the engine): shapes from transform and size, queries and trigger messages,
// CharacterController over a ground plane at y = 0, Rigidbody moved by its velocity; no collisions between bodies.
using System.Collections.Generic;
using System.Linq;

namespace UnityEngine
{
    public enum QueryTriggerInteraction
    {
        UseGlobal,
        Ignore,
        Collide
    }

    public enum ForceMode
    {
        Force = 0,
        Acceleration = 5,
        Impulse = 1,
        VelocityChange = 2
    }

    public enum CollisionDetectionMode
    {
        Discrete,
        Continuous,
        ContinuousDynamic,
        ContinuousSpeculative
    }

    public enum RigidbodyInterpolation
    {
        None,
        Interpolate,
        Extrapolate
    }

    public enum CollisionFlags
    {
        None = 0,
        Sides = 1,
        Above = 2,
        Below = 4
    }

    public class PhysicsMaterial : Object
    {
    }

    public struct RaycastHit
    {
        public Vector3 point { get; set; }
        public Vector3 normal { get; set; }
        public float distance { get; set; }
        public Collider collider { get; internal set; }
        public Transform transform => collider ? collider.transform : null;
    }

    /// <summary>Scene queries and the fixed step: bodies move by their velocity, then trigger pairs are updated.
    /// Triggers fire as in Unity: a trigger and another collider overlap, one of them having a Rigidbody or being
    /// a CharacterController; Enter, then Stay each step, then Exit (not sent when one side is disabled or destroyed).</summary>
    public static class Physics
    {
        public const int DefaultRaycastLayers = -5;
        public const int AllLayers = -1;
        private static readonly HashSet<(Collider, Collider)> _pairs = new HashSet<(Collider, Collider)>();

        private static IEnumerable<Collider> Query(int layerMask, QueryTriggerInteraction q)
        {
            bool triggers = q != QueryTriggerInteraction.Ignore;
            return Engine.Live<Collider>().Where(c => c.enabled && (layerMask & (1 << c.gameObject.layer)) != 0 && (triggers || !c.isTrigger));
        }

        #region Raycast

        public static bool Raycast(Ray ray, out RaycastHit hitInfo, float maxDistance = Mathf.Infinity,
            int layerMask = DefaultRaycastLayers, QueryTriggerInteraction queryTriggerInteraction = QueryTriggerInteraction.UseGlobal)
        {
            hitInfo = default;
            bool found = false;
            foreach (Collider c in Query(layerMask, queryTriggerInteraction))
                if (c.Cast(ray, maxDistance, out RaycastHit h) && (!found || h.distance < hitInfo.distance))
                {
                    hitInfo = h;
                    found = true;
                }

            return found;
        }

        public static bool Raycast(Vector3 origin, Vector3 direction, out RaycastHit hitInfo, float maxDistance = Mathf.Infinity,
            int layerMask = DefaultRaycastLayers, QueryTriggerInteraction queryTriggerInteraction = QueryTriggerInteraction.UseGlobal)
        {
            return Raycast(new Ray(origin, direction), out hitInfo, maxDistance, layerMask, queryTriggerInteraction);
        }

        public static bool Raycast(Vector3 origin, Vector3 direction, float maxDistance = Mathf.Infinity,
            int layerMask = DefaultRaycastLayers, QueryTriggerInteraction queryTriggerInteraction = QueryTriggerInteraction.UseGlobal)
        {
            return Raycast(new Ray(origin, direction), out _, maxDistance, layerMask, queryTriggerInteraction);
        }

        #endregion

        #region Overlap

        public static Collider[] OverlapSphere(Vector3 position, float radius, int layerMask = AllLayers,
            QueryTriggerInteraction queryTriggerInteraction = QueryTriggerInteraction.UseGlobal)
        {
            return Query(layerMask, queryTriggerInteraction)
                .Where(c => (c.ClosestPoint(position) - position).sqrMagnitude <= radius * radius).ToArray();
        }

        /// <summary>Fills results (up to its length) and returns the count.</summary>
        public static int OverlapSphereNonAlloc(Vector3 position, float radius, Collider[] results, int layerMask = AllLayers,
            QueryTriggerInteraction queryTriggerInteraction = QueryTriggerInteraction.UseGlobal)
        {
            Collider[] all = OverlapSphere(position, radius, layerMask, queryTriggerInteraction);
            int n = Mathf.Min(all.Length, results.Length);
            System.Array.Copy(all, results, n);
            return n;
        }

        #endregion

        #region Simulation

        internal static void Simulate(float dt)
        {
            foreach (Rigidbody rb in Engine.Live<Rigidbody>().ToArray())
                rb.Step(dt);
            var all = Engine.Live<Collider>().Where(c => c.enabled).Select(c => (c, rb: c.attachedRigidbody, box: c.bounds)).ToList();
            var now = new HashSet<(Collider, Collider)>();
            for (int i = 0; i < all.Count; i++)
            for (int j = i + 1; j < all.Count; j++)
            {
                var (a, ra, ba) = all[i];
                var (b, rb, bb) = all[j];
                if ((a.isTrigger || b.isTrigger) && (ra || rb || a is CharacterController || b is CharacterController)
                    && (!ra || ra != rb) && Touch(ba, bb) && a.Overlaps(b))
                    now.Add((a, b));
            }

            foreach ((Collider a, Collider b) p in _pairs.ToArray())
                if (!now.Contains(p))
                {
                    _pairs.Remove(p);
                    if (p.a && p.b && p.a.enabled && p.b.enabled && p.a.gameObject.activeInHierarchy && p.b.gameObject.activeInHierarchy)
                        Notify(p, "OnTriggerExit");
                }

            foreach ((Collider, Collider) p in now)
                Notify(p, _pairs.Add(p) ? "OnTriggerEnter" : "OnTriggerStay");
        }

        internal static bool Touch(Bounds a, Bounds b)
        {
            return a.min.x <= b.max.x && b.min.x <= a.max.x && a.min.y <= b.max.y && b.min.y <= a.max.y && a.min.z <= b.max.z && b.min.z <= a.max.z;
        }

        private static void Notify((Collider a, Collider b) p, string message)
        {
            Send(p.a, p.b, message);
            Send(p.b, p.a, message);
        }

        /// <summary>The message goes to the scripts on the collider's object and on its rigidbody's object.</summary>
        private static void Send(Collider to, Collider other, string message)
        {
            if (!to || !other)
                return;
            var targets = new List<GameObject> { to.gameObject };
            if (to.attachedRigidbody && to.attachedRigidbody.gameObject != to.gameObject)
                targets.Add(to.attachedRigidbody.gameObject);
            foreach (GameObject go in targets)
            foreach (Behaviour b in go.GetComponents<Behaviour>())
                Engine.Send(b, message, other);
        }

        internal static void Reset()
        {
            _pairs.Clear();
        }

        #endregion
    }

    /// <summary>Base of the shapes: world-space shape from the transform (position, rotation, lossy scale).</summary>
    public abstract class Collider : Component
    {
        private PhysicsMaterial _material;

        public bool enabled { get; set; } = true;

        public bool isTrigger { get; set; }

        public PhysicsMaterial sharedMaterial { get; set; }

        /// <summary>An instance of the shared material, named "X (Instance)", as Unity does.</summary>
        public PhysicsMaterial material
        {
            get
            {
                if (!_material)
                {
                    _material = sharedMaterial ? Instantiate(sharedMaterial) : new PhysicsMaterial();
                    _material.name = (sharedMaterial ? sharedMaterial.name : "Default") + " (Instance)";
                }

                return _material;
            }
            set => _material = sharedMaterial = value;
        }

        public Rigidbody attachedRigidbody => gameObject.GetComponentInParent<Rigidbody>(true);

        public abstract Bounds bounds { get; }

        /// <summary>Nearest point of the shape (the point itself when inside).</summary>
        public abstract Vector3 ClosestPoint(Vector3 position);

        /// <summary>Hit when the ray enters the shape from outside within maxDistance (sphere tracing over
        /// ClosestPoint; the normal is taken just outside the hit point).</summary>
        internal bool Cast(Ray ray, float maxDistance, out RaycastHit hit)
        {
            hit = default;
            float t = 0f;
            for (int i = 0; i < 100 && t <= maxDistance; i++)
            {
                Vector3 p = ray.GetPoint(t), c = ClosestPoint(p);
                float d = (p - c).magnitude;
                if (d < 1E-03f)
                {
                    Vector3 q = c - ray.direction * 0.01f;
                    hit = new RaycastHit { point = c, normal = (q - ClosestPoint(q)).normalized, distance = t, collider = this };
                    return i > 0;
                }

                t += d;
            }

            return false;
        }

        public bool Raycast(Ray ray, out RaycastHit hitInfo, float maxDistance)
        {
            return Cast(ray, maxDistance, out hitInfo);
        }

        internal virtual bool Overlaps(Collider other)
        {
            // Box against box compares the world-axis bounds in this stub, so rotated boxes can
            // count as touching where Unity's exact test finds a gap.
            return other is BoxCollider ? Physics.Touch(bounds, other.bounds) : other.Overlaps(this);
        }

        internal float MaxScale
        {
            get
            {
                Vector3 s = transform.lossyScale;
                return Mathf.Max(Mathf.Abs(s.x), Mathf.Max(Mathf.Abs(s.y), Mathf.Abs(s.z)));
            }
        }
    }

    /// <summary>Oriented box.</summary>
    public class BoxCollider : Collider
    {
        public Vector3 center { get; set; }

        public Vector3 size { get; set; } = Vector3.one;

        private Vector3 Half => Vector3.Scale(transform.lossyScale, size) * 0.5f;

        public override Bounds bounds
        {
            get
            {
                Vector3 h = Half;
                Quaternion r = transform.rotation;
                Vector3 e = Vector3.zero;
                foreach (Vector3 axis in new[] { r * new Vector3(h.x, 0f, 0f), r * new Vector3(0f, h.y, 0f), r * new Vector3(0f, 0f, h.z) })
                    e += new Vector3(Mathf.Abs(axis.x), Mathf.Abs(axis.y), Mathf.Abs(axis.z));
                return new Bounds(transform.TransformPoint(center), e * 2f);
            }
        }

        public override Vector3 ClosestPoint(Vector3 position)
        {
            Vector3 h = Half;
            Quaternion r = transform.rotation;
            Vector3 c = transform.TransformPoint(center);
            Vector3 l = Quaternion.Inverse(r) * (position - c);
            l = new Vector3(Mathf.Clamp(l.x, -Mathf.Abs(h.x), Mathf.Abs(h.x)), Mathf.Clamp(l.y, -Mathf.Abs(h.y), Mathf.Abs(h.y)),
                Mathf.Clamp(l.z, -Mathf.Abs(h.z), Mathf.Abs(h.z)));
            return c + r * l;
        }

    }

    /// <summary>Sphere, or capsule when the segment has length (the base of the round shapes).</summary>
    public class SphereCollider : Collider
    {
        public Vector3 center { get; set; }

        public float radius { get; set; } = 0.5f;

        internal virtual float WorldRadius => radius * MaxScale;

        internal virtual (Vector3, Vector3) Segment
        {
            get
            {
                Vector3 c = transform.TransformPoint(center);
                return (c, c);
            }
        }

        public override Bounds bounds
        {
            get
            {
                (Vector3 a, Vector3 b) = Segment;
                float r = WorldRadius;
                Vector3 min = Vector3.Min(a, b) - Vector3.one * r, max = Vector3.Max(a, b) + Vector3.one * r;
                return new Bounds((min + max) * 0.5f, max - min);
            }
        }

        internal static Vector3 OnSegment((Vector3 a, Vector3 b) s, Vector3 p)
        {
            Vector3 ab = s.b - s.a;
            float l = ab.sqrMagnitude;
            return l < 1E-12f ? s.a : s.a + ab * Mathf.Clamp01(Vector3.Dot(p - s.a, ab) / l);
        }

        public override Vector3 ClosestPoint(Vector3 position)
        {
            Vector3 c = OnSegment(Segment, position);
            Vector3 d = position - c;
            float r = WorldRadius;
            return d.sqrMagnitude <= r * r ? position : c + d.normalized * r;
        }

        internal override bool Overlaps(Collider other)
        {
            (Vector3 a, Vector3 b) s = Segment;
            Vector3 q = OnSegment(s, other.bounds.center);
            Vector3 p = other.ClosestPoint(q);
            return (p - OnSegment(s, p)).sqrMagnitude <= WorldRadius * WorldRadius;
        }
    }

    /// <summary>Capsule along the local axis `direction` (0 X, 1 Y, 2 Z).</summary>
    public class CapsuleCollider : SphereCollider
    {
        public float height { get; set; } = 2f;

        public int direction { get; set; } = 1;

        internal override (Vector3, Vector3) Segment
        {
            get
            {
                Vector3 axis = direction == 0 ? Vector3.right : direction == 2 ? Vector3.forward : Vector3.up;
                Vector3 s = transform.lossyScale;
                float scaleAlong = Mathf.Abs(direction == 0 ? s.x : direction == 2 ? s.z : s.y);
                // The radius taken off the segment is WorldRadius, which scales by the largest of
                // all three scale axes; Unity scales a capsule's radius only by the two axes
                // across its height.
                float half = Mathf.Max(0f, height * scaleAlong * 0.5f - WorldRadius);
                Vector3 c = transform.TransformPoint(center), d = transform.rotation * axis * half;
                return (c - d, c + d);
            }
        }
    }

    /// <summary>Walking capsule: Move shifts the transform and stops on the ground plane y = 0 (isGrounded there).</summary>
    public class CharacterController : CapsuleCollider
    {
        public CharacterController()
        {
            center = Vector3.zero;
        }

        public bool isGrounded { get; private set; }

        public CollisionFlags Move(Vector3 motion)
        {
            if (!enabled || !gameObject.activeInHierarchy)
                return CollisionFlags.None;
            Vector3 p = transform.position + motion;
            float bottom = p.y + center.y * transform.lossyScale.y - height * Mathf.Abs(transform.lossyScale.y) * 0.5f;
            isGrounded = bottom <= 0f && motion.y <= 0f;
            if (bottom < 0f)
                p.y -= bottom;
            transform.position = p;
            return isGrounded ? CollisionFlags.Below : CollisionFlags.None;
        }
    }

    /// <summary>Body moved by its linear velocity each fixed step (gravity when useGravity, not when kinematic); it rests on
    /// the ground plane y = 0 (the lowest point of its colliders).</summary>
    public class Rigidbody : Component
    {
        private Vector3 _acceleration;

        public Vector3 linearVelocity { get; set; }

        public float mass { get; set; } = 1f;

        public bool isKinematic { get; set; }

        public bool useGravity { get; set; } = true;

        /// <summary>
        /// These are only stored: Step never reads this mode or interpolation, while Unity uses
        /// them to choose how the body is simulated and drawn.
        /// </summary>
        public CollisionDetectionMode collisionDetectionMode { get; set; }

        public RigidbodyInterpolation interpolation { get; set; }

        public Vector3 position
        {
            get => transform.position;
            set => transform.position = value;
        }

        public Quaternion rotation
        {
            get => transform.rotation;
            set => transform.rotation = value;
        }

        /// <summary>
        /// MovePosition and MoveRotation set the transform at once in this stub; Unity applies them
        /// during the next physics step.
        /// </summary>
        public void MovePosition(Vector3 p) => position = p;

        public void MoveRotation(Quaternion r) => rotation = r;

        public void AddForce(Vector3 force, ForceMode mode = ForceMode.Force)
        {
            // Only Force and Impulse change the body here; Acceleration and VelocityChange do
            // nothing, while Unity applies both, ignoring mass.
            switch (mode)
            {
                case ForceMode.Force:
                    _acceleration += force / mass;
                    break;
                case ForceMode.Impulse:
                    linearVelocity += force / mass;
                    break;
            }
        }

        public void AddForceAtPosition(Vector3 force, Vector3 position, ForceMode mode = ForceMode.Force)
        {
            // The position is ignored in this stub, so no torque results; Unity also spins the
            // body when the point is off its centre of mass.
            AddForce(force, mode);
        }

        /// <summary>Force away from the point, fading linearly to zero at the radius (0 = no limit).</summary>
        public void AddExplosionForce(float explosionForce, Vector3 explosionPosition, float explosionRadius,
            float upwardsModifier = 0f, ForceMode mode = ForceMode.Force)
        {
            Vector3 d = position - explosionPosition;
            float dist = d.magnitude;
            if (explosionRadius > 0f && dist > explosionRadius)
                return;
            float k = explosionRadius > 0f ? 1f - dist / explosionRadius : 1f;
            // The upward modifier is added to the push direction here; Unity instead computes the
            // direction as if the explosion lay that many units lower.
            AddForce((d.normalized + Vector3.up * upwardsModifier).normalized * explosionForce * k, mode);
        }

        internal void Step(float dt)
        {
            if (isKinematic)
            {
                _acceleration = Vector3.zero;
                return;
            }

            // Gravity is a fixed -9.81 on y here, where Unity reads Physics.gravity.
            linearVelocity += (_acceleration + (useGravity ? new Vector3(0f, -9.81f, 0f) : Vector3.zero)) * dt;
            _acceleration = Vector3.zero;
            Vector3 p = position + linearVelocity * dt;
            Collider[] cs = GetComponentsInChildren<Collider>();
            float bottom = cs.Length > 0 ? cs.Min(c => c.bounds.min.y) - position.y + p.y : p.y;
            if (bottom < 0f)
            {
                p.y -= bottom;
                if (linearVelocity.y < 0f)
                    linearVelocity = new Vector3(linearVelocity.x, 0f, linearVelocity.z);
            }

            position = p;
        }
    }
}
