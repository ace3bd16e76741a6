// Stand-in for Unity's physics: axis-aligned box colliders (rotation is ignored), trigger
// messages, raycasts, rigidbodies that integrate forces without a solver, and nav agents that walk
// straight to their destination (there is no navmesh).
using System;
using System.Collections.Generic;
using System.Linq;

namespace UnityEngine
{
    public class Collider : Component
    {
        public bool isTrigger;
        public bool enabled = true;
        internal virtual (Vector3 min, Vector3 max) Bounds => (transform.position, transform.position);
        internal bool Usable => !destroyed && enabled && gameObject.activeInHierarchy;
    }

    public class BoxCollider : Collider
    {
        public Vector3 size = Vector3.one;
        /// <summary>
        /// The box is centred on the transform position with its size taken as is; Unity also
        /// offsets it by the collider's center and scales it by the transform's scale.
        /// </summary>
        internal override (Vector3 min, Vector3 max) Bounds => (transform.position - size / 2, transform.position + size / 2);
    }

    /// <summary>Mass 1, no gravity: forces change velocity over the step, torques turn the body.</summary>
    public class Rigidbody : Component
    {
        Vector3 force, torque, spin;
        public Vector3 velocity;
        public void AddForce(Vector3 force) => this.force += force;
        public void AddTorque(Vector3 torque) => this.torque += torque;

        internal void Step(float dt)
        {
            velocity += force * dt;
            spin += torque * dt;
            force = torque = Vector3.zero;
            transform.position += velocity * dt;
            if (spin != Vector3.zero)
                transform.rotation = Quaternion.AngleAxis(spin.magnitude * dt * Mathf.Rad2Deg, spin) * transform.rotation;
        }
    }

    public static class Physics
    {
        public const int DefaultRaycastLayers = ~(1 << 2);
        internal static readonly List<(Collider a, Collider b)> touching = new List<(Collider, Collider)>();

        internal static void Step(float dt)
        {
            foreach (var body in Host.Components<Rigidbody>().Where(r => r.gameObject.activeInHierarchy).ToArray()) body.Step(dt);
            foreach (var agent in Host.Components<AI.NavMeshAgent>().Where(a => a.enabled && a.gameObject.activeInHierarchy).ToArray()) agent.Step(dt);
            var cols = Host.Components<Collider>().Where(c => c.Usable).ToArray();
            var now = new List<(Collider a, Collider b)>();
            // Only pairs that pass Touch are recorded, so colliders with no trigger raise nothing
            // here, while Unity sends OnCollision messages for such pairs.
            for (int i = 0; i < cols.Length; i++)
                for (int j = i + 1; j < cols.Length; j++)
                    if (Touch(cols[i], cols[j])) now.Add((cols[i], cols[j]));
            foreach (var (a, b) in touching.Except(now).ToArray()) Send(a, b, "OnTriggerExit");
            foreach (var (a, b) in now)
            {
                if (!touching.Contains((a, b))) Send(a, b, "OnTriggerEnter");
                Send(a, b, "OnTriggerStay");
            }
            touching.Clear();
            touching.AddRange(now);
        }

        // A pair touches when the boxes overlap, one is a trigger and one has a rigidbody.
        static bool Touch(Collider a, Collider b)
        {
            if (a.gameObject == b.gameObject || !(a.isTrigger || b.isTrigger)) return false;
            if (!a.GetComponent<Rigidbody>() && !b.GetComponent<Rigidbody>()) return false;
            var (amin, amax) = a.Bounds; var (bmin, bmax) = b.Bounds;
            return amin.x <= bmax.x && bmin.x <= amax.x && amin.y <= bmax.y && bmin.y <= amax.y && amin.z <= bmax.z && bmin.z <= amax.z;
        }

        static void Send(Collider a, Collider b, string message)
        {
            if (a.gameObject.activeInHierarchy) Host.SendAll(a.gameObject, message, b);
            if (b.gameObject.activeInHierarchy) Host.SendAll(b.gameObject, message, a);
        }

        public static bool Raycast(Vector3 origin, Vector3 direction, out RaycastHit hitInfo, float maxDistance) =>
            Raycast(origin, direction, out hitInfo, maxDistance, DefaultRaycastLayers);

        /// <summary>The nearest collider along the ray; one that holds the origin is not hit.</summary>
        public static bool Raycast(Vector3 origin, Vector3 direction, out RaycastHit hitInfo, float maxDistance, int layerMask)
        {
            hitInfo = default;
            if (direction == Vector3.zero) return false;
            var d = direction.normalized;
            float[] o = { origin.x, origin.y, origin.z }, dir = { d.x, d.y, d.z };
            foreach (var c in Host.Components<Collider>().Where(c => c.Usable && (layerMask & (1 << c.gameObject.layer)) != 0))
            {
                var (min, max) = c.Bounds;
                float[] lo = { min.x, min.y, min.z }, hi = { max.x, max.y, max.z };
                float enter = float.NegativeInfinity, exit = float.PositiveInfinity;
                int axis = -1;
                for (int i = 0; i < 3; i++)
                {
                    if (Math.Abs(dir[i]) < 1e-9f)
                    {
                        if (o[i] < lo[i] || o[i] > hi[i]) { enter = float.PositiveInfinity; break; }
                        continue;
                    }
                    float t1 = (lo[i] - o[i]) / dir[i], t2 = (hi[i] - o[i]) / dir[i];
                    if (t1 > t2) (t1, t2) = (t2, t1);
                    if (t1 > enter) { enter = t1; axis = i; }
                    exit = Math.Min(exit, t2);
                }
                if (axis < 0 || enter < 0 || enter > exit || enter > maxDistance || (hitInfo.collider && enter >= hitInfo.distance)) continue;
                var normal = new float[3];
                normal[axis] = -Math.Sign(dir[axis]);
                hitInfo = new RaycastHit { collider = c, distance = enter, point = origin + d * enter, normal = new Vector3(normal[0], normal[1], normal[2]) };
            }
            return hitInfo.collider;
        }

        public static bool Linecast(Vector3 start, Vector3 end) => Linecast(start, end, out _);
        public static bool Linecast(Vector3 start, Vector3 end, out RaycastHit hitInfo) =>
            Raycast(start, end - start, out hitInfo, (end - start).magnitude);
    }
}

namespace UnityEngine.AI
{
    /// <summary>Walks straight toward its destination at speed each physics step, turning (yaw only) to
    /// face its way, and stops there.</summary>
    public class NavMeshAgent : Behaviour
    {
        Vector3? target;
        public float speed = 3.5f;
        public Vector3 destination { get => target ?? transform.position; set => target = value; }

        internal void Step(float dt)
        {
            if (target is not Vector3 goal) return;
            var d = goal - transform.position;
            float step = speed * dt;
            // The agent faces its way at once and moves at full speed from the first step, unlike
            // Unity's agent, which turns at angularSpeed and speeds up by acceleration.
            if (step > 0) transform.LookAt(transform.position + new Vector3(d.x, 0, d.z));
            transform.position = d.magnitude <= step ? goal : transform.position + d.normalized * step;
        }
    }
}
