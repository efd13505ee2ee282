using UnityEngine;
using UnityEngine.AI;

public class HumanAI : MonoBehaviour {
	public Transform[] Points;

	Animator Anim;

	int DestPoint = 0;

	NavMeshAgent agent;

	// Use this for initialization
	void Start () {

		Anim = GetComponent<Animator> ();

		agent = GetComponent<NavMeshAgent>();

		// Sets the first destination at once; Update waits while its path is pending, when
		// remainingDistance still reads zero, so the first point is not skipped.
		NextPoint();

	
	}
	
	// Update is called once per frame
	void Update () {
	
		// Choose the next destination point when the agent gets
	// close to the current one.
	if (!agent.pathPending && agent.remainingDistance < 0.7F)
	NextPoint();


	}

	/// <summary>
	/// Walks Points in order and wraps around, so a route of 3 points runs 0, 1, 2, 0 and so on; an
	/// empty array leaves the agent where it stands.
	/// </summary>
	void NextPoint() {
	// Returns if no points have been set up
	if (Points.Length == 0)
	return;

	// Set the agent to go to the currently selected destination.
	agent.destination = Points[DestPoint].position;

	// Choose the next point in the array as the destination,
	// cycling to the start if necessary.
	DestPoint = (DestPoint + 1) % Points.Length;
	}


}
