using UnityEngine;

/// <summary>
/// A goalkeeper keeps the state it is given; sent to GO_ORIGIN_GOALKEEPER it walks back along the
/// ground to where it started.
/// </summary>
public class GoalKeeper : MonoBehaviour {

	public enum GoalKeeper_State { RESTING, GO_ORIGIN_GOALKEEPER }

	public float walkSpeed = 3f;
	public Vector3 origin;
	private GoalKeeper_State state = GoalKeeper_State.RESTING;

	void Start ()
	{
		origin = transform.position;
	}

	public void SetState (GoalKeeper_State newState)
	{
		state = newState;
	}

	void Update ()
	{
		if (state == GoalKeeper_State.GO_ORIGIN_GOALKEEPER) {
			Vector3 home = new Vector3(origin.x, transform.position.y, origin.z);
			transform.position = Vector3.MoveTowards(transform.position, home, walkSpeed * Time.deltaTime);
		}
	}
}
