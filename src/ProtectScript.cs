/*
 * Shield collider that destroys whatever enters it, except the player, its shots, the boundary,
 * the boss, rockets, base stations and objects tagged Laser.
 */
using UnityEngine;

public class ProtectScript : MonoBehaviour
{
    void OnTriggerEnter(Collider other)
    {
        if (other.CompareTag("Player")  || other.CompareTag("PlayerBolt") || other.CompareTag("Boundary") || other.CompareTag("PlayerLaser") 
           || other.CompareTag("Boss") || other.CompareTag("Rocket")|| other.CompareTag("Base_Station"))
        {
            return;
        }
        if (other.CompareTag("Laser"))
        {
        }
        else
        {
            Destroy(other.gameObject);
        }
    }
}// Class End-
