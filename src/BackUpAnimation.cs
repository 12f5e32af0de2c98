/*
 * Every fire_rate seconds, spawns one Bolt at each Shoot transform, and each spawned Bolt is
 * destroyed one second later.
 */
using UnityEngine;

public class BackUpAnimation : MonoBehaviour
{
    public float next_fire;
    public float fire_rate;
    public GameObject Bolt;
    public Transform[] Shoot;
    void Start()
    {
        
    }

    // Update is called once per frame
    void Update()
    {
        if (Time.time > next_fire)
        {
            // With fire_rate 0.5 and a time of 3, the next volley happens after time 3.5.
            next_fire = Time.time + fire_rate;
            foreach (Transform shoot in Shoot)
            {
                GameObject bulletCon = Instantiate(Bolt, shoot.position, shoot.rotation);
                Destroy(bulletCon, 1);
            }

        }
    }
}
