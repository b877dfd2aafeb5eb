// A plain stand-in for the Unity engine: box colliders that only tell when they start to overlap, no dynamics.
using System;

namespace UnityEngine
{
    // A box of this size at its object's position.
    public class Collider : Component
    {
        public Vector3 size = Vector3.one;

        // Overlap in x and y.
        internal bool Touches(Collider other)
        {
            Vector3 a = transform.position, b = other.transform.position;
            return Math.Abs(a.x - b.x) < (size.x + other.size.x) / 2 && Math.Abs(a.y - b.y) < (size.y + other.size.y) / 2;
        }
    }

    // Holds a velocity; nothing moves by it.
    public class Rigidbody : Component
    {
        public Vector3 velocity;
    }

    public class Collision
    {
        public GameObject gameObject;
    }

    public static class Physics
    {
        public static void IgnoreCollision(Collider collider1, Collider collider2)
        {
            Engine.ignored.Add((collider1, collider2));
            Engine.ignored.Add((collider2, collider1));
        }
    }
}
