// Stand-in for the engine's 2D physics (UnityEngine): colliders, bodies, layer masks and a ray cast
// against the colliders' axis-aligned boxes. It is not the engine: it neither moves nor collides
// bodies, and it detects no triggers or collisions; the host moves bodies and sends those messages.
using System.Linq;

namespace UnityEngine
{
    public class Collider2D : Behaviour
    {
        internal virtual (Vector2 min, Vector2 max) Box() => (transform.position, transform.position);
    }

    public class BoxCollider2D : Collider2D
    {
        public Vector2 offset;
        public Vector2 size = new Vector2(1, 1);

        internal override (Vector2 min, Vector2 max) Box()
        {
            Vector2 center = (Vector2)transform.position + offset;
            return (center - size / 2, center + size / 2);
        }
    }

    public class PolygonCollider2D : Collider2D
    {
        public Vector2[] points = new Vector2[0];

        internal override (Vector2 min, Vector2 max) Box()
        {
            Vector2 at = transform.position;
            return (at + new Vector2(points.Min(p => p.x), points.Min(p => p.y)), at + new Vector2(points.Max(p => p.x), points.Max(p => p.y)));
        }
    }

    /// <summary>A collision as the host delivers it to OnCollisionEnter2D / OnCollisionStay2D.</summary>
    public class Collision2D
    {
        public GameObject gameObject { get; }
        /// <summary>[host]</summary>
        public Collision2D(GameObject other) => gameObject = other;
    }

    public class Rigidbody2D : Component
    {
        public Vector2 velocity;
        public float drag;
        public float gravityScale = 1;

        public void AddForce(Vector2 force) => velocity += force * Time.deltaTime;
    }

    public struct LayerMask
    {
        public int value;
        public static implicit operator int(LayerMask mask) => mask.value;
        public static implicit operator LayerMask(int value) => new LayerMask { value = value };
    }

    public struct RaycastHit2D
    {
        public Collider2D collider;
        public Vector2 point;
        public static implicit operator bool(RaycastHit2D hit) => hit.collider != null;
    }

    public static class Physics2D
    {
        /// <summary>The nearest enabled collider, on a layer in the mask, that the ray meets within the distance.</summary>
        public static RaycastHit2D Raycast(Vector2 origin, Vector2 direction, float distance, int layerMask)
        {
            direction = direction / Vector2.Distance(direction, new Vector2());
            var best = new RaycastHit2D();
            float nearest = float.MaxValue;
            foreach (Collider2D c in Engine.Objects.Where(o => (layerMask & (1 << o.layer)) != 0).SelectMany(o => o.components.OfType<Collider2D>()))
            {
                if (!c.enabled) continue;
                (Vector2 min, Vector2 max) = c.Box();
                float enter = 0, exit = distance;
                if (!Slab(origin.x, direction.x, min.x, max.x, ref enter, ref exit) || !Slab(origin.y, direction.y, min.y, max.y, ref enter, ref exit) || enter >= nearest)
                    continue;
                nearest = enter;
                best = new RaycastHit2D { collider = c, point = origin + direction * enter };
            }
            return best;
        }

        static bool Slab(float origin, float direction, float min, float max, ref float enter, ref float exit)
        {
            if (direction == 0) return origin >= min && origin <= max;
            float t1 = (min - origin) / direction, t2 = (max - origin) / direction;
            enter = System.Math.Max(enter, System.Math.Min(t1, t2));
            exit = System.Math.Min(exit, System.Math.Max(t1, t2));
            return enter <= exit;
        }
    }
}
