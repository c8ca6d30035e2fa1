// Stand-in of Unity's NavMeshAgent (engine stand-in): no navigation mesh; the agent walks straight to
// its destination at its speed, facing the way it walks, unless stopped.
namespace UnityEngine;

public class NavMeshAgent : Behaviour
{
	public float speed = 3.5f;
	Vector3 target;
	bool hasPath, stopped;

	public Vector3 destination { get => target; set => SetDestination(value); }

	public bool SetDestination(Vector3 target)
	{
		this.target = target;
		hasPath = true;
		return true;
	}

	public void Stop(bool stopUpdates) => stopped = true;
	public void Resume() => stopped = false;

	internal void Move(float deltaTime)
	{
		if (!hasPath || stopped || !enabled) return;
		Vector3 p = transform.position;
		if (Vector3.Distance(p, target) > 0.001f)
			transform.rotation = Quaternion.LookRotation(new Vector3(target.x - p.x, 0, target.z - p.z));
		transform.position = Vector3.MoveTowards(p, target, speed * deltaTime);
	}
}
