/*
 * Runs one play scene: it spawns waves of hazards and stones on a coroutine, keeps the score and
 * its label, brings in the boss once the score reaches 1000, and shows the game-over and
 * level-complete screens. Awake looks up the tagged and named scene objects that GameOver and
 * LevelComplete later switch on, and Start resets state and launches Spawnwaves. Spawnwaves reads
 * the active scene's name to choose a hazard array, and reads timecounter, which Update advances,
 * to decide when stones and the late hazard patterns begin. GameOver sets a flag that the spawn
 * loops check after each spawn to show the restart prompt and freeze time; only then does Update
 * act on the R key.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.SceneManagement;



public class GameController : MonoBehaviour
{
    /// <summary>
    /// Hazard prefabs for the scenes named Main, Level6 and Level11; the other three arrays serve
    /// the scene groups tested further down in Spawnwaves.
    /// </summary>
    public GameObject[] hazards;
    public GameObject[] Hazardslevel2;
    public GameObject[] Hazardslevel3;
    public GameObject[] Hazardslevel4;
    /// <summary>
    /// Only x and z are read: together they give the fixed spawn point, and y is always forced to
    /// 0.
    /// </summary>
    public Vector3 spawnvalues;
    /// <summary>
    /// The x value is the half-width of the random spawn range, so x = 8 spreads spawns over -8 to
    /// 8; z is the depth used for stones.
    /// </summary>
    public Vector3 stonspawn;
    public GameObject[] stones;
    /// <summary>
    /// Spawns per wave for stones and for the hazard groups of Main and Level4, while the Level2
    /// and Level3 groups always spawn 5.
    /// </summary>
    public int count;
    public float startwait;
    public float spawnwait = 1;
    public Text scoretext;
    public Text restarttext;
    public Text gameovertext;
    public GameObject levellll;

    private Scene levels;

    private GameObject GameOverscreen;

    private GameObject boss ,bossHealth, bossHeart, plr, levelcomplete;
    private GameObject[] StarOfLevel;

    public int score;
    /// <summary>
    /// False until the first pass of the spawn loop ends, so the first wave starts without the
    /// wavetime pause.
    /// </summary>
    private bool wave;
    private bool restart;
    private bool gameover;
    /// <summary>
    /// Seconds since Start, summed from scaled frame time, so slowing time also slows the 30 and 60
    /// second triggers in Spawnwaves.
    /// </summary>
    private float timecounter;
    private float wavetime;
    private float stonewavetime;

    /// <summary>
    /// Keeps the boss from being activated again on every frame once the score has passed 1000.
    /// </summary>
    private bool bosson = false;

    private Image star;
    private Image starsforlevel;

    public Sprite star1;
    public Sprite star2;
    public Sprite star3;

    private Image gover;

    private AudioSource audiobk;

    void Awake()
    {
        // Resets the time scale, which GameOver and LevelComplete change and a reloaded scene
        // would otherwise keep.
        Time.timeScale = 1;
        boss = GameObject.FindGameObjectWithTag("Boss");
        bossHeart = GameObject.FindGameObjectWithTag("BossHeart");
        bossHealth = GameObject.FindGameObjectWithTag("BossHealth");

        plr = GameObject.FindGameObjectWithTag("Player");
        levelcomplete = GameObject.Find("LevelCompleted");
        GameOverscreen = GameObject.Find("GameOverScreen");

        if (GameOverscreen != null)
        {
            gover = GameOverscreen.GetComponent<Image>();
        }
        if (levelcomplete != null)
        {
            star = levelcomplete.GetComponent<Image>();
        }

        // Awake only caches references; Start uses them once the scene's objects all exist.
        audiobk = gameObject.GetComponent<AudioSource>();
        
    }
    

    // Start is called before the first frame update
    void Start()
    {
        Time.timeScale = 1;
        restart = false;
        gameover = false;
        wave = false;
        levels = SceneManager.GetActiveScene();

        stonewavetime = 10;
        timecounter = 0;
        wavetime = 6;
        gameovertext.text = string.Empty;
        score = 0;
        UpdateScore();
   
        StartCoroutine(Spawnwaves());
        // PlayerPrefs.GetFloat returns 0 for a missing key, so the music is silent until a volume
        // has been saved.
        audiobk.volume = PlayerPrefs.GetFloat("value");
    }
    // Update is called once per frame
    void Update()
    {
        timecounter += Time.deltaTime;
        // Once the score reaches 1000, the boss, its heart and its health display are switched on
        // in a single frame.
        if(score >= 1000 && bosson != true)
        {
            bossHealth.SetActive(true);
            bossHeart.SetActive(true);
            boss.SetActive(true);
            bosson = true;
            
            
        }
        // restart is set only by Spawnwaves after a game over, so R does nothing during normal
        // play.
        if (restart)
        {
            if (Input.GetKeyDown(KeyCode.R))
            {
                SceneManager.LoadScene("PlayScreen");
            }


        }
       



    }
    /// <summary>
    /// Each pass of the loop is one wave: an optional pause, then stones once 30 seconds have
    /// passed, then the hazard group that matches the scene name. A scene whose name matches no
    /// group spawns only stones.
    /// </summary>
    IEnumerator Spawnwaves()
    {
        // startwait delays only the first wave.
        yield return new WaitForSeconds(startwait);
        while (true)
        {
            if (wave == true)
            {
                yield return new WaitForSeconds(wavetime);
            }
            if (timecounter >= 30)
            {
                // One stone prefab is chosen per wave and repeated count times; the integer
                // Random.Range excludes its upper bound, so the index stays inside the array.
                GameObject stone = stones[Random.Range(0, stones.Length)];
                for (int i = 0; i < count; i++)
                {
                    Vector3 spawnposition = new Vector3(Random.Range(-stonspawn.x, stonspawn.x), 0, stonspawn.z);
                    Quaternion spawnrotation = Quaternion.identity;
                    Instantiate(stone, spawnposition, spawnrotation);
                    yield return new WaitForSeconds(spawnwait);
                    if (gameover == true)
                    {
                        // In the stone loop the prompt appears only while the time scale is
                        // exactly 0.2, the value GameOver sets.
                        if (Time.timeScale == 0.2f)
                        {
                            restarttext.text = "Presss 'R' to Restart!";
                            restart = true;
                            Time.timeScale = 0;
                        }
                    }

                }
                // The gap is shortened before the wait, so the first stone gap is 9.5 seconds,
                // then 9, then 8.5.
                yield return new WaitForSeconds(stonewavetime -= 0.5f);
            }
            if (levels.name == "Main" || levels.name == "Level6" || levels.name == "Level11")
            {
                GameObject hazard = hazards[Random.Range(0, hazards.Length)];
                for (int i = 0; i < count; i++)
                {
                    // Every hazard in this group spawns at the same fixed point.
                    Vector3 spawnposition = new Vector3(spawnvalues.x, 0, spawnvalues.z);
                    Quaternion spawnrotation = Quaternion.identity;
                    Instantiate(hazard, spawnposition, spawnrotation);

                    yield return new WaitForSeconds(spawnwait);

                    if (gameover == true)
                    {
                        restarttext.text = "Presss 'R' to Restart!";
                        restart = true;
                        Time.timeScale = 0;
                    }
                }
            }
            if (levels.name == "Level2" || levels.name == "Level7" || levels.name == "Level12" || levels.name == "Level10")
            {
                GameObject hazard = Hazardslevel2[Random.Range(0, Hazardslevel2.Length)];
                // This group always spawns 5 hazards per wave, whatever count is.
                for (int i = 0; i < 5; i++)
                {
                    // E1L2 waits an extra 0.1 seconds after spawning, on top of spawnwait.
                    if (hazard.name == "E1L2")
                    {
                        Vector3 spawnposition = new Vector3(spawnvalues.x, 0, spawnvalues.z);
                        Quaternion spawnrotation = Quaternion.Euler(0, 0, 0);
                        Instantiate(hazard, spawnposition, spawnrotation);
                        yield return new WaitForSeconds(0.1f);
                        Debug.Log(hazard.name);
                    }
                    else
                    {
                        Vector3 spawnposition = new Vector3(spawnvalues.x, 0, spawnvalues.z);
                        Quaternion spawnrotation = Quaternion.identity;
                        Instantiate(hazard, spawnposition, spawnrotation);
                    }
                    yield return new WaitForSeconds(spawnwait);

                    if (gameover == true)
                    {
                        restarttext.text = "Presss 'R' to Restart!";
                        restart = true;
                        Time.timeScale = 0;
                    }
                }
            }
            if (levels.name == "Level3" || levels.name == "Level8")
            {
                GameObject hazard = Hazardslevel3[Random.Range(0, Hazardslevel3.Length)];
                for (int i = 0; i < 5; i++)
                {
                    if (hazard.name == "nave")
                    {
                        // nave spawns at a random x within the stone range but at the hazard depth
                        // from spawnvalues.
                        Vector3 spawnposition = new Vector3(Random.Range(-stonspawn.x, stonspawn.x), 0, spawnvalues.z);
                        Quaternion spawnrotation = Quaternion.identity;
                        Instantiate(hazard, spawnposition, spawnrotation);
                        yield return new WaitForSeconds(0.1f);
                        Debug.Log(hazard.name);
                    }
                    else
                    {
                        Vector3 spawnposition = new Vector3(spawnvalues.x, 0, spawnvalues.z);
                        Quaternion spawnrotation = Quaternion.identity;
                        Instantiate(hazard, spawnposition, spawnrotation);
                    }

                    yield return new WaitForSeconds(spawnwait);

                    if (gameover == true)
                    {
                        restarttext.text = "Presss 'R' to Restart!";
                        restart = true;
                        Time.timeScale = 0;
                    }
                }
            }
            if (levels.name == "Level4" || levels.name == "Level5" || levels.name == "Level9")
            {
                GameObject hazard = Hazardslevel4[Random.Range(0, Hazardslevel4.Length)];
                // Before 60 seconds, nave spawns nothing and other hazards spawn at the fixed
                // point. From 60 seconds on, every hazard spawns at a random x, and E1L2 also
                // spawns once at the fixed point first, giving two per step.
                for (int i = 0; i < count; i++)
                {
                    if (hazard.name == "E1L2" && timecounter >= 60)
                    {
                        Vector3 spawnposition = new Vector3(spawnvalues.x, 0, spawnvalues.z);
                        Quaternion spawnrotation = Quaternion.Euler(0, 0, 0);
                        Instantiate(hazard, spawnposition, spawnrotation);
                        yield return new WaitForSeconds(0.1f);
                        Debug.Log(hazard.name);
                    }
                    if (hazard.name == "nave" || timecounter >= 60)
                    {
                        if (timecounter >= 60)
                        {
                            Vector3 spawnposition = new Vector3(Random.Range(-stonspawn.x, stonspawn.x), 0, spawnvalues.z);
                            Quaternion spawnrotation = Quaternion.identity;
                            Instantiate(hazard, spawnposition, spawnrotation);
                            yield return new WaitForSeconds(0.1f);
                            Debug.Log(hazard.name);
                        }
                    }
                    else
                    {
                        Vector3 spawnposition = new Vector3(spawnvalues.x, 0, spawnvalues.z);
                        Quaternion spawnrotation = Quaternion.identity;
                        Instantiate(hazard, spawnposition, spawnrotation);
                    }

                    yield return new WaitForSeconds(spawnwait);

                    if (gameover == true)
                    {
                        restarttext.text = "Presss 'R' to Restart!";
                        restart = true;
                        Time.timeScale = 0;
                    }
                }
            }



            // From the second wave on, each wave waits wavetime first, and that wait shrinks by
            // 0.25 seconds per wave: 5.75, then 5.5, then 5.25.
            wave = true;
            wavetime -= 0.25f;


        }

    }

    /// <summary>
    /// Adds the value and refreshes the label at once, so the text always matches score.
    /// </summary>
    public void AddScore(int newscorevalue)
    {
        score += newscorevalue;
        UpdateScore();
    }
    void UpdateScore()
    {
        scoretext.text = "Score:" + score;
    }
    /// <summary>
    /// Leaves spawning and the restart prompt to Spawnwaves, which checks the gameover flag after
    /// each spawn.
    /// </summary>
    public void GameOver()
    {
        gameovertext.text = "GameOver!! Your Score: " + score;
        boss.SetActive(false);
        GameOverscreen.SetActive(true);
        gover.enabled = true;
        gameover = true;
        // Slowed, not frozen, so Spawnwaves reaches its next game-over check, which offers the
        // restart and then freezes time.
        Time.timeScale = 0.2f;
    }
    public void LevelComplete()
    {
        levelcomplete.SetActive(true);
       
        // The stars are cumulative: each threshold met replaces the sprite, so 600 points shows
        // star2, and below 200 the sprite set on the image is kept.
        star.enabled = true;
        if (score >= 200)
        {
            star.sprite = star1;
        }
        if (score >= 500)
        {
            star.sprite = star2;
        }
        if (score >= 1000)
        {
            // The third star also needs the player to be active or the boss to be inactive.
            if (plr.activeSelf == true || boss.activeSelf == false)
            {
                star.sprite = star3;
            }
        }

        // The saved level is always the build index minus one, for build indices 1 to 12; any
        // other index leaves SavedLevel unchanged.
        if (SceneManager.GetActiveScene().buildIndex == 1)
        {
            PlayerPrefs.SetInt("SavedLevel", 0);
        }
        if (SceneManager.GetActiveScene().buildIndex == 2)
        {
            PlayerPrefs.SetInt("SavedLevel", 1);
        }
        if (SceneManager.GetActiveScene().buildIndex == 3)
        {
            PlayerPrefs.SetInt("SavedLevel", 2);
        }
        if (SceneManager.GetActiveScene().buildIndex == 4)
        {
            PlayerPrefs.SetInt("SavedLevel", 3);
        }
        if (SceneManager.GetActiveScene().buildIndex == 5)
        {
            PlayerPrefs.SetInt("SavedLevel", 4);
        }
        if (SceneManager.GetActiveScene().buildIndex == 6)
        {
            PlayerPrefs.SetInt("SavedLevel", 5);
        }
        if (SceneManager.GetActiveScene().buildIndex == 7)
        {
            PlayerPrefs.SetInt("SavedLevel", 6);
        }
        if (SceneManager.GetActiveScene().buildIndex == 8)
        {
            PlayerPrefs.SetInt("SavedLevel", 7);
        }
        if (SceneManager.GetActiveScene().buildIndex == 9)
        {
            PlayerPrefs.SetInt("SavedLevel", 8);
        }
        if (SceneManager.GetActiveScene().buildIndex == 10)
        {
            PlayerPrefs.SetInt("SavedLevel", 9);
        }
        if (SceneManager.GetActiveScene().buildIndex == 11)
        {
            PlayerPrefs.SetInt("SavedLevel", 10);
        }
        if (SceneManager.GetActiveScene().buildIndex == 12)
        {
            PlayerPrefs.SetInt("SavedLevel", 11);
        }


        // Slows the scene to a tenth of normal speed behind the completion screen rather than
        // stopping it.
        Time.timeScale = 0.1f;
    }
}
