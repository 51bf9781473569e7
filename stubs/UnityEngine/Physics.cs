// Stand-in for Unity's physics types. Collider2D is a circle: its reach is the radius times the size
// of the transform's x scale, and Engine.cs sends the enter messages when two of them begin to
// overlap. The 3D Rigidbody, Collider and PhysicMaterial only hold the fields that Movement sets.
namespace UnityEngine
{
    public class Collider2D : Component
    {
        public float radius = 0.5f;
        public bool isTrigger;

        internal bool Overlaps(Collider2D other)
        {
            Vector3 a = transform.position;
            Vector3 b = other.transform.position;
            float reach = radius * System.Math.Abs(transform.localScale.x) + other.radius * System.Math.Abs(other.transform.localScale.x);
            return (a.x - b.x) * (a.x - b.x) + (a.y - b.y) * (a.y - b.y) < reach * reach;
        }
    }

    public class Collision2D
    {
        readonly Collider2D other;

        internal Collision2D(Collider2D other)
        {
            this.other = other;
        }

        public GameObject gameObject
        {
            get { return other.gameObject; }
        }
    }

    public enum CollisionDetectionMode
    {
        Continuous
    }

    public enum RigidbodyInterpolation
    {
        Interpolate
    }

    public class Rigidbody : Component
    {
        public int solverIterations;
        public int solverVelocityIterations;
        public CollisionDetectionMode collisionDetectionMode;
        public RigidbodyInterpolation interpolation;
    }

    public class PhysicMaterial : Object
    {
        public float dynamicFriction;
        public float staticFriction;
        public float bounciness;
    }

    public class Collider : Component
    {
        public PhysicMaterial material;
    }
}
