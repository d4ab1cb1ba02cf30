// Stand-in for the Unity engine: 2D physics with boxes only. Bodies fall, land on the colliders
// under them, and overlapping boxes send the trigger and collision messages.
using System.Collections.Generic;
using System.Linq;

namespace UnityEngine
{
    public class Rigidbody2D : Component
    {
        public Vector2 velocity;
        public bool isKinematic;
        public float gravityScale = 1;
        internal Vector2 force;

        public void AddForce(Vector2 f) => force += f;

        /// <summary>
        /// MovePosition sets the transform at once in this stub. Unity instead moves the body
        /// during the next physics step.
        /// </summary>
        public void MovePosition(Vector2 p) => transform.position = new Vector3(p.x, p.y, transform.position.z);
    }

    public class Collider2D : Behaviour
    {
        public bool isTrigger;
        public bool usedByEffector;

        /// <summary>The body on this object or on one of its parents.</summary>
        internal Rigidbody2D body
        {
            get
            {
                for (Transform t = transform; t != null; t = t.parent)
                    if (t.GetComponent<Rigidbody2D>() is Rigidbody2D b) return b;
                return null;
            }
        }
    }

    public class BoxCollider2D : Collider2D
    {
        public Vector2 size = new Vector2(1, 1);
        public Vector2 offset;

        internal Vector2 center => (Vector2)transform.position + offset;
    }

    public class PolygonCollider2D : Collider2D { }

    public class EdgeCollider2D : Collider2D { }

    /// <summary>
    /// The effector has no effect here and usedByEffector is never read, so no one-way platform
    /// behaviour exists. Unity's PlatformEffector2D makes colliders one-way.
    /// </summary>
    public class PlatformEffector2D : Behaviour { }

    public class Collision2D
    {
        public Collider2D collider { get; internal set; }
        public GameObject gameObject => collider.gameObject;
        public Transform transform => collider.transform;
    }

    public struct RaycastHit2D
    {
        public Collider2D collider;
        public static implicit operator bool(RaycastHit2D hit) => hit.collider != null;
    }

    public struct LayerMask
    {
        public int value;
        public static implicit operator int(LayerMask mask) => mask.value;
        public static implicit operator LayerMask(int value) => new LayerMask { value = value };

        /// <summary>Reads Host.Layers; -1 for a name it doesn't hold.</summary>
        public static int NameToLayer(string layerName) => Host.Layers.TryGetValue(layerName, out int layer) ? layer : -1;
    }

    public static class Physics2D
    {
        const float Gravity = -9.81f;
        internal static readonly Dictionary<(BoxCollider2D, BoxCollider2D), bool> contacts = new Dictionary<(BoxCollider2D, BoxCollider2D), bool>();

        /// <summary>The enabled box nearest to start that the segment crosses, on the mask's layers.</summary>
        public static RaycastHit2D Linecast(Vector2 start, Vector2 end, int layerMask)
        {
            RaycastHit2D hit = new RaycastHit2D();
            float nearest = float.MaxValue;
            // Only enabled boxes are tested in this stub. Polygon and edge colliders are never
            // hit, unlike in Unity, where every collider shape counts.
            foreach (BoxCollider2D box in Boxes().Where(b => (layerMask & (1 << b.gameObject.layer)) != 0))
            {
                float enter = 0, exit = 1;
                if (Slab(start.x, end.x, box.center.x, box.size.x, ref enter, ref exit)
                    && Slab(start.y, end.y, box.center.y, box.size.y, ref enter, ref exit) && enter < nearest)
                {
                    nearest = enter;
                    hit.collider = box;
                }
            }
            return hit;
        }

        static bool Slab(float from, float to, float center, float size, ref float enter, ref float exit)
        {
            float d = to - from, low = center - size / 2, high = center + size / 2;
            if (System.Math.Abs(d) < 1e-7f) return from >= low && from <= high;
            float t1 = (low - from) / d, t2 = (high - from) / d;
            enter = System.Math.Max(enter, System.Math.Min(t1, t2));
            exit = System.Math.Min(exit, System.Math.Max(t1, t2));
            return enter <= exit;
        }

        static List<BoxCollider2D> Boxes() =>
            Host.objects.Where(o => o.activeInHierarchy).SelectMany(o => o.components.OfType<BoxCollider2D>()).Where(b => b.enabled).ToList();

        static bool Overlap(BoxCollider2D a, BoxCollider2D b) =>
            System.Math.Abs(a.center.x - b.center.x) <= (a.size.x + b.size.x) / 2 + 1e-4f
            && System.Math.Abs(a.center.y - b.center.y) <= (a.size.y + b.size.y) / 2 + 1e-4f;

