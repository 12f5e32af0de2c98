/*
 * Gives a projectile a constant velocity along its forward axis at start and, on trigger contact,
 * damages any object carrying EnemyHealtbar.
 */
using UnityEngine;

public class Mover : MonoBehaviour
{
    public float speed;
    public int damage = 10;
    private Rigidbody rb;

    void Start()
    {
        rb = GetComponent<Rigidbody>();
        rb.velocity = transform.forward *speed;
    }

    void OnTriggerEnter(Collider other)
    {
        // Pickups, the player, power-up objects and anything sharing this object's tag are passed
        // through without effect.
        if (other.CompareTag("Bonus") || other.CompareTag("ProtectPower") || other.CompareTag("Player") || other.tag == gameObject.tag || other.CompareTag("Triple") || other.CompareTag("LaserPower"))
        {
            return;
        }
        EnemyHealtbar enemy = other.GetComponent<EnemyHealtbar>();
        if (enemy != null)
        {
            enemy.DamageEnemy(damage, other.gameObject);
            // A pooled bolt goes back to the pool; a rocket is removed.
            if (CompareTag("PlayerBolt")) gameObject.SetActive(false);
            else Destroy(gameObject);
        }
    }
}
