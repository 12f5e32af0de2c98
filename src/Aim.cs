/*
 * Flies a projectile at the Player-tagged object and, on touching it, damages that object's
 * Healthbar. Awake caches the player, its Healthbar and this Rigidbody, and sets a fixed launch
 * velocity. OnTriggerEnter sets affected and calls Attack. Update calls Attack again while
 * affected stays set, and Attack clears it after dealing damage.
 */
using UnityEngine;

public class Aim : MonoBehaviour
{
    public float speed;
    Rigidbody rb;
    public int damage = 10;
    Transform player;
    bool affected;
    GameObject pr;
    Healthbar hb;
   GameControllerFinal gameControllerFinal;
  

   void Awake()
    {
        
        player = GameObject.FindGameObjectWithTag("Player").transform;
        pr = GameObject.FindGameObjectWithTag("Player");
        hb = pr.GetComponent<Healthbar>();
        rb = GetComponent<Rigidbody>();
        affected = false;
        // Aims at the player's position at spawn only, with no homing afterwards; speed 5 gives a
        // velocity of magnitude 5.
        rb.velocity = (pr.transform.position - transform.position).normalized * speed;
    }
    private void OnTriggerEnter(Collider other)
    {
        if (other.CompareTag("Enemy"))
        {
            if (other.CompareTag("EnemyBolt") || other.CompareTag("Asteroid") || other.CompareTag("Boss") || other.CompareTag("Laser")|| other.CompareTag("Bonus"))
            {
                
                return;
                
            }
        }
        if (other.CompareTag("Player"))
        {
         

            // Unity removes the object at the end of the frame, so the lines below still run.
            Destroy(gameObject);
            affected = true;
            Attack();
        }
        else
        {
            return;
        }

        
    }
    // Update is called once per frame
    void Update()
    {
            if (affected && hb.currenthealth >= 0)
            {
                Attack();
            }
        
    }
   public void Attack()
    { 
        

       if(hb.currenthealth >= 0)
        {
            hb.TakeDamage(damage);
           
            affected = false;
        }
    }
    
}
