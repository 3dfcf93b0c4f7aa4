// Stand-in for the Unity engine: 2D colliders, rigidbodies, point raycasts, falling and rolling bodies and trigger events.
using System;
using System.Collections.Generic;
using UnityEngine.SceneManagement;

namespace UnityEngine
{
    public enum RigidbodyType2D
    {
        Dynamic,
        Kinematic,
        Static
    }

    public struct RaycastHit2D
    {
        private readonly Collider2D hit;

        internal RaycastHit2D(Collider2D hit) { this.hit = hit; }

        public Collider2D collider { get { return hit; } }
        public Transform transform { get { return hit == null ? null : hit.transform; } }
    }

    // Shapes are centred on the transform's position and scaled by |localScale|; rotation is ignored.
    public class Collider2D : Behaviour
    {
        public bool isTrigger { get; set; }
        public Vector2 offset { get; set; }

        // The shape's centre: the transform's position moved by offset.
        internal Vector2 Centre { get { return (Vector2)transform.position + offset; } }

        // A collider leaving the scene (disabled or deactivated) stops touching anything.
        private void OnDisable() { Physics2D.Forget(this); }
    }

    public class CircleCollider2D : Collider2D
    {
        public float radius { get; set; } = 0.5f;

        internal float WorldRadius
        {
            get
            {
                Vector3 s = transform.localScale;
                return radius * Math.Max(Math.Abs(s.x), Math.Abs(s.y));
            }
        }
    }

    public class BoxCollider2D : Collider2D
    {
        public Vector2 size { get; set; } = Vector2.one;

        internal Vector2 WorldHalfSize
        {
            get
            {
                Vector3 s = transform.localScale;
                return new Vector2(size.x * Math.Abs(s.x) / 2f, size.y * Math.Abs(s.y) / 2f);
            }
        }
    }

    public class Rigidbody2D : Component
    {
        public RigidbodyType2D bodyType { get; set; } = RigidbodyType2D.Dynamic;
        public Vector2 velocity { get; set; }
        public float gravityScale { get; set; } = 1f;

        public Vector2 position
        {
            get { return transform.position; }
            set { MovePosition(value); }
        }

        public void MovePosition(Vector2 position)
        {
            transform.position = new Vector3(position.x, position.y, transform.position.z);
        }
    }

    public static class Physics2D
    {
        private const int IgnoreRaycastLayer = 2;

        // Pairs of colliders that overlapped in the last step (at least one a trigger), earlier-created first.
        private static HashSet<(Collider2D, Collider2D)> touching = new HashSet<(Collider2D, Collider2D)>();
        private static HashSet<(Collider2D, Collider2D)> touchingNow = new HashSet<(Collider2D, Collider2D)>();
        private static readonly List<(Collider2D, Collider2D)> entered = new List<(Collider2D, Collider2D)>();

        public static Vector2 gravity { get; set; } = new Vector2(0f, -9.81f);

        public static RaycastHit2D Raycast(Vector2 origin, Vector2 direction)
        {
            return Raycast(origin, direction, float.PositiveInfinity, ~(1 << IgnoreRaycastLayer));
        }

        // Only the point test (a zero direction) is implemented: the collider containing the point whose
        // centre is nearest to it.
        public static RaycastHit2D Raycast(Vector2 origin, Vector2 direction, float distance, int layerMask)
        {
            if (direction != Vector2.zero) throw new NotSupportedException("Physics2D.Raycast: only a zero direction is supported");
            Collider2D best = null;
            float bestDistance = float.PositiveInfinity;
            foreach (Collider2D c in SceneManager.colliders)
            {
                if (!InScene(c) || (layerMask & (1 << c.gameObject.layer)) == 0 || !Contains(c, origin)) continue;
                float d = (origin - c.Centre).sqrMagnitude;
                if (d < bestDistance)
                {
                    best = c;
                    bestDistance = d;
                }
            }
            return new RaycastHit2D(best);
        }

        // Physics part of Host.Step: dynamic bodies fall, land and roll, then trigger enters are sent.
        internal static void Step()
        {
            float dt = Time.deltaTime;
            List<Rigidbody2D> bodies = SceneManager.bodies;
            for (int i = 0; i < bodies.Count; i++)
            {
                Rigidbody2D body = bodies[i];
                if (body.bodyType != RigidbodyType2D.Dynamic || !body.gameObject.activeInHierarchy) continue;
                body.velocity += gravity * body.gravityScale * dt;
                Vector3 from = body.transform.position;
                Vector2 to = new Vector2(from.x, from.y) + body.velocity * dt;
                // A trigger (or disabled) collider passes through, as in Unity.
                if (body.GetComponent<Collider2D>() is CircleCollider2D own && own.enabled && !own.isTrigger)
                {
                    to = Collide(body, own, new Vector2(from.x, from.y) + own.offset, to + own.offset) - own.offset;
                }
                body.transform.position = new Vector3(to.x, to.y, from.z);
            }
            SendTriggers();
        }

