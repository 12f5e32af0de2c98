using UnityEngine;

public class Mover : MonoBehaviour
{
    public float speed;
    private Rigidbody rb;

    void Start()
    {
        rb = GetComponent<Rigidbody>();
        // Set only once. After this, only physics changes the object's motion.
        rb.velocity = transform.forward *speed;
    }

    void OnTriggerEnter(Collider other)
    {
        if (other.CompareTag("Bonus") || other.CompareTag("ProtectPower") || other.CompareTag("Player") || other.tag == gameObject.tag || other.CompareTag("Triple") || other.CompareTag("LaserPower"))
        {
            return;
        }
    }
}
