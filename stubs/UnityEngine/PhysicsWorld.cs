// Stands in for the Unity engine: the physics step, overlap tests and collision and trigger messages.
using System.Collections.Generic;

namespace UnityEngine
{
    internal static class PhysicsWorld
    {
        private static HashSet<long> touching = new HashSet<long>();

        internal static void Clear() { touching.Clear(); }

        // A car in ghost mode (layer CarWidmo) passes through the Car layer: that is what the mode is for.
        private static bool Ignored(int a, int b)
        {
            int car = LayerMask.NameToLayer("Car"), ghost = LayerMask.NameToLayer("CarWidmo");
            return (a == car && b == ghost) || (a == ghost && b == car);
        }

        internal static void Step(float dt)
        {
            List<Collider> colliders = new List<Collider>();
            foreach (GameObject g in Engine.objects.ToArray())
            {
                if (!g.activeInHierarchy) continue;
                foreach (Component c in g.comps.ToArray())
                {
                    if (c is Rigidbody && !c.destroyed) ((Rigidbody)c).Step(dt);
                    if (c is Collider && ((Collider)c).enabled) colliders.Add((Collider)c);
                }
            }
            int n = colliders.Count;
            Rigidbody[] bodies = new Rigidbody[n];
            Vector3[] min = new Vector3[n], max = new Vector3[n];
            for (int i = 0; i < n; i++)
            {
                bodies[i] = colliders[i].Body;
                colliders[i].Bounds(out min[i], out max[i]);
            }
            HashSet<long> now = new HashSet<long>();
            List<KeyValuePair<int[], Vector3[]>> events = new List<KeyValuePair<int[], Vector3[]>>(), solid = new List<KeyValuePair<int[], Vector3[]>>();
            for (int i = 0; i < n; i++)
                for (int j = i + 1; j < n; j++)
                {
                    Collider a = colliders[i], b = colliders[j];
                    bool trigger = a.isTrigger || b.isTrigger;
                    if (ReferenceEquals(bodies[i], bodies[j]) || Ignored(a.go.layer, b.go.layer)) continue;
                    if (!trigger && !Moving(bodies[i]) && !Moving(bodies[j])) continue;
                    long key = a.id < b.id ? ((long)a.id << 32) | (uint)b.id : ((long)b.id << 32) | (uint)a.id;
                    bool was = touching.Contains(key);
                    Vector3[] contact = Contact(min[i], max[i], min[j], max[j], was ? Skin : 0f);
                    if (contact == null) continue;
                    now.Add(key);
                    if (!trigger) foreach (Vector3 p in Points(a, b, contact)) solid.Add(new KeyValuePair<int[], Vector3[]>(new[] { i, j }, new[] { p, contact[1] }));
                    if (!was || trigger) events.Add(new KeyValuePair<int[], Vector3[]>(new[] { i, j, was ? 0 : 1 }, contact));
                }
            touching = now;
            // As the solver does without bounce: passes of impulses at the contact points until moving
            // bodies no longer close there, then each pushed out of what it still overlaps, shared by mass.
            for (int pass = 0; pass < 4; pass++)
                foreach (KeyValuePair<int[], Vector3[]> s in solid) Impulse(bodies[s.Key[0]], bodies[s.Key[1]], s.Value[0], s.Value[1]);
            foreach (KeyValuePair<int[], Vector3[]> s in solid)
            {
                colliders[s.Key[0]].Bounds(out min[0], out max[0]);
                colliders[s.Key[1]].Bounds(out min[1], out max[1]);
                Vector3[] c = Contact(min[0], max[0], min[1], max[1], 0f);
                Rigidbody a = bodies[s.Key[0]], b = bodies[s.Key[1]];
                float ia = Moving(a) ? 1f / a.mass : 0f, ib = Moving(b) ? 1f / b.mass : 0f;
                if (c == null) continue;
                if (ia > 0f) a.transform.position += c[1] * (c[2].x * ia / (ia + ib));
                if (ib > 0f) b.transform.position -= c[1] * (c[2].x * ib / (ia + ib));
            }
            foreach (KeyValuePair<int[], Vector3[]> e in events)
            {
                int i = e.Key[0], j = e.Key[1];
                Collider a = colliders[i], b = colliders[j];
                if (a.isTrigger || b.isTrigger)
                {
                    string message = e.Key[2] == 1 ? "OnTriggerEnter" : "OnTriggerStay";
                    Deliver(a, bodies[i], message, b);
                    Deliver(b, bodies[j], message, a);
                    continue;
                }
                Deliver(a, bodies[i], "OnCollisionEnter", Hit(b, bodies[j], e.Value[0], e.Value[1]));
                Deliver(b, bodies[j], "OnCollisionEnter", Hit(a, bodies[i], e.Value[0], -e.Value[1]));
            }
        }

