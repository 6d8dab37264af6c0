// Stand-in for Unity's 2D physics. It is not Unity's physics: boxes only; bodies fall under gravity and come
// to rest (and stop) on top of solid colliders, with no other collision response; trigger messages go to both objects.
using System.Collections.Generic;
using System.Linq;

namespace UnityEngine
{
    public struct LayerMask
    {
        public int value;
        public static implicit operator int(LayerMask mask) { return mask.value; }
        public static implicit operator LayerMask(int value) { return new LayerMask { value = value }; }
    }

    public class Collider2D : Behaviour
    {
        public bool isTrigger;

        internal virtual (Vector2 min, Vector2 max) Bounds { get { Vector2 p = transform.position; return (p, p); } }

    }

    public class BoxCollider2D : Collider2D
    {
        public Vector2 size = new Vector2(1f, 1f);
        public Vector2 offset;

        internal override (Vector2 min, Vector2 max) Bounds
        {
            get
            {
                Vector3 s = transform.lossyScale;
                float w = System.Math.Abs(size.x * s.x) / 2f, h = System.Math.Abs(size.y * s.y) / 2f;
                Vector2 c = transform.position + (Vector3)new Vector2(offset.x * s.x, offset.y * s.y);
                return (new Vector2(c.x - w, c.y - h), new Vector2(c.x + w, c.y + h));
            }
        }
    }

    public class Rigidbody2D : Component
    {
        public Vector2 velocity;
        public float mass = 1f;
        public float gravityScale = 1f;
        Vector2 force;

        /// <summary>A force over one physics step.</summary>
        public void AddForce(Vector2 f) { force = force + f; }

        internal void Integrate()
        {
            velocity = velocity + Physics2D.gravity * (gravityScale * Engine.Step) + force * (Engine.Step / mass);
            force = new Vector2(0f, 0f);
            transform.position = transform.position + (Vector3)(velocity * Engine.Step);
        }
    }

    public static class Physics2D
    {
        internal static readonly Vector2 gravity = new Vector2(0f, -9.81f);
        static readonly HashSet<(Collider2D, Collider2D)> ignored = new HashSet<(Collider2D, Collider2D)>();
        static HashSet<(Collider2D, Collider2D)> touching = new HashSet<(Collider2D, Collider2D)>();

        public static void IgnoreCollision(Collider2D a, Collider2D b, bool ignore)
        {
            if (!ignore) return;
            ignored.Add((a, b));
            ignored.Add((b, a));
        }

        public static Collider2D[] OverlapCircleAll(Vector2 point, float radius, int layerMask)
        {
            return Colliders().Where(c => (layerMask & (1 << c.gameObject.layer)) != 0 && CircleHits(c, point, radius)).ToArray();
        }

        static bool CircleHits(Collider2D c, Vector2 p, float r)
        {
            var b = c.Bounds;
            float dx = p.x - Mathf.Clamp(p.x, b.min.x, b.max.x), dy = p.y - Mathf.Clamp(p.y, b.min.y, b.max.y);
            return dx * dx + dy * dy <= r * r;
        }

        static List<Collider2D> Colliders() { return Engine.Live<Collider2D>().Where(c => c.enabled).ToList(); }

        internal static void Reset()
        {
            ignored.Clear();
            touching.Clear();
        }

        /// <summary>One physics step: bodies move and land, then trigger messages are sent.</summary>
        internal static void Simulate()
        {
            List<Collider2D> all = Colliders();
            var bodies = all.ToDictionary(c => c, c => c.GetComponentInParent<Rigidbody2D>());
            foreach (Rigidbody2D body in Engine.Live<Rigidbody2D>().ToList())
            {
                Collider2D own = body.GetComponent<Collider2D>();
                float bottom = own != null && own.enabled ? own.Bounds.min.y : 0f;
                body.Integrate();
                if (own == null || !own.enabled || own.isTrigger || body.velocity.y > 0f) continue;
                var box = own.Bounds;
                float top = float.MinValue;
                foreach (Collider2D c in all)
                {
                    if (c.isTrigger || bodies[c] == body || ignored.Contains((own, c))) continue;
                    var b = c.Bounds;
                    if (b.min.x < box.max.x && box.min.x < b.max.x && b.max.y <= bottom + 0.001f && b.max.y >= box.min.y && b.max.y > top) top = b.max.y;
                }
                if (top == float.MinValue) continue;
                body.transform.position = body.transform.position + new Vector3(0f, top - box.min.y);
                body.velocity = new Vector2(0f, 0f);
            }

            var bounds = all.ToDictionary(c => c, c => c.Bounds);
            var now = new HashSet<(Collider2D, Collider2D)>();
            foreach (Collider2D a in all.Where(c => bodies[c] != null))
                foreach (Collider2D b in all)
                {
                    if (!a.isTrigger && !b.isTrigger || bodies[a] == bodies[b] || bodies[b] != null && b.id < a.id || ignored.Contains((a, b))) continue;
                    var p = bounds[a];
                    var q = bounds[b];
                    if (p.min.x < q.max.x && q.min.x < p.max.x && p.min.y < q.max.y && q.min.y < p.max.y) now.Add(a.id < b.id ? (a, b) : (b, a));
                }
            foreach (var pair in now)
            {
                string message = touching.Contains(pair) ? "OnTriggerStay2D" : "OnTriggerEnter2D";
                Deliver(pair.Item1, pair.Item2, message);
            }
            foreach (var pair in touching.Where(p => !now.Contains(p)).ToList())
                Deliver(pair.Item1, pair.Item2, "OnTriggerExit2D");
            touching = now;
        }

        static void Deliver(Collider2D a, Collider2D b, string message)
        {
            if (a && a.gameObject.activeInHierarchy) Engine.SendToAll(a.gameObject, message, b);
            if (b && b.gameObject.activeInHierarchy) Engine.SendToAll(b.gameObject, message, a);
        }
    }
}
