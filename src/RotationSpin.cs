using UnityEngine;

public class RotationSpin : MonoBehaviour {
    public float spinSpeed;

    // Use this for initialization
    void Start () {
	}
	
	void OnTriggerEnter(Collider other)
	{
        Debug.Log("Spin============================" + other.name);
	}

    // Update is called once per frame
    void Update () {
        // Local z axis; spinSpeed is degrees per second, so 90 at 60 fps turns 1.5 per frame.
        transform.Rotate (0, 0, spinSpeed * Time.deltaTime);
	}

   
}
