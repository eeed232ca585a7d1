// A plain stand-in for Unity's navigation: each frame an agent walks its object straight toward its destination at its speed.
namespace UnityEngine.AI;

public class NavMeshAgent : Behaviour
{
    public Vector3 destination;
    public float speed = 3.5f;
    bool hasPath;

    public void SetDestination(Vector3 target)
    {
        destination = target;
        hasPath = true;
    }

    void Update()
    {
        var way = destination - transform.position;
        float length = MathF.Sqrt(Vector3.Dot(way, way));
        if (hasPath && length > 0)
        {
            transform.position += way * (MathF.Min(speed * Time.deltaTime, length) / length);
        }
    }
}
