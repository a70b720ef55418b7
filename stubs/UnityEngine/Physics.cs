// Stand-in for Unity's physics: box colliders hit by rays, and rigid bodies pushed by forces in the fixed
// step that rest on the boxes they fall onto. No physics engine is rebuilt beyond what the game uses.
using System;
using System.Linq;

namespace UnityEngine
{
    public class Collider : Component
    {
        public bool enabled = true;
    }

    /// <summary>A box, centred on <see cref="center"/>, turned and scaled with its object.</summary>
    public class BoxCollider : Collider
    {
        public Vector3 center = Vector3.zero;
        public Vector3 size = Vector3.one;

        /// <summary>Where a ray enters the box, if it does within maxDistance.</summary>
        internal bool Raycast(Ray ray, float maxDistance, out RaycastHit hit)
        {
            hit = default;
            Quaternion inv = Quaternion.Inverse(transform.rotation);
            Vector3 s = transform.lossyScale, half = Vector3.Scale(size, s) / 2;
            Vector3 o = inv * (ray.origin - transform.TransformPoint(center)), d = inv * ray.direction;
            float[] oo = { o.x, o.y, o.z }, dd = { d.x, d.y, d.z }, hh = { Math.Abs(half.x), Math.Abs(half.y), Math.Abs(half.z) };
            float tmin = float.NegativeInfinity, tmax = float.PositiveInfinity;
            int axis = -1;
            float sign = 0;
            for (int i = 0; i < 3; i++)
            {
                if (Math.Abs(dd[i]) < 1e-9f)
                {
                    if (Math.Abs(oo[i]) > hh[i]) return false;
                    continue;
                }
                float t1 = (-hh[i] - oo[i]) / dd[i], t2 = (hh[i] - oo[i]) / dd[i];
                if (Math.Min(t1, t2) > tmin) { tmin = Math.Min(t1, t2); axis = i; sign = dd[i] > 0 ? -1 : 1; }
                tmax = Math.Min(tmax, Math.Max(t1, t2));
            }
            if (axis < 0 || tmin > tmax || tmin < 0 || tmin > maxDistance) return false;
            Vector3 n = new Vector3(axis == 0 ? sign : 0, axis == 1 ? sign : 0, axis == 2 ? sign : 0);
            hit = new RaycastHit { collider = this, distance = tmin, point = ray.GetPoint(tmin), normal = transform.rotation * n };
            return true;
        }

        internal bool Contains(Vector3 point)
        {
            Vector3 half = Vector3.Scale(size, transform.lossyScale) / 2, p = Quaternion.Inverse(transform.rotation) * (point - transform.TransformPoint(center));
            return Math.Abs(p.x) < Math.Abs(half.x) && Math.Abs(p.y) < Math.Abs(half.y) && Math.Abs(p.z) < Math.Abs(half.z);
        }
    }

    public struct RaycastHit
    {
        public Collider collider;
        public Vector3 point, normal;
        public float distance;
    }

    public static class Physics
    {
        public const int DefaultRaycastLayers = ~(1 << 2);
        public static Vector3 gravity = new Vector3(0, -9.81f, 0);

        internal static BoxCollider[] Boxes() => Engine.objects.Where(o => !o.destroyed && o.activeInHierarchy)
            .SelectMany(o => o.components.OfType<BoxCollider>()).Where(b => b.enabled && !b.destroyed).ToArray();

        /// <summary>The nearest active box collider on the ray, within distance and on a layer of the mask.</summary>
        public static bool Raycast(Ray ray, out RaycastHit hitInfo, float maxDistance = float.PositiveInfinity, int layerMask = DefaultRaycastLayers)
        {
            hitInfo = default;
            bool found = false;
            foreach (BoxCollider box in Boxes())
            {
                if ((layerMask & (1 << box.gameObject.layer)) == 0 || !box.Raycast(ray, maxDistance, out RaycastHit hit)) continue;
                if (!found || hit.distance < hitInfo.distance) hitInfo = hit;
                found = true;
            }
            return found;
        }
    }

    public enum RigidbodyConstraints { FreezeRotation = 112 }

    /// <summary>A body moved by forces and gravity in the fixed step; it stops on the surface of a box it falls into.</summary>
    public class Rigidbody : Component
    {
        public float mass = 1;
        public bool useGravity = true;
        public Vector3 velocity;
        public RigidbodyConstraints constraints;
        Vector3 force;

        public void AddForce(Vector3 f) => force += f;

        internal void Step(float dt)
        {
            if (useGravity) force += Physics.gravity * mass;
            velocity += force / mass * dt;
            force = Vector3.zero;
            Vector3 next = transform.position + velocity * dt;
            foreach (BoxCollider box in Physics.Boxes().Where(b => b.gameObject != gameObject && b.Contains(next)))
            {
                Vector3 from = transform.position;
                if (box.Raycast(new Ray(from, next - from), float.PositiveInfinity, out RaycastHit hit))
                {
                    next = hit.point + hit.normal * 0.001f;
                    velocity -= hit.normal * Vector3.Dot(velocity, hit.normal);
                }
            }
            transform.position = next;
        }
    }
}
