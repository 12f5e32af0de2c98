/*
 * Gives the rigidbody a single random spin, at most tumble in size.
 */
using UnityEngine;

public class RandomRotator : MonoBehaviour
{
	private Rigidbody rb;
	public float tumble;

	void Start ()
	{
		rb = GetComponent<Rigidbody>();
		rb.angularVelocity = Random.insideUnitSphere * tumble;
	}
}
