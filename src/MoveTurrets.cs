using UnityEngine;

public class MoveTurrets : MonoBehaviour {

	Rigidbody rb;
	public int speed;
	private Vector3 startposition;

	// Use this for initialization
	void Start () {
		startposition = transform.position;
		rb = GetComponent<Rigidbody>();
	}

	// Update is called once per frame
	void Update () {
		// Set every frame so the object keeps moving along its current forward even after it
		// turns.
		rb.velocity = transform.forward * speed;
	}
}
