/*
 * Shakes the object by jittering its position and rotation around a saved rest pose, then restores
 * that pose once the intensity runs out. Shake saves the current pose and resets intensity and
 * decay, and Start also calls it. inst points at the instance that woke most recently.
 */
using UnityEngine;

public class ShkingNew : MonoBehaviour {

	public static ShkingNew inst;
	
	private Vector3 originPosition;
	private Quaternion originRotation;
	public float shake_decay;
	public float shake_intensity;
	
	
	public void Awake()
	{
		inst = this;
	}
	// Use this for initialization

	public void Start () {
		Shake();
	}
	
	void Update () {
		
		if(shake_intensity > 0){
			transform.position = originPosition + Random.insideUnitSphere * shake_intensity;
			transform.rotation = new Quaternion(
				originRotation.x + Random.Range(-shake_intensity,shake_intensity) * .09f,
				originRotation.y + Random.Range(-shake_intensity,shake_intensity) * .09f,
				originRotation.z + Random.Range(-shake_intensity,shake_intensity) * .09f,
				originRotation.w + Random.Range(-shake_intensity,shake_intensity) * .09f);
			// Decay is taken off once per frame. With Shake's values, .03 - .05 = -.02, so the
			// jitter lasts a single frame.
			shake_intensity -= shake_decay;
			if(shake_intensity <= 0){
				// The shake is over: back to the rest pose.
				transform.position = originPosition;
				transform.rotation = originRotation;
			}
		}
	}
	
	public void Shake(){
		originPosition = transform.position;
		originRotation = transform.rotation;
		shake_intensity = .03f;
		shake_decay = .05f;
	}
}
