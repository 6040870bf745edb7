// Stand-in for the Unity engine's 2D physics queries: every 2D collider is an axis-aligned box, found by
// Raycast, BoxCastAll and CircleCastAll through the layer mask. No bodies are simulated.
using System;
using System.Collections.Generic;
using System.Linq;

namespace UnityEngine
{
    public partial struct LayerMask
    {
        // The project's layer list puts PLAYERTRIGGERS at 13, a number the game's code uses (BONNIE).
        static readonly List<string> names = new List<string> { "Default", "TransparentFX", "Ignore Raycast", null, "Water", "UI", null, null, null, null, null, null, null, "PLAYERTRIGGERS" };
        public int value;
        public static implicit operator int(LayerMask m) => m.value;
        public static implicit operator LayerMask(int v) => new LayerMask { value = v };
        /// <summary>The layer's index; a name not met before gets the next free layer, as a project's layer list would.</summary>
        public static int NameToLayer(string name)
        {
            int i = names.IndexOf(name);
            if (i >= 0) return i;
            if (names.Count >= 32) return -1;
            names.Add(name);
            return names.Count - 1;
        }
        public static string LayerToName(int layer) => layer >= 0 && layer < names.Count ? names[layer] ?? "" : "";
        public static int GetMask(params string[] layerNames)
        {
            int m = 0;
            foreach (var n in layerNames) { int l = NameToLayer(n); if (l >= 0) m |= 1 << l; }
            return m;
        }
    }

    public partial class Collider2D : Behaviour
    {
        public Vector2 offset;
        public bool isTrigger;
        public Rigidbody2D attachedRigidbody => GetComponentInParent<Rigidbody2D>();
        protected virtual Vector2 LocalSize => Vector2.zero;
        public Bounds bounds
        {
            get
            {
                var s = transform.lossyScale;
                var size = LocalSize;
                return new Bounds(transform.position + Vector3.Scale(s, offset), new Vector3(Math.Abs(size.x * s.x), Math.Abs(size.y * s.y), 0));
            }
        }
        public bool OverlapPoint(Vector2 p) => bounds.Contains(p);
        internal bool Live => enabled && !destroyed && gameObject.activeInHierarchy;
    }
    public partial class BoxCollider2D : Collider2D { public Vector2 size = Vector2.one; protected override Vector2 LocalSize => size; }
    public partial class CircleCollider2D : Collider2D { public float radius = 0.5f; protected override Vector2 LocalSize => new Vector2(radius * 2, radius * 2); }
    public partial class CapsuleCollider2D : Collider2D { public Vector2 size = Vector2.one; protected override Vector2 LocalSize => size; }
    public partial class PolygonCollider2D : Collider2D { public Vector2 size = Vector2.one; protected override Vector2 LocalSize => size; }
    public partial class EdgeCollider2D : Collider2D { public Vector2 size = new Vector2(1, 0); protected override Vector2 LocalSize => size; }

    public enum RigidbodyType2D { Dynamic, Kinematic, Static }
    public partial class Rigidbody2D : Component
    {
        public Vector2 velocity;
        public float gravityScale = 1f;
        public RigidbodyType2D bodyType;
        public bool simulated = true;
        public bool isKinematic { get => bodyType == RigidbodyType2D.Kinematic; set => bodyType = value ? RigidbodyType2D.Kinematic : RigidbodyType2D.Dynamic; }
        public Vector2 position { get => transform.position; set => transform.position = value; }
        /// <summary>
        /// The transform moves at once here, unlike the engine, which moves a kinematic body during
        /// the next physics step.
        /// </summary>
        public void MovePosition(Vector2 p) => position = p;
    }

    public partial struct RaycastHit2D
    {
        public Collider2D collider { get; internal set; }
        public Vector2 point { get; internal set; }
        public Vector2 normal { get; internal set; }
        public float distance { get; internal set; }
        public float fraction { get; internal set; }
        public Transform transform => collider?.transform;
        public Rigidbody2D rigidbody => collider?.attachedRigidbody;
        public static implicit operator bool(RaycastHit2D hit) => hit.collider != null;
    }

    public static partial class Physics2D
    {
        public static bool queriesHitTriggers = true;
        public static bool queriesStartInColliders = true;
        public const int DefaultRaycastLayers = ~(1 << 2);
        public const int AllLayers = ~0;

