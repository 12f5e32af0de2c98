/*
 * Sends a pickup forward at speed along the facing of an object tagged ProtectPower, and hides the
 * pickup when it touches the player, ignoring the listed tags and its own tag.
 */
using UnityEngine;

public class ProtectPower : MonoBehaviour
{
    private Transform tm;
    private Rigidbody Rb;
    public float speed;
    // Start is called before the first frame update
    void Start()
    {
        // The direction comes from whichever ProtectPower-tagged object the search returns, which
        // need not be this one.
        tm = GameObject.FindGameObjectWithTag("ProtectPower").GetComponent<Transform>();
        Rb = GetComponent<Rigidbody>();
        Rb.velocity = tm.forward * speed;
    }
    void OnTriggerEnter(Collider other)
    {
        if (other.CompareTag("Boundary") || other.CompareTag("Enemy") || other.CompareTag("EnemyBolt")
            || other.CompareTag("Asteroid") || other.CompareTag("Boss") || other.CompareTag("Laser")
            || other.CompareTag("Bonus") || other.CompareTag("PlayerBolt") || other.CompareTag("Triple") || other.CompareTag("PlayerLaser")
            || other.CompareTag("Megnet") || other.CompareTag("BullatPower"))
        {
            return;
        }
        if (other.tag == this.gameObject.tag)
        {
            return;
        }
        if (other.CompareTag("Player"))
        {
            this.gameObject.SetActive(false);
        }
    }
}// Class End-
