/*
 * Turns the object every frame to face the Player-tagged object on the horizontal plane. Slerp
 * with a t of 1 returns the target rotation at once, so the turn is instant.
 */
using UnityEngine;

public class Turretsrotetion : MonoBehaviour {


	Transform player;
	public Transform pr;
	int speed = 5;
	public float RangeLookAT = 15;
	
	void Start()
	{
		player = GameObject.FindGameObjectWithTag ("Player").transform;
		pr = player;
	}
	void Update ()
	{
		Vector3 direction = (pr.transform.position - transform.position).normalized;
		direction.y = 0;
		Quaternion lookRotation = Quaternion.LookRotation(direction);

		transform.rotation = Quaternion.Slerp(transform.rotation, lookRotation, 1);
	}
}
