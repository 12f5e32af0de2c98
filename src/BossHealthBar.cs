/*
 * Holds a boss's health, lowers it on hits from player bolts and lasers, and ends the level once
 * health drops below zero. A PlayerBolt hit hides the bolt and applies damage3. A PlayerLaser hit
 * also sets affected, so the next Update applies one more hit. BossAttack sets isDeadBoss, which
 * arms exactly one subtraction in TakeDamageBoss. On death the boss is destroyed. When
 * powergenerate is on, the per-level mission prefs decide between LevelComplete and GameOver;
 * otherwise the level completes directly.
 */
using UnityEngine;
using UnityEngine.UI;

public class BossHealthBar : MonoBehaviour
{
    public int bosscurrenthealth;
    public Slider BossHealth;
    public bool isDeadBoss;
    public float timer;
    public GameObject explosion;
    public int damage3;
    public int bossstarthealth = 100;
    public bool laserswitch = true;
    /// <summary>
    /// Set by a laser hit; Update uses it for one extra hit, and BossAttack clears it again.
    /// </summary>
    private bool affected;
    private GameControllerFinal gcc;
    public bool Once;
    void Awake()
    {
        bosscurrenthealth = bossstarthealth;
    }
    void Start()
    {
        GameObject aGameObject = GameObject.FindGameObjectWithTag("GameControllerFinal");
        if (aGameObject != null)
        {
            gcc = aGameObject.GetComponent<GameControllerFinal>();
        }
        if (gcc == null)
        {
            Debug.Log("Cannot Find 'GameController'.");
        }
    }

    // Update is called once per frame
    void Update()
    {
        timer += Time.deltaTime;
        if (affected)
        {
            if (bosscurrenthealth >= 0)
            {
                BossAttack();
            }
        }
    }
    void OnTriggerEnter(Collider other)
    {
        if (other.CompareTag("Boundary") || other.CompareTag("Enemy") || other.CompareTag("EnemyBolt") || other.CompareTag("Asteroid") || other.CompareTag("Boss") || other.CompareTag("Laser") || other.CompareTag("Bonus") || other.CompareTag("ProtectPower") || other.CompareTag("Triple") || other.CompareTag("LaserPower"))
        {
            return;
        }
        else if (other.CompareTag("PlayerBolt"))
        {
            other.gameObject.SetActive(false);
            Instantiate(explosion, other.gameObject.transform.position, other.gameObject.transform.rotation);
            BossAttack();
        }
        else if (other.CompareTag("PlayerLaser"))
        {
            affected = true;
            BossAttack();
        }

    }
    public void BossAttack()
    {
        if (bosscurrenthealth >= 0)
        {
            isDeadBoss = true;
            TakeDamageBoss(damage3);
            affected = false;
        }
    }
    public void TakeDamageBoss(int amount)
    {
        // Health of exactly zero still takes damage, and death needs a value below zero. For
        // example, with bossstarthealth 100 and damage3 25 the boss goes 100, 75, 50, 25, 0, -25,
        // so it dies on the fifth hit.
        if (bosscurrenthealth >= 0)
        {
            if (isDeadBoss)
            {
                isDeadBoss = false;
                bosscurrenthealth -= amount;
                BossHealth.value = bosscurrenthealth;
            }
        }
        if (bosscurrenthealth < 0 && Once==false)
        {
            // Once guards this branch so the sound, explosions and level result fire a single
            // time.
            Once = true;
            AudioManager.instance.PlayOneShotClip(AudioManager.instance.Boss[0]);
            Instantiate(explosion, transform.position, transform.rotation);
            Instantiate(gcc.ContinusExplosion, transform.position, transform.rotation);
            Destroy(gameObject);
            Debug.Log("Level Complete out side"+GameControllerFinal.Inst.powergenerate);
            if (GameControllerFinal.Inst.powergenerate)
            {
                // Mission 2 is marked on any boss kill. Mission 1 needs every counted enemy
                // destroyed, and mission 3 also needs every base. Only when both hold does the
                // level complete.
                DDOL.Inst.Set_Pref(DDOL.Inst.Current_Level, 2, 1);
                Debug.Log("Level Complete");
                if (gcc.TotalEnymy <= gcc.Destroyenymy)
                {
                    DDOL.Inst.Set_Pref(DDOL.Inst.Current_Level, 1, 1);
                    if (gcc.TotalBase <= gcc.DestryoBase)
                    {
                        DDOL.Inst.Set_Pref(DDOL.Inst.Current_Level, 3, 1);
                        gcc.LevelComplete();
                    }
                    else
                    {
                        gcc.GameOver();
                    }
                }
                else
                {
                    gcc.GameOver();
                }

            }
            else
            {
                Debug.Log("Else********************************");
                gcc.LevelComplete();
            }
        }
    }

}
