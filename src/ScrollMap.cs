/*
 * Moves the object up from its start position at scrollspeed and snaps back each time it has gone
 * tilesizez units.
 */
using UnityEngine;

public class ScrollMap : MonoBehaviour {


	public	float scrollspeed;
	public	float tilesizez;

	private Vector3 startposition;

	void Start ()
	{
		startposition = transform.position;
	}

	void Update ()
	{
		float newposition = Mathf.Repeat (Time.time * scrollspeed, tilesizez);
		transform.position = startposition + Vector3.up * newposition;
	}
}
