// Stand-in for Unity's navigation agent (UnityEngine.AI.NavMeshAgent). There is no navigation
// mesh: while enabled, the agent moves its object straight toward its destination at its speed.
// The path to a new destination is pending until the agents' step of the frame computes it.
namespace UnityEngine.AI
{
	public class NavMeshAgent : Behaviour
	{
		public float speed = 3.5f;
		public bool autoBraking = true;
		Vector3 target;
		bool hasPath;

		public Vector3 destination {
			get => target;
			set {
				target = value;
				hasPath = true;
				pathPending = true;
			}
		}

		public bool SetDestination (Vector3 target)
		{
			destination = target;
			return true;
		}

		public bool pathPending { get; private set; }

		/// <summary>0 until the path to a destination is computed.</summary>
		public float remainingDistance => hasPath && !pathPending ? Vector3.Distance (transform.position, target) : 0f;

		internal void Move (float deltaTime)
		{
			pathPending = false;
			var way = target - transform.position;
			if (hasPath)
				transform.position = way.magnitude <= speed * deltaTime ? target : transform.position + way.normalized * (speed * deltaTime);
		}
	}
}
