// A plain stand-in for Unity's navigation: an agent keeps its destination, and nothing walks.
namespace UnityEngine.AI;

public class NavMeshAgent : Behaviour
{
    public Vector3 destination;

    public void SetDestination(Vector3 target) => destination = target;
}
