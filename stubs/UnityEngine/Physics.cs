// Stand-in for Unity's Camera, physics and navigation: colliders are spheres of a set radius, a
// ray hits the nearest active one, and an agent walks straight toward its destination.
namespace UnityEngine
{
    public class Camera : Behaviour
    {
        // The viewport point's depth is taken along the camera's forward axis from its position.
        public Vector3 ViewportToWorldPoint(Vector3 position)
        {
            // Viewport x and y are ignored, so every point lands on the camera's centre line;
            // Unity spreads them across the view.
            return transform.position + transform.forward * position.z;
        }
    }

    public class Collider : Component
    {
        public float radius = 0.5f;
    }

    public class Rigidbody : Component
    {
        public Vector3 force;

        public void AddForce(Vector3 force)
        {
            // Forces only add up here and never move the body, unlike Unity's physics.
            this.force = this.force + force;
        }
    }

    public struct RaycastHit
    {
        public Collider collider;
        public Vector3 point;
        public Vector3 normal;
        public float distance;

        public Rigidbody rigidbody
        {
            get { return collider.GetComponentInParent<Rigidbody>(); }
        }
    }

    public static class Physics
    {
        public static bool Raycast(Vector3 origin, Vector3 direction, out RaycastHit hitInfo, float maxDistance)
        {
            hitInfo = new RaycastHit();
            Vector3 dir = direction.normalized;
            bool found = false;
            foreach (GameObject go in Host.sceneObjects)
            {
                Collider c = go.GetComponent<Collider>();
                if (c == null || !go.activeInHierarchy)
                {
                    continue;
                }
                Vector3 toCentre = c.transform.position - origin;
                float along = Vector3.Dot(toCentre, dir);
                float offSquared = Vector3.Dot(toCentre, toCentre) - along * along;
                float inside = c.radius * c.radius - offSquared;
                if (inside < 0)
                {
                    continue;
                }
                float distance = along - (float)System.Math.Sqrt(inside);
                if (distance < 0 || distance > maxDistance || (found && distance >= hitInfo.distance))
                {
                    continue;
                }
                found = true;
                hitInfo.collider = c;
                hitInfo.distance = distance;
                hitInfo.point = origin + dir * distance;
                hitInfo.normal = (hitInfo.point - c.transform.position).normalized;
            }
            return found;
        }
    }

    public class NavMeshAgent : Behaviour
    {
        public float speed = 3.5f;
        public bool pathPending;
        Vector3 target;
        bool hasTarget;

        public Vector3 destination
        {
            get { return target; }
            set { target = value; hasTarget = true; }
        }

        public float remainingDistance
        {
            get { return hasTarget ? Vector3.Distance(transform.position, target) : 0; }
        }

        internal void Move(float seconds)
        {
            float step = speed * seconds;
            float left = remainingDistance;
            if (!hasTarget || left == 0)
            {
                return;
            }
            transform.position = step >= left ? target : transform.position + (target - transform.position) * (step / left);
        }
    }
}
