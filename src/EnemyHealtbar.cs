/*
 * Tracks an enemy's health and runs its death. DamageEnemy lowers CurrentHealth and writes its
 * fraction of StartHealth into the health image of the object passed in. When health reaches zero,
 * it shakes through ShkingNew, calls Death and counts the kill on GameControllerFinal. Death picks
 * an explosion by the object's name, parents some explosions under a named boss object, destroys
 * the enemy, and may drop a power-up when power generation is on.
 */
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.SceneManagement;

public class EnemyHealtbar : MonoBehaviour
{
    /// <summary>
    /// Each Start overwrites this, so it refers to whichever enemy started last.
    /// </summary>
    public static EnemyHealtbar instance;
    private GameControllerFinal gameControllerFinal;
    public GameObject Perrent;
    public Image Healthbar;
    public float CurrentHealth;
    public int StartHealth;
    public float FinalHealth;
    private GameControllerFinal Gf;
    public  GameObject exp;
    public GameObject AffectExp;
    public GameObject[] Powers;

    // Use this for initialization
    public void Start()
    {
        GameObject aGameObject = GameObject.FindGameObjectWithTag("GameControllerFinal");
        if (aGameObject != null)
        {
            Gf = aGameObject.GetComponent<GameControllerFinal>();
        }
        instance = this;
    }

    public float DamageEnemy(int Damage, GameObject g)
    {
        // Only a living enemy takes hits, so the hit that takes health to zero or below kills it
        // once, and later hits before the deferred destroy count nothing.
        if (CurrentHealth > 0)
        {
            GameObject expp=Instantiate(AffectExp, transform.position, transform.rotation);
            Destroy(expp, 2f);
            CurrentHealth -= Damage;
            // CurrentHealth is a float, so this division keeps its fraction. For example,
            // StartHealth 40 and a hit of 10 leave 30 / 40 = 0.75.
            FinalHealth = (CurrentHealth / StartHealth);
            // The bar written here belongs to g, which need not be this object.
            g.GetComponent<EnemyHealtbar>().Healthbar.fillAmount = FinalHealth;
            if (CurrentHealth <= 0)
            {
                ShkingNew.inst.Shake();
                Death();
                Gf.Destroyenymy += 1;
            }
        }
        // When health was already zero or below, the last stored FinalHealth is returned
        // unchanged.
        return FinalHealth;

    }
    public void Death()
    {
            AudioManager.instance.PlayOneShotClip(AudioManager.instance.Blast[0]);
        // Names are matched exactly, so a spawned copy matches only where "(Clone)" is part of the
        // tested string.
        if (gameObject.name == "Enemy19(Clone)")
        {
            // The tank explosion is placed 20 units below the enemy.
            Vector3 pos = new Vector3(gameObject.transform.position.x, gameObject.transform.position.y - 20f, gameObject.transform.position.z);
            Instantiate(Gf.TankExp, pos, Quaternion.identity);
            Destroy(gameObject);
        }
        else if (gameObject.name == "Enemy20")
        {
            GameObject a = Instantiate(Gf.Tank_Top_Exp, transform.position, Quaternion.identity);
            GameObject parent = GameObject.Find("Boss Tank(Clone)");
            // Parenting to the boss's first child makes the explosion follow the boss as it moves.
            a.transform.SetParent(parent.transform.GetChild(0));
            Destroy(gameObject);
        }
        else if (gameObject.name == "EnemyHevy")
        {
            GameObject g = Instantiate(Gf.Tank_Hevy, transform.position, Quaternion.identity);
            Destroy(gameObject);
        }
        else if (gameObject.name == "Left" || gameObject.name == "Right")
        {
            GameObject g = Instantiate(Gf.HevyExplosion, transform.position, Quaternion.identity);
            Destroy(gameObject);
        }
        else if (gameObject.name == "FirstTop")
        {
            GameObject a = Instantiate(Gf.FirstTop, new Vector3(transform.position.x, transform.position.y + 6f, transform.position.z), Quaternion.identity);
            GameObject parent = GameObject.Find("Boss 5(Clone)");
            a.transform.SetParent(parent.transform.GetChild(0));
            Destroy(gameObject);
        }
        else if (gameObject.name == "SecondTop")
        {
            // The second and third tops reuse the FirstTop explosion, placed 6 units above.
            GameObject a = Instantiate(Gf.FirstTop, new Vector3(transform.position.x, transform.position.y + 6f, transform.position.z), Quaternion.identity);
            GameObject parent = GameObject.Find("Boss 5(Clone)");
            a.transform.SetParent(parent.transform.GetChild(0));
            Destroy(gameObject);
        }
        else if (gameObject.name == "ThirdTop")
        {
            GameObject a = Instantiate(Gf.FirstTop, new Vector3(transform.position.x, transform.position.y + 6f, transform.position.z), Quaternion.identity);
            GameObject parent = GameObject.Find("Boss 5(Clone)");
            a.transform.SetParent(parent.transform.GetChild(0));
            Destroy(gameObject);
        }
        else if (gameObject.name == "EnemyBoss1" || gameObject.name == "EnemyBoss2" || gameObject.name == "EnemyBoss3")
        {
            GameObject a = Instantiate(Gf.Tank_Top_Exp, transform.position, Quaternion.identity);
            GameObject parent = GameObject.Find("Boss 6(Clone)");
            a.transform.SetParent(parent.transform);
            Destroy(gameObject);
        }
        else
        {

            Destroy(gameObject);
            Debug.Log("Bolt NAme==*****==="+gameObject.name);
        }
        // The generic explosion plays on every death, in addition to any named one.
        GameObject g2 = Instantiate(exp, transform.position, transform.rotation); Destroy(g2, 2f);
        if (GameControllerFinal.Inst.powergenerate)
        {
            if (Powers != null)
            {
                // Random.Range with ints excludes the upper bound, so Pow runs from 1 to 24.
                // Values 13 and 14 (2 in 24) drop a random power, 1 to 5 (5 in 24) drop Powers[0],
                // and the rest drop nothing.
                int Pow = Random.Range(1, 25);
                if (Pow >= 13 && Pow <= 14)
                {
                    GameObject PP = Powers[Random.Range(0, Powers.Length)];
                    GameObject g = Instantiate(PP, transform.position, transform.rotation);
                    g.transform.rotation = Quaternion.Euler(Vector3.zero);
                }
                else
                {
                    if (Pow < 6)
                    {
                        GameObject PP = Powers[0];
                        GameObject g = Instantiate(PP, transform.position, transform.rotation);
                        g.transform.rotation = Quaternion.Euler(Vector3.zero);
                    }
                }
            }
        }
    }
    // Update is called once per frame
    void Update()
    {

    }
}
