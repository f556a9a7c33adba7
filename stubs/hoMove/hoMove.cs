// Stand-in for hoMove, the Hot Path waypoint mover: walks a list of waypoints at a fixed speed.
using UnityEngine;

public class hoMove : MonoBehaviour
{
	public Transform[] waypoints;
	public float speed = 5;

	int index;
	bool moving;

	void Start()
	{
		StartMove();
	}

	void Update()
	{
		if (!moving || waypoints == null || waypoints.Length == 0)
		{
			return;
		}

		Vector3 target = waypoints[index].position;
		if (Vector3.Distance(transform.position, target) > 0f)
		{
			transform.LookAt(target);
		}
		transform.position = Vector3.MoveTowards(transform.position, target, speed * Time.deltaTime);
		if (Vector3.Distance(transform.position, target) > 0f)
		{
			return;
		}

		// Reached this waypoint: go on to the next, and back to the first after the last one.
		index = (index + 1) % waypoints.Length;
	}

	/// <summary>
	/// Starts (or resumes) moving towards the current waypoint.
	/// </summary>
	public void StartMove()
	{
		moving = true;
	}

	public void Stop()
	{
		moving = false;
	}

	/// <summary>
	/// Stops and puts the object back on the first waypoint.
	/// </summary>
	public void Reset()
	{
		Stop();
		index = 0;
		if (waypoints != null && waypoints.Length > 0)
		{
			transform.position = waypoints[0].position;
		}
	}
}