        // A solid circle whose centre moves from `from` to `to` is put back out of each solid circle it
        // would overlap: hitting it faster than two frames of gravity give, it lands there and stops;
        // else it loses only its speed towards it, so that it rolls off a round body beneath it. Then
        // it lands and stops on the top of a solid box that its centre was above (a box that has come
        // up over it lets it fall on through). Returns where its centre ends.
        private static Vector2 Collide(Rigidbody2D body, CircleCollider2D own, Vector2 from, Vector2 to)
        {
            float radius = own.WorldRadius;
            float landing = 2f * (gravity * body.gravityScale).magnitude * Time.deltaTime;
            foreach (Collider2D c in SceneManager.colliders)
            {
                if (!(c is CircleCollider2D circle) || !Solid(c, own)) continue;
                Vector2 apart = to - circle.Centre;
                float reach = radius + circle.WorldRadius;
                float distance = apart.magnitude;
                if (distance >= reach) continue;
                Vector2 normal = distance > 0f ? apart / distance : new Vector2(0f, 1f);
                to = circle.Centre + normal * reach;
                // Speeds are taken against the other circle's, which may be falling too.
                Rigidbody2D other = circle.GetComponent<Rigidbody2D>();
                Vector2 carried = other != null && other.bodyType == RigidbodyType2D.Dynamic ? other.velocity : Vector2.zero;
                Vector2 relative = body.velocity - carried;
                float towards = relative.x * normal.x + relative.y * normal.y;
                if (towards < -landing) body.velocity = carried;
                else if (towards < 0f) body.velocity -= normal * towards;
            }
            foreach (Collider2D c in SceneManager.colliders)
            {
                if (!(c is BoxCollider2D box) || !Solid(c, own)) continue;
                Vector2 centre = box.Centre, half = box.WorldHalfSize;
                float top = centre.y + half.y;
                if (from.y < top || to.y - radius >= top || Math.Abs(to.x - centre.x) > half.x) continue;
                to.y = top + radius;
                body.velocity = Vector2.zero;
            }
            return to;
        }

        // A collider that stops another's body: enabled and non-trigger, on an active other object.
        private static bool Solid(Collider2D c, Collider2D own)
        {
            return c.gameObject != own.gameObject && !c.isTrigger && InScene(c);
        }

        private static void SendTriggers()
        {
            List<Collider2D> colliders = SceneManager.colliders;
            int n = colliders.Count;
            touchingNow.Clear();
            entered.Clear();
            for (int i = 0; i < n; i++)
            {
                Collider2D a = colliders[i];
                if (!InScene(a)) continue;
                Vector2 centre = a.Centre;
                for (int j = i + 1; j < n; j++)
                {
                    Collider2D b = colliders[j];
                    if (!(a.isTrigger || b.isTrigger) || a.gameObject == b.gameObject || !InScene(b) || !Overlap(a, centre, b)) continue;
                    touchingNow.Add((a, b));
                    if (!touching.Contains((a, b))) entered.Add((a, b));
                }
            }
            HashSet<(Collider2D, Collider2D)> last = touching;
            touching = touchingNow;
            touchingNow = last;

            foreach ((Collider2D a, Collider2D b) in entered.ToArray())
            {
                Send(a, b);
                Send(b, a);
            }
        }

        // OnTriggerEnter2D(other) to every behaviour on self's object, while both are still in the scene.
        private static void Send(Collider2D self, Collider2D other)
        {
            foreach (Component c in self.gameObject.components.ToArray())
            {
                if (!(c is Behaviour b)) continue;
                var method = Host.Lifecycle.Of(b).OnTriggerEnter2D;
                if (method == null) continue;
                if (!InScene(self) || !InScene(other)) return;
                Host.Call(b, method, other);
            }
        }

        internal static void Forget() { touching.Clear(); }

        internal static void Forget(Collider2D c)
        {
            touching.RemoveWhere(pair => pair.Item1 == c || pair.Item2 == c);
        }

        private static bool InScene(Collider2D c) { return c.enabled && c.gameObject.activeInHierarchy; }

        private static bool Contains(Collider2D c, Vector2 p)
        {
            Vector2 d = p - c.Centre;
            if (c is CircleCollider2D circle)
            {
                float r = circle.WorldRadius;
                return d.sqrMagnitude <= r * r;
            }
            if (c is BoxCollider2D box)
            {
                Vector2 h = box.WorldHalfSize;
                return Math.Abs(d.x) <= h.x && Math.Abs(d.y) <= h.y;
            }
            return false;
        }

        // Whether a, placed at centreA, overlaps b where b is.
        private static bool Overlap(Collider2D a, Vector2 centreA, Collider2D b)
        {
            Vector2 centreB = b.Centre;
            if (a is CircleCollider2D ca)
            {
                if (b is CircleCollider2D cb)
                {
                    float r = ca.WorldRadius + cb.WorldRadius;
                    return (centreA - centreB).sqrMagnitude < r * r;
                }
                if (b is BoxCollider2D bb) return CircleBox(centreA, ca.WorldRadius, centreB, bb.WorldHalfSize);
            }
            else if (a is BoxCollider2D ba)
            {
                if (b is CircleCollider2D cb) return CircleBox(centreB, cb.WorldRadius, centreA, ba.WorldHalfSize);
                if (b is BoxCollider2D bb)
                {
                    Vector2 ha = ba.WorldHalfSize, hb = bb.WorldHalfSize;
                    return Math.Abs(centreA.x - centreB.x) < ha.x + hb.x && Math.Abs(centreA.y - centreB.y) < ha.y + hb.y;
                }
            }
            return false;
        }

        private static bool CircleBox(Vector2 centre, float radius, Vector2 boxCentre, Vector2 half)
        {
            float dx = Math.Clamp(centre.x, boxCentre.x - half.x, boxCentre.x + half.x) - centre.x;
            float dy = Math.Clamp(centre.y, boxCentre.y - half.y, boxCentre.y + half.y) - centre.y;
            return dx * dx + dy * dy < radius * radius;
        }
    }
}
