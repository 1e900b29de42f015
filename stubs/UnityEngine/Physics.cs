// Stand-in for the Unity engine: impulses on a rigidbody, and sphere triggers that call OnTriggerEnter.
using System.Collections.Generic;
using System.Linq;

namespace UnityEngine
{
    public enum ForceMode { Impulse }

    public class Rigidbody : Component
    {
        public Vector3 velocity;

        // An impulse on a mass of 1 adds straight to the velocity.
        public void AddForce(Vector3 force, ForceMode mode)
        {
            velocity = velocity + force;
        }
    }

    public class Collider : Component
    {
    }

    public class SphereCollider : Collider
    {
        public float radius = 0.5f;
    }

    static class Physics
    {
        static HashSet<(Collider, Collider)> touching = new HashSet<(Collider, Collider)>();

        // Moves each body with no gravity or drag, then tells both sides of each new overlap.
        internal static void Step()
        {
            List<GameObject> active = GameObject.all.Where(o => o.activeInHierarchy).ToList();
            foreach (Rigidbody body in active.SelectMany(o => o.components.OfType<Rigidbody>()))
            {
                body.transform.position = body.transform.position + body.velocity * Time.deltaTime;
            }
            List<SphereCollider> colliders = active.SelectMany(o => o.components.OfType<SphereCollider>()).ToList();
            HashSet<(Collider, Collider)> overlapping = new HashSet<(Collider, Collider)>();
            foreach (SphereCollider mover in colliders.Where(c => c.GetComponent<Rigidbody>() != null))
            {
                foreach (SphereCollider other in colliders)
                {
                    if (other.gameObject == mover.gameObject || !mover.alive || !other.alive) continue;
                    if (Vector3.Distance(mover.transform.position, other.transform.position) > mover.radius + other.radius) continue;
                    overlapping.Add((mover, other));
                    if (touching.Contains((mover, other))) continue;
                    Engine.Run("OnTriggerEnter", mover.gameObject, other);
                    Engine.Run("OnTriggerEnter", other.gameObject, mover);
                }
            }
            touching = overlapping;
        }
    }
}