        // Boxes closer than this stay in touch, so a body resting on another does not touch it anew each step.
        private const float Skin = 0.01f;

        // Point, normal (toward the first box, on the axis of least overlap) and depth of two boxes
        // overlapping by more than -margin; null when they don't.
        private static Vector3[] Contact(Vector3 amin, Vector3 amax, Vector3 bmin, Vector3 bmax, float margin)
        {
            Vector3 lo = new Vector3(Mathf.Max(amin.x, bmin.x), Mathf.Max(amin.y, bmin.y), Mathf.Max(amin.z, bmin.z));
            Vector3 hi = new Vector3(Mathf.Min(amax.x, bmax.x), Mathf.Min(amax.y, bmax.y), Mathf.Min(amax.z, bmax.z));
            Vector3 depth = hi - lo, d = amin + amax - bmin - bmax;
            if (depth.x <= -margin || depth.y <= -margin || depth.z <= -margin || (margin == 0f && Mathf.Min(depth.x, depth.y, depth.z) <= 0f)) return null;
            Vector3 normal = depth.x <= depth.y && depth.x <= depth.z ? new Vector3(d.x < 0 ? -1 : 1, 0, 0)
                : depth.y <= depth.z ? new Vector3(0, d.y < 0 ? -1 : 1, 0) : new Vector3(0, 0, d.z < 0 ? -1 : 1);
            return new[] { (lo + hi) * 0.5f, normal, new Vector3(Mathf.Min(depth.x, depth.y, depth.z), 0, 0), lo, hi };
        }

        // Where two boxes touch: the corners of either lying in the overlap, else its middle.
        private static List<Vector3> Points(Collider a, Collider b, Vector3[] contact)
        {
            List<Vector3> points = new List<Vector3>();
            foreach (Vector3[] corners in new[] { a.Corners(), b.Corners() })
                foreach (Vector3 p in corners)
                {
                    Vector3 lo = p - contact[3], hi = contact[4] - p;
                    if (Mathf.Min(lo.x, lo.y, lo.z, hi.x, hi.y, hi.z) >= -Skin) points.Add(p);
                }
            if (points.Count == 0) points.Add(contact[0]);
            return points;
        }

        private static void Impulse(Rigidbody a, Rigidbody b, Vector3 p, Vector3 n)
        {
            float closing = Vector3.Dot((Moving(a) ? a.PointVelocity(p) : Vector3.zero) - (Moving(b) ? b.PointVelocity(p) : Vector3.zero), n);
            float j = -closing / (Give(a, p, n) + Give(b, p, n));
            if (j <= 0f) return;
            if (Moving(a)) a.Push(n * j, p);
            if (Moving(b)) b.Push(n * -j, p);
        }

        // How readily a body gives way along n to an impulse at p: its inverse mass and the turn it takes.
        private static float Give(Rigidbody r, Vector3 p, Vector3 n)
        {
            if (!Moving(r)) return 0f;
            Vector3 arm = p - r.worldCenterOfMass;
            return 1f / r.mass + Vector3.Dot(Vector3.Cross(r.Turn(Vector3.Cross(arm, n)), arm), n);
        }

        private static bool Moving(Rigidbody r) { return r != null && !r.isKinematic; }

        private static Collision Hit(Collider other, Rigidbody otherBody, Vector3 point, Vector3 normal)
        {
            Collision c = new Collision();
            c.collider = other;
            c.body = otherBody;
            ContactPoint p = new ContactPoint();
            p.point = point;
            p.normal = normal;
            c.contacts = new[] { p };
            return c;
        }

        // To the collider's object and, when the body sits elsewhere, to the body's object.
        private static void Deliver(Collider self, Rigidbody body, string message, object arg)
        {
            if (self.destroyed || !self.go.activeInHierarchy) return;
            Engine.SendToObject(self.go, message, arg);
            if (body != null && !ReferenceEquals(body.go, self.go) && !body.destroyed) Engine.SendToObject(body.go, message, arg);
        }
    }
}
