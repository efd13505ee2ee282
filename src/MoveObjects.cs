using UnityEngine;
using UnityEngine.AI;

public class MoveObjects : MonoBehaviour {

	public Transform[] points;

	private int destPoint = 0;

	private NavMeshAgent agent;

	Animation Anim;

	wheelRotate wheelRotateScript;

	public bool Break;
	
	// Use this for initialization
	void Start () {

		wheelRotateScript=FindObjectOfType<wheelRotate>();

		agent = GetComponent<NavMeshAgent>();

		Anim=GetComponent<Animation>();

		// Autobraking is off so the agent keeps its speed through each waypoint instead of slowing
		// to a stop.
		agent.autoBraking = false;
		
		GotoNextPoint();

	}
	
	void GotoNextPoint() {
		// Returns if no points have been set up
		if (points.Length == 0)
			return;
		
		// Set the agent to go to the currently selected destination.
		agent.destination = points[destPoint].position;
		
		// Choose the next point in the array as the destination,
		// cycling to the start if necessary.
		destPoint = (destPoint + 1) % points.Length;
	}		
	
	// Update is called once per frame
	void Update () {
		
		// Choose the next destination point when the agent gets
		// close to the current one, while it drives and its path is computed.
		if (agent.enabled && !agent.pathPending && agent.remainingDistance < 0.5f)
			GotoNextPoint();

		
	}

	void OnTriggerEnter (Collider other)
	{

		// A player or enemy in front makes the vehicle stop, and its wheels stop turning too.
		if (other.gameObject.tag == "Player" ||other.gameObject.tag == "Enemy") {

			// Expects at least four children, each with a wheelRotate component; fewer throws when
			// the loop runs.
			for (int a=0; a<4; a++) {
				
				transform.GetChild(a).GetComponent<wheelRotate>().enabled=false;
				
			}

			wheelRotateScript.enabled=false;

			agent.enabled=false;
			
		}


	}

	void OnTriggerExit (Collider other)
	{
		
		if (other.gameObject.tag == "Player" ||other.gameObject.tag == "Enemy") {
			
			for (int a=0; a<4; a++) {
				
				transform.GetChild(a).GetComponent<wheelRotate>().enabled=true;
				
			}

			wheelRotateScript.enabled=true;

			// Turning the agent back on resumes the loop toward the stored destination point.
			agent.enabled=true;
			
		}
		
		
	}

}
