/*
 * A projectile launched along the forward direction of the object tagged TagName at speed. It
 * removes itself on touching the Player and ignores the listed tags and any object that shares its
 * own tag.
 */
using UnityEngine;
public class BullatPower : MonoBehaviour
{
    private Transform tm;
    private Rigidbody Rb;
    public float speed;
    public string TagName;
    // Use this for initialization
    void Start()
    {
        tm = GameObject.FindGameObjectWithTag(TagName).GetComponent<Transform>();
        Rb = GetComponent<Rigidbody>();
        // The direction is read once at Start, so later turning of the TagName object does not
        // steer the projectile.
        Rb.velocity = tm.forward * speed;

    }
    void OnTriggerEnter(Collider other)
    {

        if (other.CompareTag("Boundary") || other.CompareTag("Enemy") || other.CompareTag("EnemyBolt") || other.CompareTag("Asteroid") || other.CompareTag("Boss") || other.CompareTag("Laser") || other.CompareTag("Bonus") || other.CompareTag("PlayerBolt") || other.CompareTag("Triple") || other.CompareTag("PlayerLaser") || other.CompareTag("Megnet")||other.CompareTag("BullatPower"))
        {
            return;

        }
        if (other.tag == gameObject.tag)
        {
            return;
        }
        if (other.CompareTag("Player"))
        {
            Destroy(gameObject);
        }
    }

    // Update is called once per frame
    void Update()
    {
    }
}
