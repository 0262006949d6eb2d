using UnityEngine;
using UnityEngine.SceneManagement;

public class CarMovement : MonoBehaviour
{
	public GameObject[] Waypoints;
	int i;
	public float speed=0.5f;
	bool movement=true;
	// Use this for initialization
	void Start () {
	
	}

	// Update is called once per frame
	void Update () {
		if(i<Waypoints.Length)
		{
		transform.position=Vector3.MoveTowards(transform.position,Waypoints[i].transform.position,speed);
		transform.LookAt(Waypoints[i].transform.position);
		if(Vector3.Distance(transform.position,Waypoints[i].transform.position)<1f)
		{
			if(movement){

			i++;
			}

			if(!movement)
			{
				i--;
			}

		if(i>=Waypoints.Length)
		{
			movement=false;
			i=Waypoints.Length-1;
		}
			
		if(i<=0)
			{
				movement=true;
				i=0;
			}



		}
	}
	}
}
