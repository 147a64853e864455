// A plain stand-in for the Unity engine: 2D physics done plainly. A collider is a circle of `radius` around
// its object's position; a physics step moves rigidbodies by their velocity, then sends trigger or collision
// messages for the pairs that start, keep or stop overlapping. No forces between bodies, no gravity.
using System;
using System.Collections.Generic;

namespace UnityEngine
{
    public class Collider2D : Behaviour
    {
        static int ids;
        [NonSerialized] internal readonly int id = ++ids;

        public bool isTrigger;
        // The stand-in's circle radius in world units.
        public float radius = 0.5f;

        internal Vector2 Center => go.tr.position;
        internal Rigidbody2D Body => go.GetComponentInParent<Rigidbody2D>();
    }

    public class Collision2D
    {
        internal readonly Collider2D own, other;
        internal Collision2D(Collider2D own, Collider2D other) { this.own = own; this.other = other; }

        // The other side of the contact.
        public Collider2D collider => other;
        public GameObject gameObject => other.go;
    }

    public class Rigidbody2D : Component
    {
        public Vector2 velocity;
        public float mass = 1f;

        // A force for one fixed step: velocity grows by force / mass * step.
        public void AddForce(Vector2 force)
        {
            float k = (float)Engine.FixedStep / (mass > 0f ? mass : 1f);
            velocity = new Vector2(velocity.x + force.x * k, velocity.y + force.y * k);
        }
    }

    public struct RaycastHit2D
    {
        internal Collider2D hit;
        internal Vector2 hitNormal;

        public Collider2D collider => hit;
        public Rigidbody2D rigidbody => hit == null ? null : hit.Body;
        public Vector2 normal => hitNormal;
    }

    public static class Physics2D
    {
        internal sealed class Contact { public Collider2D a, b; public bool trigger; }
        internal static Dictionary<(int, int), Contact> contacts = new Dictionary<(int, int), Contact>();

        static List<Collider2D> Live()
        {
            var live = new List<Collider2D>();
            foreach (Collider2D c in Engine.colliders) if (c.ActiveAndEnabled) live.Add(c);
            return live;
        }

        // The nearest circle along the ray within the distance, on the layers of the mask; a ray that starts
        // inside a circle hits it at once.
        public static RaycastHit2D Raycast(Vector2 origin, Vector2 direction, float distance, int layerMask)
        {
            var result = new RaycastHit2D();
            Vector2 d = direction.normalized;
            if (d.x == 0f && d.y == 0f) return result;
            float best = float.PositiveInfinity;
            foreach (Collider2D c in Live())
            {
                if ((layerMask & (1 << c.go.layerField)) == 0) continue;
                Vector2 f = origin - c.Center;
                float r = c.radius, t;
                Vector2 normal;
                if (f.x * f.x + f.y * f.y <= r * r) { t = 0f; normal = -d; }
                else
                {
                    float b = f.x * d.x + f.y * d.y;
                    float disc = b * b - (f.x * f.x + f.y * f.y - r * r);
                    if (disc < 0f) continue;
                    t = -b - (float)Math.Sqrt(disc);
                    if (t < 0f) continue;
                    normal = new Vector2(f.x + d.x * t, f.y + d.y * t).normalized;
                }
                if (t <= distance && t < best)
                {
                    best = t;
                    result.hit = c;
                    result.hitNormal = normal;
                }
            }
            return result;
        }

        public static Collider2D[] OverlapCircleAll(Vector2 point, float radius)
        {
            var found = new List<Collider2D>();
            foreach (Collider2D c in Live())
                if (Vector2.Distance(point, c.Center) <= radius + c.radius) found.Add(c);
            return found.ToArray();
        }

        internal static void Step(double dt)
        {
            foreach (Rigidbody2D rb in Engine.bodies.ToArray())
                if (!rb.destroyed && rb.go.activeInHierarchy && (rb.velocity.x != 0f || rb.velocity.y != 0f))
                    rb.go.tr.position += (Vector3)(rb.velocity * (float)dt);

            List<Collider2D> live = Live();
            var now = new Dictionary<(int, int), Contact>();
            for (int i = 0; i < live.Count; i++)
                for (int j = i + 1; j < live.Count; j++)
                {
                    Collider2D a = live[i], b = live[j];
                    if (a.go == b.go) continue;
                    float r = a.radius + b.radius;
                    Vector2 d = a.Center - b.Center;
                    // Any overlapping pair gets trigger or collision messages here, even when
                    // neither collider has a Rigidbody2D; Unity reports a contact only when at
                    // least one of the two has a Rigidbody2D.
                    if (d.x * d.x + d.y * d.y >= r * r) continue;
                    if (a.id > b.id) (a, b) = (b, a);
                    var key = (a.id, b.id);
                    now[key] = contacts.TryGetValue(key, out Contact old) ? old : new Contact { a = a, b = b, trigger = a.isTrigger || b.isTrigger };
                }
            Dictionary<(int, int), Contact> before = contacts;
            contacts = now;
            foreach (var pair in now) Notify(pair.Value, before.ContainsKey(pair.Key) ? "Stay2D" : "Enter2D");
            foreach (var pair in before) if (!now.ContainsKey(pair.Key)) Notify(pair.Value, "Exit2D");
        }

        static void Notify(Contact c, string phase)
        {
            Deliver(c.a, c.b, c.trigger, phase);
            Deliver(c.b, c.a, c.trigger, phase);
        }

        static void Deliver(Collider2D own, Collider2D other, bool trigger, string phase)
        {
            if (own.destroyed || !own.go.activeInHierarchy) return;
            if (trigger) Engine.SendToObject(own.go, "OnTrigger" + phase, other, typeof(Collider2D));
            else Engine.SendToObject(own.go, "OnCollision" + phase, new Collision2D(own, other), typeof(Collision2D));
        }

        // A Mouse0 press: OnMouseDown to the collider under the mouse (the one nearest the camera).
        internal static void MouseDown()
        {
            Camera cam = Camera.main;
            if (cam == null) return;
            Vector3 p = cam.ScreenToWorldPoint(Input.mousePosition);
            Collider2D best = null;
            float bestZ = 0f, bestD = 0f;
            foreach (Collider2D c in Live())
            {
                float dist = Vector2.Distance(p, c.Center);
                if (dist > c.radius) continue;
                float z = c.go.tr.position.z;
                if (best == null || z < bestZ || (z == bestZ && dist < bestD)) { best = c; bestZ = z; bestD = dist; }
            }
            if (best != null) Engine.SendToObject(best.go, "OnMouseDown", null, null);
        }
    }
}
