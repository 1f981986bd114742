// Stand-in for the Unity engine: bodies, axis-aligned box colliders and the ray and sphere casts.
using System;

namespace UnityEngine
{
    public enum ForceMode
    {
        Force,
        Impulse
    }

    public class Rigidbody : Component
    {
        public Vector3 velocity;
        public float mass = 1f;
        internal Vector3 force;

        public Vector3 position
        {
            get => transform.position;
            set => transform.position = value;
        }

        /// <summary>
        /// A force is gathered and acts over the next physics step; an impulse changes velocity at once.
        /// </summary>
        public void AddForce(Vector3 force, ForceMode mode = ForceMode.Force)
        {
            if (mode == ForceMode.Impulse)
            {
                velocity += force / mass;
            }
            else
            {
                this.force += force;
            }
        }
    }

    public abstract class Collider : Component
    {
        public bool isTrigger;
        internal abstract Vector3 min { get; }
        internal abstract Vector3 max { get; }

        internal bool Overlaps(Collider other)
        {
            for (int i = 0; i < 3; i++)
            {
                if (min[i] >= other.max[i] || max[i] <= other.min[i]) return false;
            }
            return true;
        }
    }

    /// <summary>
    /// An axis-aligned box around the transform's position; the rotation is ignored.
    /// </summary>
    public class BoxCollider : Collider
    {
        public Vector3 center;
        public Vector3 size = new Vector3(1, 1, 1);
        internal override Vector3 min => transform.position + center - size / 2;
        internal override Vector3 max => transform.position + center + size / 2;
    }

    public static class Physics
    {
        public static Vector3 gravity = new Vector3(0, -9.81f, 0);

        // Contact tolerance: a cast reaches this much past its distance, and an origin this close to
        // a box counts as held by it.
        const float Skin = 1e-3f;

        public static bool Raycast(Vector3 origin, Vector3 direction, out RaycastHit hitInfo, float maxDistance)
        {
            return SphereCast(origin, 0f, direction, out hitInfo, maxDistance);
        }

        /// <summary>
        /// The nearest active solid box, grown by the radius, within reach. A box that holds the
        /// origin is left out.
        /// </summary>
        public static bool SphereCast(Vector3 origin, float radius, Vector3 direction, out RaycastHit hitInfo, float maxDistance)
        {
            hitInfo = default;
            direction = direction.normalized;
            Vector3 grow = new Vector3(radius, radius, radius);
            foreach (Collider box in Engine.Colliders())
            {
                if (box.isTrigger) continue;
                Vector3 min = box.min - grow, max = box.max + grow;
                float near = float.NegativeInfinity, far = maxDistance + Skin;
                int axis = 0;
                bool holds = true;
                for (int i = 0; i < 3; i++)
                {
                    holds &= origin[i] > min[i] - Skin && origin[i] < max[i] + Skin;
                    if (direction[i] == 0)
                    {
                        if (origin[i] < min[i] || origin[i] > max[i]) far = -1;
                        continue;
                    }
                    float t1 = (min[i] - origin[i]) / direction[i], t2 = (max[i] - origin[i]) / direction[i];
                    if (Math.Min(t1, t2) > near)
                    {
                        near = Math.Min(t1, t2);
                        axis = i;
                    }
                    far = Math.Min(far, Math.Max(t1, t2));
                }
                if (holds || near < 0 || near > far || (hitInfo.collider != null && near >= hitInfo.distance)) continue;
                Vector3 normal = Vector3.zero;
                normal[axis] = -Math.Sign(direction[axis]);
                hitInfo = new RaycastHit { collider = box, distance = near, normal = normal, point = origin + direction * near - normal * radius };
            }
            return hitInfo.collider != null;
        }
    }
}
