/*
 * Each physics step adds the step time to timecounter and pins the rigidbody at (cx, 0, cz).
 */
using UnityEngine;

public class Evassivemeneuver : MonoBehaviour {

	public float timecounter;
	public float cx;
	public float cz;
	public float radius,speed;
	float angle;
	Rigidbody rb;
	Transform tm;
	// Use this for initialization
	void Start () {
		rb = GetComponent<Rigidbody>();
	}
	

	void FixedUpdate () {
		timecounter += Time.deltaTime;
		this.rb.position = new Vector3(cx,0.0f,cz);
		this.rb.position = new Vector3(cx,0.0f,cz);
		
	}
}