        /// <summary>Moves the bodies, lands them, then sends Enter, Stay and Exit for each pair of boxes.</summary>
        internal static void Step()
        {
            float dt = Time.deltaTime;
            List<BoxCollider2D> boxes = Boxes();
            foreach (Rigidbody2D body in Host.objects.Where(o => o.activeInHierarchy).SelectMany(o => o.components.OfType<Rigidbody2D>()).ToList())
            {
                Vector2 force = body.force;
                body.force = new Vector2(0, 0);
                // A kinematic body is never moved by its velocity in this stub. Unity moves
                // kinematic bodies by their set velocity.
                if (body.isKinematic) continue;
                body.velocity += (new Vector2(0, Gravity * body.gravityScale) + force) * dt;
                Push(body, body.velocity.x * dt, boxes);
                Vector3 before = body.transform.position;
                Vector3 after = before + new Vector3(0, body.velocity.y * dt, 0);
                foreach (BoxCollider2D own in boxes.Where(b => b.gameObject == body.gameObject && !b.isTrigger))
                {
                    float below = own.offset.y - own.size.y / 2;
                    foreach (BoxCollider2D floor in boxes.Where(b => !b.isTrigger && b.body != body))
                    {
                        float top = floor.center.y + floor.size.y / 2;
                        bool across = System.Math.Abs(after.x + own.offset.x - floor.center.x) < (own.size.x + floor.size.x) / 2;
                        if (across && body.velocity.y <= 0 && before.y + below >= top - 0.01f && after.y + below < top)
                        {
                            after.y = top - below;
                            body.velocity.y = 0;
                        }
                    }
                }
                body.transform.position = after;
            }

            Dictionary<(BoxCollider2D, BoxCollider2D), bool> now = new Dictionary<(BoxCollider2D, BoxCollider2D), bool>();
            for (int i = 0; i < boxes.Count; i++)
                for (int j = i + 1; j < boxes.Count; j++)
                {
                    BoxCollider2D a = boxes[i], b = boxes[j];
                    Rigidbody2D ra = a.body, rb = b.body;
                    if (ra != rb && Overlap(a, b))
                        now[(a, b)] = a.isTrigger || b.isTrigger;
                }
            foreach (KeyValuePair<(BoxCollider2D, BoxCollider2D), bool> pair in now)
                Message(pair.Key, pair.Value, contacts.ContainsKey(pair.Key) ? "Stay2D" : "Enter2D");
            foreach (KeyValuePair<(BoxCollider2D, BoxCollider2D), bool> pair in contacts.ToList())
                if (!now.ContainsKey(pair.Key)) Message(pair.Key, pair.Value, "Exit2D");
            contacts.Clear();
            foreach (KeyValuePair<(BoxCollider2D, BoxCollider2D), bool> pair in now) contacts[pair.Key] = pair.Value;
        }

        /// <summary>
        /// Moves the body sideways; a solid box in the way stops it, unless it belongs to a
        /// dynamic body, which is pushed along. Returns how far the body went.
        /// </summary>
        static float Push(Rigidbody2D body, float dx, List<BoxCollider2D> boxes)
        {
            float side = System.Math.Sign(dx);
            foreach (BoxCollider2D own in boxes.Where(b => b.gameObject == body.gameObject && !b.isTrigger))
                foreach (BoxCollider2D other in boxes.Where(b => !b.isTrigger && b.body != body))
                {
                    float gap = side * (other.center.x - own.center.x) - (own.size.x + other.size.x) / 2;
                    bool level = System.Math.Abs(own.center.y - other.center.y) < (own.size.y + other.size.y) / 2 - 0.01f;
                    if (side == 0 || !level || gap < -0.01f || gap >= side * dx) continue;
                    Rigidbody2D pushed = other.body;
                    float moved = pushed != null && !pushed.isKinematic ? side * Push(pushed, dx - side * System.Math.Max(gap, 0), boxes) : 0;
                    dx = side * (System.Math.Max(gap, 0) + moved);
                }
            body.transform.position += new Vector3(dx, 0, 0);
            return dx;
        }

        static void Message((BoxCollider2D a, BoxCollider2D b) pair, bool trigger, string what)
        {
            if (trigger)
            {
                Host.Send(pair.a.gameObject, "OnTrigger" + what, pair.b);
                Host.Send(pair.b.gameObject, "OnTrigger" + what, pair.a);
            }
            else
            {
                Host.Send(pair.a.gameObject, "OnCollision" + what, new Collision2D { collider = pair.b });
                Host.Send(pair.b.gameObject, "OnCollision" + what, new Collision2D { collider = pair.a });
            }
        }
    }
}
