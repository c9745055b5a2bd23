// Stand-in for the Unity engine's 2D physics types (Collider2D, BoxCollider2D, Collision2D,
// Rigidbody2D, Physics2D): overlap tests and contact messages only; bodies are not moved.
using System;

namespace UnityEngine
{
    /// <summary>
    /// Imitates Unity's 2D physics with axis-aligned boxes for overlap checks.
    /// </summary>
    public class Collider2D : Behaviour
    {
        public bool isTrigger { get; set; }

        internal virtual Vector2 HalfSize => Vector2.zero;

        // Boxes that touch at an edge count as overlapping, so a body resting on the ground touches it.
        internal bool Overlaps(Collider2D other)
        {
            Vector3 distance = transform.position - other.transform.position;
            return Math.Abs(distance.x) <= HalfSize.x + other.HalfSize.x + 1e-5f
                && Math.Abs(distance.y) <= HalfSize.y + other.HalfSize.y + 1e-5f;
        }

        internal bool Overlaps(Vector2 point, float radius)
        {
            Vector3 center = transform.position;
            float dx = Math.Max(Math.Abs(point.x - center.x) - HalfSize.x, 0f);
            float dy = Math.Max(Math.Abs(point.y - center.y) - HalfSize.y, 0f);
            return dx * dx + dy * dy <= radius * radius + 1e-5f;
        }
    }

    public class BoxCollider2D : Collider2D
    {
        public Vector2 size { get; set; } = Vector2.one;

        /// <summary>
        /// The box stays axis-aligned whatever the rotation, unlike Unity, whose box turns with its
        /// Transform.
        /// </summary>
        internal override Vector2 HalfSize => new Vector2(size.x * Math.Abs(transform.localScale.x), size.y * Math.Abs(transform.localScale.y)) / 2f;
    }

    public class Collision2D
    {
        internal Collision2D(Collider2D other)
        {
            collider = other;
        }

        public Collider2D collider { get; }
        public GameObject gameObject => collider.gameObject;
        public Transform transform => collider.transform;
    }

    public enum ForceMode2D
    {
        Impulse,
    }

    public class Rigidbody2D : Component
    {
        public Vector2 velocity { get; set; }
        public float mass { get; set; } = 1f;

        public void AddForce(Vector2 force, ForceMode2D mode)
        {
            velocity += force / mass;
        }
    }

    public static class Physics2D
    {
        public static Collider2D[] OverlapCircleAll(Vector2 point, float radius)
        {
            return Engine.Colliders().FindAll(c => c.Overlaps(point, radius)).ToArray();
        }
    }
}
