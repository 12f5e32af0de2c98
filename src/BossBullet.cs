/*
 * A projectile that ignores a fixed set of tags. When it touches the Player, it destroys itself,
 * spawns an explosion at the player that lasts two seconds, and deals Damage through the player's
 * Healthbar.
 */
using UnityEngine;

public class BossBullet : MonoBehaviour
{
    private Healthbar hb;
    private GameObject pr; public GameObject exp;
    public int Damage;
   
    void Start()
    {
        // The player is looked up once at Start, so hb stays tied to that object.
        pr = GameObject.FindGameObjectWithTag("Player");
        hb = pr.GetComponent<Healthbar>();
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
            GameObject g = Instantiate(exp, pr.transform.position, pr.transform.rotation); Destroy(g, 2f);
            Attack();
        }
    }
    public void Attack()
    {
        // A hit still lands at exactly zero health; only a player already below zero takes no
        // more.
        if (hb.currenthealth >= 0) { 
        hb.TakeDamage(Damage);
             
        }
    }
}
