// Stands in for the Unity engine: a body moved by forces each physics step (no gravity).
using System;

namespace UnityEngine
{
    public class Rigidbody : Component
    {
        public float mass = 1f;
        public bool isKinematic;
        public Vector3 centerOfMass;
        [NonSerialized] private Vector3 v, w, accel, dv, torque, angImpulse, angAccel;
        [NonSerialized] private Vector3? movePos;
        [NonSerialized] private Quaternion? moveRot;

        public Vector3 velocity { get { return v; } set { v = value; } }
        public Vector3 worldCenterOfMass { get { return transform.TransformPoint(centerOfMass); } }
        public Vector3 position { get { return transform.position; } set { transform.position = value; } }
        public Quaternion rotation { get { return transform.rotation; } set { transform.rotation = value; } }

        public void AddForce(Vector3 force) { AddForce(force, ForceMode.Force); }

        public void AddForce(Vector3 force, ForceMode mode)
        {
            switch (mode)
            {
                case ForceMode.Force: accel += force / mass; break;
                case ForceMode.Acceleration: accel += force; break;
                case ForceMode.Impulse: dv += force / mass; break;
            }
        }

        public void AddTorque(Vector3 torque) { AddTorque(torque, ForceMode.Force); }

        public void AddTorque(Vector3 torque, ForceMode mode)
        {
            switch (mode)
            {
                case ForceMode.Force: this.torque += torque; break;
                case ForceMode.Acceleration: angAccel += torque; break;
                case ForceMode.Impulse: angImpulse += torque; break;
            }
        }

        public void AddForceAtPosition(Vector3 force, Vector3 position, ForceMode mode)
        {
            AddForce(force, mode);
            AddTorque(Vector3.Cross(position - worldCenterOfMass, force), mode);
        }

        internal Vector3 PointVelocity(Vector3 p) { return v + Vector3.Cross(w, p - worldCenterOfMass); }

        // An impulse at a world point changes both the body's velocity and its spin.
        internal void Push(Vector3 impulse, Vector3 p)
        {
            v += impulse / mass;
            w += Turn(Vector3.Cross(p - worldCenterOfMass, impulse));
        }

        public void MovePosition(Vector3 position) { movePos = position; }

        public void MoveRotation(Quaternion rot) { moveRot = rot; }

        /// <summary>
        /// Bodies here never go to sleep, unlike Unity, which stops simulating a body while its
        /// energy stays under its sleep threshold.
        /// </summary>
        internal void Step(float dt)
        {
            if (!isKinematic)
            {
                v += accel * dt + dv;
                w += angAccel * dt + Turn(torque * dt + angImpulse);
                w *= Math.Max(0f, 1f - 0.05f * dt);
                if (w.magnitude > 7f) w = w.normalized * 7f;
            }
            accel = dv = torque = angImpulse = angAccel = Vector3.zero;
            Transform t = transform;
            if (movePos.HasValue)
            {
                v = (movePos.Value - t.position) / dt;
                t.position = movePos.Value;
            }
            else if (!isKinematic) t.position += v * dt;
            if (moveRot.HasValue) t.rotation = moveRot.Value;
            else if (!isKinematic && w.sqrMagnitude > 0f)
            {
                Vector3 c = worldCenterOfMass;
                Quaternion turn = Quaternion.AngleAxis(w.magnitude * dt * Mathf.Rad2Deg, w);
                t.rotation = Normalize(turn * t.rotation);
                t.position += c - worldCenterOfMass;
            }
            movePos = null;
            moveRot = null;
        }

        // Angular velocity change from an angular impulse, with the inertia of a solid box filling the
        // body's colliders (a unit box when it has none), about the world axes.
        internal Vector3 Turn(Vector3 impulse)
        {
            Vector3 lo = Vector3.zero, hi = Vector3.one, a, b;
            bool any = false;
            foreach (GameObject g in Engine.Tree(go))
                foreach (Collider c in g.GetComponents<Collider>())
                {
                    if (!ReferenceEquals(c.Body, this)) continue;
                    c.Bounds(out a, out b);
                    lo = any ? new Vector3(Mathf.Min(lo.x, a.x), Mathf.Min(lo.y, a.y), Mathf.Min(lo.z, a.z)) : a;
                    hi = any ? new Vector3(Mathf.Max(hi.x, b.x), Mathf.Max(hi.y, b.y), Mathf.Max(hi.z, b.z)) : b;
                    any = true;
                }
            Vector3 s = Vector3.Scale(hi - lo, hi - lo) / 12f * mass;
            return new Vector3(impulse.x / Math.Max(s.y + s.z, 1e-4f), impulse.y / Math.Max(s.x + s.z, 1e-4f), impulse.z / Math.Max(s.x + s.y, 1e-4f));
        }

        private static Quaternion Normalize(Quaternion q)
        {
            float m = Mathf.Sqrt(q.x * q.x + q.y * q.y + q.z * q.z + q.w * q.w);
            return new Quaternion(q.x / m, q.y / m, q.z / m, q.w / m);
        }
    }
}
