/*
 * Moves a CharacterController through the waypoint transforms in order, pausing pauseDuration
 * seconds at each one. When loop is set it restarts from the first waypoint, and deathState stops
 * all movement.
 */
using UnityEngine;

public class WayPoint : MonoBehaviour {
	
	public Transform[] waypoint;
	public float patrolSpeed=3f;
	public float pauseDuration;
	
	private float curTime;
	private int currentWaypoint;
	
	public bool loop=true;
	public float dampingLook=6f;
	private CharacterController character;
	
	
	public bool deathState;
	private GameObject blood;
	
	void Start (){
		
		character = GetComponent<CharacterController>();
		
	}
	
	void Update () {
		
		if(!deathState)
		{
			if(currentWaypoint < waypoint.Length)
			{
				patrol();
			}else if(loop)
			{
				currentWaypoint = 0;
			}
		}
		
		
	}
	
	void patrol(){
		Vector3 targetPosition = waypoint[currentWaypoint].position;
		targetPosition.y = transform.position.y;
		Vector3 direction = targetPosition - transform.position;
		
		if (direction.magnitude < 0.5f)
		{
			// A curTime of 0 means the object is not yet waiting, so the arrival time is recorded
			// on the first frame it is within 0.5 units.
			if(curTime==0)
				curTime = Time.time;
			if(Time.time - curTime >= pauseDuration)
			{
				currentWaypoint ++;
				curTime = 0;
			}
		}else{
			Quaternion rotation = Quaternion.LookRotation(targetPosition - transform.position);
			// Turn easing example: with deltaTime 0.02 and dampingLook 6, the rotation moves 12%
			// of the way toward the target each frame.
			transform.rotation = Quaternion.Slerp(transform.rotation,rotation,Time.deltaTime*dampingLook);
			
			if(!character.isGrounded)
			{
				// The downward nudge is added before normalising, so the move speed stays at
				// patrolSpeed.
				direction.y -= 20f* Time.deltaTime;
			}
			
			character.Move (direction.normalized*patrolSpeed*Time.deltaTime);
		}
	}
	
	void OnDrawGizmos(){
		
		Gizmos.color = Color.green;
		for(int i=0;i<waypoint.Length;i++){
			
			Vector3 position = waypoint[i].position;
			if(i>0)
			{
				Vector3 previous = waypoint[i-1].position;
				Gizmos.DrawLine(previous,position);
			}
		}
	}
}
