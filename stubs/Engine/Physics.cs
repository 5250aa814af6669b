// Stand-in for the Unity engine's physics as the project uses it: Collider, BoxCollider, MeshCollider,
// RaycastHit, LayerMask and Physics.Raycast. There is no physics here: colliders hold their values and
// report bounds from their transform, and a raycast hits nothing. Not Unity's code.
namespace UnityEngine
{
    public class Collider : Component
    {
        [SerializeField] bool colliderEnabled = true;

        public bool enabled { get { return colliderEnabled; } set { colliderEnabled = value; } }
        /// <summary>A unit box at the transform, scaled by it.</summary>
        public virtual Bounds bounds { get { return new Bounds(transform.position, Renderer.Abs(transform.lossyScale)); } }
    }

    public class BoxCollider : Collider
    {
        [SerializeField] Vector3 boxSize = Vector3.one;

        public Vector3 size { get { return boxSize; } set { boxSize = value; } }
        public override Bounds bounds { get { return new Bounds(transform.position, Renderer.Abs(Vector3.Scale(boxSize, transform.lossyScale))); } }
    }

    public class MeshCollider : Collider { }

    public struct RaycastHit
    {
        public Vector3 point { get; set; }
        public Collider collider { get; internal set; }
    }

    public struct LayerMask
    {
        public int value;
        public static implicit operator int(LayerMask mask) { return mask.value; }
        public static implicit operator LayerMask(int intVal) { LayerMask m; m.value = intVal; return m; }
    }

    public static class Physics
    {
        public static bool Raycast(Ray ray, out RaycastHit hitInfo)
        {
            hitInfo = default(RaycastHit);
            return false;
        }
        public static bool Raycast(Vector3 origin, Vector3 direction, out RaycastHit hitInfo)
        {
            hitInfo = default(RaycastHit);
            return false;
        }
    }
}
