/*
 * Moves the object along the Waypoints array and back, stepping toward and facing the current
 * target each frame and reversing at either end.
 */
using UnityEngine;
using UnityEngine.SceneManagement;

public class CarMovement : MonoBehaviour
{
	public GameObject[] Waypoints;
	int waypoint;
	/// <summary>
	/// Maximum units moved per Update call; it is not scaled by frame time.
	/// </summary>
	public float speed=0.5f;
	bool forward=true;
	// Use this for initialization
	void Start () {
	
	}

	// Update is called once per frame
	void Update () {
		if(waypoint<Waypoints.Length)
		{
		transform.position=Vector3.MoveTowards(transform.position,Waypoints[waypoint].transform.position,speed);
		transform.LookAt(Waypoints[waypoint].transform.position);
		if(Vector3.Distance(transform.position,Waypoints[waypoint].transform.position)<1f)
		{
			if(forward){

			waypoint++;
			}

			if(!forward)
			{
				waypoint--;
			}

		// Past the last index, direction flips and the last waypoint becomes the target again.
		if(waypoint>=Waypoints.Length)
		{
			forward=false;
			waypoint=Waypoints.Length-1;
		}
			
		if(waypoint<=0)
			{
				forward=true;
				waypoint=0;
			}



		}
	}
	}
}