        static IEnumerable<Collider2D> Colliders(int layerMask) =>
            Engine.Objects.Where(g => g.activeInHierarchy && (layerMask & (1 << g.layer)) != 0)
                .SelectMany(g => g.components.OfType<Collider2D>()).Where(c => c.Live && (queriesHitTriggers || !c.isTrigger));

        public static RaycastHit2D Raycast(Vector2 origin, Vector2 direction, float distance = Mathf.Infinity, int layerMask = DefaultRaycastLayers) =>
            BoxCastAll(origin, Vector2.zero, 0f, direction, distance, layerMask).FirstOrDefault();
        public static RaycastHit2D[] RaycastAll(Vector2 origin, Vector2 direction, float distance = Mathf.Infinity, int layerMask = DefaultRaycastLayers) =>
            BoxCastAll(origin, Vector2.zero, 0f, direction, distance, layerMask);
        public static RaycastHit2D BoxCast(Vector2 origin, Vector2 size, float angle, Vector2 direction, float distance = Mathf.Infinity, int layerMask = DefaultRaycastLayers) =>
            BoxCastAll(origin, size, angle, direction, distance, layerMask).FirstOrDefault();
        public static RaycastHit2D[] CircleCastAll(Vector2 origin, float radius, Vector2 direction, float distance = Mathf.Infinity, int layerMask = DefaultRaycastLayers) =>
            BoxCastAll(origin, new Vector2(radius * 2, radius * 2), 0f, direction, distance, layerMask);
        public static Collider2D OverlapBox(Vector2 point, Vector2 size, float angle, int layerMask = DefaultRaycastLayers) =>
            BoxCastAll(point, size, angle, Vector2.zero, 0f, layerMask).Select(h => h.collider).FirstOrDefault();
        public static Collider2D OverlapPoint(Vector2 point, int layerMask = DefaultRaycastLayers) => OverlapBox(point, Vector2.zero, 0f, layerMask);

        /// <summary>
        /// Sweeps a box (angle ignored: boxes stay axis-aligned) from origin along direction for distance and
        /// returns every collider it meets, nearest first. A zero direction or distance is an overlap test.
        /// Colliders that already hold the start are hit at distance 0.
        /// </summary>
        public static RaycastHit2D[] BoxCastAll(Vector2 origin, Vector2 size, float angle, Vector2 direction, float distance = Mathf.Infinity, int layerMask = DefaultRaycastLayers)
        {
            var dir = direction.normalized;
            if (dir == Vector2.zero) distance = 0;
            var hits = new List<RaycastHit2D>();
            foreach (var c in Colliders(layerMask))
            {
                var b = c.bounds;
                // Minkowski sum: the box grown by half the cast's size, met by a ray from origin.
                float minX = b.min.x - size.x / 2, maxX = b.max.x + size.x / 2, minY = b.min.y - size.y / 2, maxY = b.max.y + size.y / 2;
                if (!Slab(origin.x, dir.x, minX, maxX, out float t0x, out float t1x) || !Slab(origin.y, dir.y, minY, maxY, out float t0y, out float t1y)) continue;
                float enter = Math.Max(t0x, t0y), exit = Math.Min(t1x, t1y);
                if (exit < enter || exit < 0 || enter > distance) continue;
                bool inside = enter <= 0;
                if (inside && !queriesStartInColliders) continue;
                float d = Math.Max(0f, enter);
                var normal = inside ? Vector2.zero : t0x > t0y ? new Vector2(-Math.Sign(dir.x), 0) : new Vector2(0, -Math.Sign(dir.y));
                var at = origin + dir * d;
                var point = inside ? at : new Vector2(Mathf.Clamp(at.x, b.min.x, b.max.x), Mathf.Clamp(at.y, b.min.y, b.max.y));
                hits.Add(new RaycastHit2D { collider = c, distance = d, point = point, normal = normal, fraction = float.IsInfinity(distance) || distance == 0 ? 0 : d / distance });
            }
            return hits.OrderBy(h => h.distance).ToArray();
        }

        static bool Slab(float o, float d, float min, float max, out float t0, out float t1)
        {
            if (Math.Abs(d) < 1e-9f)
            {
                t0 = float.NegativeInfinity; t1 = float.PositiveInfinity;
                return o >= min && o <= max;
            }
            float a = (min - o) / d, b = (max - o) / d;
            t0 = Math.Min(a, b); t1 = Math.Max(a, b);
            return true;
        }
    }
}
