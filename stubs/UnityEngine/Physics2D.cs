// A plain stand-in for the Unity engine: circle colliders, rigidbodies as markers, and overlap queries.
using System;
using System.Linq;

namespace UnityEngine
{
    public abstract class Collider2D : Component
    {
        /// <summary>Its radius in the world.</summary>
        internal abstract float Reach { get; }

        internal bool Overlaps(Vector2 center, float radius)
        {
            float dx = transform.position.x - center.x, dy = transform.position.y - center.y;
            return MathF.Sqrt(dx * dx + dy * dy) <= Reach + radius;
        }
    }

    public class CircleCollider2D : Collider2D
    {
        public float radius = 0.5f;
        internal override float Reach => radius * Math.Max(Math.Abs(transform.localScale.x), Math.Abs(transform.localScale.y));
    }

    public class Rigidbody2D : Component
    {
    }

    public static class Physics2D
    {
        /// <summary>The active colliders of the scene that overlap the circle.</summary>
        public static Collider2D[] OverlapCircleAll(Vector2 point, float radius) =>
            Engine.Colliders().Where(c => c.Overlaps(point, radius)).ToArray();
    }
}
