/*
 * Reacts to trigger contacts with this object. Touching the Player costs the player 20 health. A
 * Protect object removes this object, a same-tag object is ignored, and a PlayerLaser removes it
 * with an explosion. The player and the controller are looked up once at Start.
 */
using UnityEngine;
using UnityEngine.SceneManagement;

public class DestroyByContact : MonoBehaviour
{
    public GameObject explosion;
    public GameObject[] Powers;
    public GameObject playerexplosion;
    private GameControllerFinal gameControllerFinal;   // A reference to the GameController script.
    public int scorevalue;
    private GameObject g;
    Transform player;
    GameObject pr;
    Healthbar hb;
    void Start()
    {
        pr = GameObject.FindGameObjectWithTag("Player");
        if (pr != null)
        {
            hb = pr.GetComponent<Healthbar>();
            player = GameObject.FindGameObjectWithTag("Player").transform;
        }
        GameObject aGameObject = GameObject.FindGameObjectWithTag("GameControllerFinal");
        if (aGameObject != null)
        {
            gameControllerFinal = aGameObject.GetComponent<GameControllerFinal>();
        }
        if (gameControllerFinal == null)
        {
            Debug.Log("Cannot Find 'GameController'.");
        }
    }

    // Update is called once per frame
    void Update()
    {
    }
    void OnTriggerEnter(Collider other)
    {
        if (other.CompareTag("Enemy"))
        {
            Debug.Log("Enemy Found with name==="+other.name);
        }
        // The Player check has no return, so the tests below still run for the same contact.
        if (other.CompareTag("Player"))
        {
            hb.TakeDamage(20);
        }
        if (other.CompareTag("Protect"))
        {
            Destroy(gameObject);
            Debug.Log(gameObject.tag);
            return;
        }
        // Reached only when the other object is not Protect; an object with the same tag never
        // reaches the laser branch.
        if (other.tag == gameObject.tag)
        {
            return;
        }

        else if (other.CompareTag("PlayerLaser"))
        {
            // A laser plays the explosion and removes this object at once.
            GameObject g = Instantiate(explosion, transform.position, transform.rotation); Destroy(g, 2f);
            Destroy(gameObject);
        }
    }
}
