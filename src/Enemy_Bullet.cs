/*
 * A bullet that flies forward at speed from Start and ignores a set of other tags. When it touches
 * the Player, it destroys itself, leaves a two-second explosion where it hit, and deals damage
 * through the player's Healthbar.
 */
using UnityEngine;
public class Enemy_Bullet : MonoBehaviour
{
    public float speed;
    private Healthbar hb;
    private GameObject pr; public GameObject exp;
    public int damage;
    void Start()
    {
        pr = GameObject.FindGameObjectWithTag("Player");
        // Velocity is set once, so changing speed after Start has no effect.
        GetComponent<Rigidbody>().velocity = transform.forward * speed;
        if (pr != null)
        {
            hb = pr.GetComponent<Healthbar>();
        }
    }
    void OnTriggerEnter(Collider other)
    {

        if (other.CompareTag("Boundary") || other.CompareTag("Enemy") || other.CompareTag("EnemyBolt") || other.CompareTag("Asteroid") || other.CompareTag("Boss") || other.CompareTag("Bullet") || other.CompareTag("Bonus") || other.CompareTag("ProtectPower") || other.CompareTag("LaserPower") || other.CompareTag("Triple") || other.CompareTag("Laser") || other.CompareTag("Rocket"))
        {
            return;
        }
        else if (other.CompareTag("Player"))
        {
            Debug.Log("player player" + other.gameObject);
            Destroy(gameObject);
            GameObject g = Instantiate(exp, transform.position, transform.rotation); Destroy(g, 2f);
            Attack();
        }



    }
    public void Attack()
    {
        // Health of exactly zero still takes this hit.
        if (hb.currenthealth >= 0)
        {
            hb.TakeDamage(damage);
        }
    }

    void Update()
    {

    }


}
