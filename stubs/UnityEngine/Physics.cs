// Stand-in of the Unity engine (not Unity's code): 2D bodies and colliders. Each frame a body's forces
// change its velocity, then it moves; colliders are circles of radius 0.5 (see Engine.Collide).
namespace UnityEngine
{
    public enum RigidbodyConstraints2D { None = 0, FreezePosition = 3 }

    public class Rigidbody2D : Component
    {
        const float mass = 1;
        Vector2 force;

        public Vector2 velocity { get; set; }
        public float angularVelocity { get; set; }
        public RigidbodyConstraints2D constraints { get; set; }
        public bool freezeRotation { get; set; }

        public void AddForce(Vector2 added) => force += added;

        internal void Step()
        {
            velocity += force * (Time.deltaTime / mass);
            force = Vector2.zero;
            if (constraints != RigidbodyConstraints2D.FreezePosition)
                transform.position += (Vector3)(velocity * Time.deltaTime);
            if (!freezeRotation)
                transform.Rotate(new Vector3(0, 0, angularVelocity * Time.deltaTime));
        }
    }

    public class Collider2D : Behaviour
    {
        internal const float radius = 0.5f;
    }

    public class CircleCollider2D : Collider2D { }

    public class PolygonCollider2D : Collider2D { }

    public class Collision2D
    {
        public GameObject gameObject { get; internal set; }
    }
}
