// A plain stand-in for the Unity engine: rays, colliders and bodies (no simulation).
namespace UnityEngine
{
    public struct Ray
    {
        public Vector3 origin, direction;

        public Ray(Vector3 origin, Vector3 direction)
        {
            this.origin = origin;
            this.direction = direction.normalized;
        }
    }

    public struct RaycastHit
    {
        public Collider collider;
        public Vector3 point;

        public Transform transform { get { return collider ? collider.transform : null; } }
    }

    public static class Physics
    {
        public static bool Raycast(Ray ray, out RaycastHit hitInfo)
        {
            hitInfo = new RaycastHit();
            float nearest = float.MaxValue;
            foreach (Collider c in Engine.Live<Collider>())
            {
                float t;
                // Every collider is tested as an axis-aligned box the size of its transform's
                // world scale, with rotation and shape ignored; Unity tests each collider's actual
                // shape.
                if (c.enabled && Enters(ray, c.transform.position, c.transform.lossyScale * 0.5f, out t) && t < nearest)
                {
                    nearest = t;
                    hitInfo.collider = c;
                    hitInfo.point = ray.origin + ray.direction * t;
                }
            }
            return hitInfo.collider != null;
        }

        // Slab test: the distance at which the ray enters the box, if it does.
        static bool Enters(Ray ray, Vector3 centre, Vector3 half, out float enter)
        {
            float[] o = { ray.origin.x, ray.origin.y, ray.origin.z }, d = { ray.direction.x, ray.direction.y, ray.direction.z };
            float[] c = { centre.x, centre.y, centre.z }, h = { System.Math.Abs(half.x), System.Math.Abs(half.y), System.Math.Abs(half.z) };
            enter = float.MinValue;
            float exit = float.MaxValue;
            for (int i = 0; i < 3; i++)
            {
                float min = c[i] - h[i], max = c[i] + h[i];
                if (d[i] == 0f)
                {
                    if (o[i] < min || o[i] > max)
                        return false;
                    continue;
                }
                float t1 = (min - o[i]) / d[i], t2 = (max - o[i]) / d[i];
                enter = System.Math.Max(enter, System.Math.Min(t1, t2));
                exit = System.Math.Min(exit, System.Math.Max(t1, t2));
            }
            return enter >= 0f && enter <= exit;
        }
    }

    public class Collider : Component
    {
        public bool enabled = true;
    }

    public class Collider2D : Behaviour { }

    public class BoxCollider2D : Collider2D
    {
        public bool isTrigger;
    }

    public class Rigidbody : Component
    {
        public Vector3 velocity;
        public float mass = 1f;
        public RigidbodyInterpolation interpolation;

        public void AddExplosionForce(float explosionForce, Vector3 explosionPosition, float explosionRadius, float upwardsModifier)
        {
            Vector3 away = transform.position - explosionPosition;
            float distance = away.magnitude;
            if (distance > explosionRadius)
                return;
            // The upwardsModifier argument is ignored here, and the push is added straight to
            // velocity; Unity applies it as a force and uses upwardsModifier.
            velocity += away.normalized * (explosionForce / mass * (1f - distance / explosionRadius));
        }
    }
}
