// Part of the engine stand-in: stands in for Unity's physics, plainly: box colliders that rays
// can hit, a rigidbody that sums its forces, and collisions the host delivers.
using System;

namespace UnityEngine
{
    /// <summary>
    /// A box of size around center, in the local space of its transform (scaled, not rotated).
    /// </summary>
    public class Collider : Component
    {
        bool _enabled = true;
        Vector3 _center = Vector3.zero;
        Vector3 _size = Vector3.one;

        public bool enabled
        {
            get { return _enabled; }
            set { _enabled = value; }
        }

        public Vector3 center
        {
            get { return _center; }
            set { _center = value; }
        }

        public Vector3 size
        {
            get { return _size; }
            set { _size = value; }
        }
    }

    public class Rigidbody : Component
    {
        [NonSerialized] Vector3 _force;

        /// <summary>
        /// The sum of the forces added.
        /// </summary>
        public Vector3 Force
        {
            get { return _force; }
        }

        public void AddForce(Vector3 force)
        {
            // The forces only add up here and nothing moves the body, while Unity turns added
            // force into velocity during its physics step.
            _force = _force + force;
        }
    }

    public class Collision
    {
        Collider _collider;
        GameObject _gameObject;

        internal Collision(Collider collider, GameObject gameObject)
        {
            _collider = collider;
            _gameObject = gameObject;
        }

        public Collider collider
        {
            get { return _collider; }
        }

        public GameObject gameObject
        {
            get { return _gameObject; }
        }
    }

    public struct RaycastHit
    {
        Collider _collider;
        Vector3 _point;
        Vector2 _textureCoord;

        internal RaycastHit(Collider collider, Vector3 point, Vector2 textureCoord)
        {
            _collider = collider;
            _point = point;
            _textureCoord = textureCoord;
        }

        public Collider collider
        {
            get { return _collider; }
        }

        public Vector3 point
        {
            get { return _point; }
        }

        /// <summary>
        /// Where the ray entered the box face, each axis from 0 to 1.
        /// </summary>
        public Vector2 textureCoord
        {
            // This is set for every box hit here, while Unity reports a texture coordinate only
            // for mesh colliders and gives Vector2.zero for a box collider.
            get { return _textureCoord; }
        }
    }

    public static class Physics
    {
        /// <summary>
        /// The nearest enabled collider on an active object whose box the ray enters.
        /// </summary>
        public static bool Raycast(Ray ray, out RaycastHit hitInfo)
        {
            hitInfo = new RaycastHit();
            float best = float.MaxValue;
            bool hit = false;
            foreach (GameObject go in Lifecycle.SceneObjects)
            {
                if (go._destroyed || !go.activeInHierarchy)
                {
                    continue;
                }
                foreach (Component c in go._components)
                {
                    Collider collider = c as Collider;
                    if (collider == null || !collider.enabled)
                    {
                        continue;
                    }
                    float distance;
                    RaycastHit h;
                    if (HitBox(ray, collider, out distance, out h) && distance < best)
                    {
                        best = distance;
                        hitInfo = h;
                        hit = true;
                    }
                }
            }
            return hit;
        }

        static bool HitBox(Ray ray, Collider collider, out float distance, out RaycastHit hit)
        {
            hit = new RaycastHit();
            distance = 0f;
            Vector3 scale = collider.transform.lossyScale;
            Vector3 center = collider.transform.TransformPoint(collider.center);
            Vector3 size = Vector3.Scale(collider.size, scale);
            float[] o = { ray.origin.x, ray.origin.y, ray.origin.z };
            float[] d = { ray.direction.x, ray.direction.y, ray.direction.z };
            float[] min = { center.x - Math.Abs(size.x) / 2, center.y - Math.Abs(size.y) / 2, center.z - Math.Abs(size.z) / 2 };
            float[] max = { center.x + Math.Abs(size.x) / 2, center.y + Math.Abs(size.y) / 2, center.z + Math.Abs(size.z) / 2 };
            float near = float.MinValue;
            float far = float.MaxValue;
            int face = 0;
            for (int i = 0; i < 3; i++)
            {
                if (d[i] == 0f)
                {
                    if (o[i] < min[i] || o[i] > max[i])
                    {
                        return false;
                    }
                    continue;
                }
                float t1 = (min[i] - o[i]) / d[i];
                float t2 = (max[i] - o[i]) / d[i];
                if (t1 > t2)
                {
                    float swap = t1;
                    t1 = t2;
                    t2 = swap;
                }
                if (t1 > near)
                {
                    near = t1;
                    face = i;
                }
                far = Math.Min(far, t2);
            }
            if (near > far || near < 0f)
            {
                return false;
            }
            Vector3 point = ray.origin + ray.direction * near;
            float[] p = { point.x, point.y, point.z };
            // the face's two other axes, x before y before z
            int u = face == 0 ? 2 : 0;
            int v = face == 1 ? 2 : 1;
            Vector2 coord = new Vector2(Fraction(p[u], min[u], max[u]), Fraction(p[v], min[v], max[v]));
            distance = near;
            hit = new RaycastHit(collider, point, coord);
            return true;
        }

        static float Fraction(float value, float min, float max)
        {
            return max > min ? Mathf.Clamp01((value - min) / (max - min)) : 0f;
        }
    }
}
