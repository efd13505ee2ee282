// Stand-in for Unity's navigation agent (UnityEngine.AI.NavMeshAgent). There is no navigation
// mesh: while enabled, the agent moves its object straight toward its destination at its speed.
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
			}
		}

		public bool SetDestination (Vector3 target)
		{
			destination = target;
			return true;
		}

		/// <summary>0 until a destination is set.</summary>
		public float remainingDistance => hasPath ? Vector3.Distance (transform.position, target) : 0f;

		internal void Move (float deltaTime)
		{
			var way = target - transform.position;
			if (hasPath)
				transform.position = way.magnitude <= speed * deltaTime ? target : transform.position + way.normalized * (speed * deltaTime);
		}
	}
}
