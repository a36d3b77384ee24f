// Stand-in for the Unity engine: the navigation agent. It moves its object straight toward the destination
// at its speed, facing where it goes (Engine.Physics); there is no navigation mesh.
namespace UnityEngine.AI
{
    public class NavMeshAgent : Behaviour
    {
        public float speed = 3.5f;
        public Vector3 destination;
        internal bool hasDestination;

        public bool SetDestination(Vector3 target)
        {
            destination = target;
            hasDestination = true;
            return true;
        }
    }
}

namespace UnityEngine.Animations
{
    // The namespace exists for Character's using directive; nothing in it is used.
    internal static class Empty { }
}
