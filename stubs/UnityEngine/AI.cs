// A plain stand-in for Unity's navigation: each frame an agent walks its object straight toward its destination at its speed.
namespace UnityEngine.AI;

public class NavMeshAgent : Behaviour
{
    public Vector3 destination;
    public float speed = 3.5f;

    public void SetDestination(Vector3 target) => destination = target;

    void Update()
    {
        var way = destination - transform.position;
        float length = Vector3.Distance(destination, transform.position);
        if (length > 0)
        {
            transform.position += way * (MathF.Min(speed * Time.deltaTime, length) / length);
        }
    }
}
