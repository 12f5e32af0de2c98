/*
 * Runs one level of a shooter scene. On start it reads the level number from
 * DDOL.Inst.Current_Level, then picks a background, a music clip and a fixed timetable of enemy
 * waves. Each wave is its own coroutine that spawns prefabs onto spline paths taken from the
 * object named Waypoint Manager. Update copies the kill and base counters into the HUD each frame
 * and grows timecounter, which every wave checks before it spawns. The public LevelComplete and
 * GameOver methods switch the music and show the matching panel after a delay; LevelComplete also
 * saves level progress and coin, nut and setting rewards to PlayerPrefs.
 */
using UnityEngine;
using System.Collections;
using System;
using UnityEngine.SceneManagement;
using UnityEngine.UI;
using Fabric.Answers;


/// <summary>
/// Publishes itself through the static Inst in Awake, so a scene should hold one instance; a second
/// one would overwrite the reference in its own Awake.
/// </summary>
public class GameControllerFinal : MonoBehaviour {
    /// <summary>
    /// Assigned in Awake, which Unity runs before any Start in the loaded scene, so other
    /// components can reach this controller from their Start methods.
    /// </summary>
    public static GameControllerFinal Inst;
    public Transform cloudd;
    Scene levels;
   public GameObject BGCamera;
    /// <summary>
    /// Replaced by the object named Waypoint Manager on every spawn in Enemy1 and Base_Station, so
    /// any value set in the Inspector is overwritten by the first spawn.
    /// </summary>
    public GameObject ap;
    [Header("ALert")]
    public GameObject Alert;

    [Header("Fake Explotion")]
    public GameObject TankExp;
    public GameObject Tank_Top_Exp;
    public GameObject Tank_Hevy, HevyExplosion, FinalExplosionBoss3, ContinusExplosion, FirstTop;


    [Header("Final All Boss Explosion")]
    public GameObject[] BossExplosion;


    // For the shooter and enemy
    public int score;
    /// <summary>
    /// scoretext and GameOverTextFinal both receive the running score each time AddScore is called.
    /// </summary>
    public Text scoretext;
    public Text restarttext;
    public Text gameovertext,GameOverTextFinal;
    public GameObject levellll,BASE;

    /// <summary>
    /// Level_Generator indexes hazards directly, with indices up to 34, and BossLevel uses hazards
    /// 19 to 21, so the array needs at least 35 entries; Boss is indexed up to 16, and ship picks
    /// from Ship at random.
    /// </summary>
    public GameObject[] hazards,Ship,stones,Boss;
    public Vector3 spawnValues;
    public Vector3 stonspawn;
    /// <summary>
    /// Written as a fixed number per level and shown as the HUD denominator, e.g. TE reads "/ 30"
    /// on level 1, while Destroyenymy is copied into DE as the numerator every frame.
    /// </summary>
    public int TotalEnymy;
    public int Destroyenymy;
    public Text TE,DE,Total_Base,Destroy_Base;
    /// <summary>
    /// When a level sets this to 0, Level_Generator hides the BASE object instead of showing "/ 0"
    /// for bases.
    /// </summary>
    public int TotalBase;
    public int DestryoBase;
    public int hazardCount;
    public float spawnWait;
    public float startWait;
    public float[] waveWait;
    bool wave;
    bool gameover;
    float wavetime,stonewavetime;
    bool bosson;
    /// <summary>
    /// Seconds of scaled game time since Start, grown in Update. A wave coroutine spawns only if
    /// this has reached 2 when its start delay ends.
    /// </summary>
    public float timecounter;

    /// <summary>
    /// Hidden in Awake and shown 2 s after GameOver. While it is active, Escape no longer opens the
    /// pause menu.
    /// </summary>
    public GameObject GameOverscreen;
    /// <summary>
    /// Found by the Player tag in Awake, so a Player-tagged object must already exist in the scene.
    /// </summary>
    private GameObject plr;




    /// <summary>
    /// Hidden in Awake and shown by Level_Complete_Anim or Level_Faild_Anim. While it is active,
    /// Escape does not pause.
    /// </summary>
    public GameObject levelcomplete;

    [Header("Player")]
    public GameObject[] PlayerList;
    /// <summary>
    /// Indexed by the saved lbb and rbb values. Slot 0 of each array is never instantiated, because
    /// 0 means no backup ship.
    /// </summary>
    public GameObject[] R_BackupShip,L_BackupShip;

    [Header("Level BG")]
    public GameObject[] LevelBG;


    /// <summary>
    /// Filled in Level_Complete_Anim in a fixed order: element 0 gets nuts, element 1 coins,
    /// element 2 settings.
    /// </summary>
    public Text[] GameCompleteText;

    /// <summary>
    /// Set to true in Start on every level that is not a multiple of 5. Nothing in this class sets
    /// it back to false.
    /// </summary>
    public bool powergenerate;

    /// <summary>
    /// Alert1 and Alert2 are flashed in sequence by redA.
    /// </summary>
    public GameObject Alert1;
    public GameObject Alert2;

    float CountDown = 2;
    /// <summary>
    /// Runs before Start, so the player ship, any backup ships and the hidden panels are in place
    /// before the level timetable begins.
    /// </summary>
    public  void Awake()
    {
        Inst = this;
        plr = GameObject.FindGameObjectWithTag("Player");
       
        // Both end panels start hidden, so the Escape check in Update can use their active state
        // to tell whether the level is still running.
        GameOverscreen.SetActive(false);
        levelcomplete.SetActive(false);
        // Spawns the ship chosen from PlayerPrefs; see ActiveShip.
        ActiveShip();
        



    }

    /// <summary>
    /// Resets the run state, then builds the level; Level_Generator needs the HUD texts and
    /// BGCamera assigned in the Inspector.
    /// </summary>
    void Start()
    {
        Debug.Log("Level Start Score=" + score);
        Debug.Log("Current Level+++" + DDOL.Inst.Current_Level);

        // Start plays the mission-start sound through AudioManager.instance, which must already
        // exist when this scene starts.
        AudioManager.instance.PlayOneShotClip(AudioManager.instance.Mision_Start);
        // Volume is raised to 1 here, but every case of Level_Generator swaps the clip and sets
        // the volume back to 0.5 right after.
        UI_Controller.Inst.bg.volume = 1f;
        levels = SceneManager.GetActiveScene();
        // Time.timeScale is global and persists across scene loads, so it is forced back to 1 in
        // case the previous scene left the game paused or slowed.
        Time.timeScale = 1f;
        // Reset before any wave coroutine starts, so the timecounter gate in Enemy1 and
        // Base_Station measures time from this Start.
        timecounter = 0;
        gameover = false;
        wave = false;
        UpdateScore();
        // Starts every wave coroutine for the level now; each one then waits out its own start
        // delay independently.
        Level_Generator(DDOL.Inst.Current_Level);


        // Levels 5, 10, 15 and 20 are the boss levels in Level_Generator; on them the background
        // scroller is turned off and powergenerate keeps its previous value. Level 1 gives 1 % 5
        // == 1, so it takes the else branch.
        if (DDOL.Inst.Current_Level % 5 == 0 && DDOL.Inst.Current_Level != 1)
        {
           
            BGCamera.GetComponent<Bgscroll>().enabled = false;
        }
        else
        {
            BGCamera.GetComponent<Bgscroll>().enabled = true;
            powergenerate = true;
        }

    }
    /// <summary>
    /// Flashes the two alert objects for scaled time: Alert1 on, Alert2 on 0.1 s later, then both
    /// off after another 0.2 s. Callers must run it with StartCoroutine.
    /// </summary>
    public IEnumerator redA()
    {
        Debug.Log("<color=blue>REd</color>");
        Alert1.SetActive(true);
        yield return new WaitForSeconds(0.1f);
        Alert2.SetActive(true);
        yield return new WaitForSeconds(0.2f);
        Alert1.SetActive(false);
        Alert2.SetActive(false);
    }
    /// <summary>
    /// Reads the ship choices from PlayerPrefs and activates or spawns the matching ships.
    /// </summary>
    public void ActiveShip()
    {
        // GetInt returns 0 when S_ship was never saved, so the first entry of PlayerList is the
        // default ship.
        int ss = PlayerPrefs.GetInt("S_ship");
        for(int i = 0; i < PlayerList.Length; i++)
        {
            PlayerList[ss].SetActive(true);
        }

        // rbb and lbb hold the chosen backup index for each side. A value of 0, which is also the
        // default when unsaved, spawns nothing. For example, lbb = 2 instantiates L_BackupShip[2]
        // at this controller's position and rotation.
        int r = PlayerPrefs.GetInt("rbb");
        int l = PlayerPrefs.GetInt("lbb");
        if(l>0)
       {
            Instantiate(L_BackupShip[l],transform.position,transform.rotation);
        }
        if (r > 0)
        {
            Instantiate(R_BackupShip[r], transform.position, transform.rotation);
        }

    }

    /// <summary>
    /// Builds level n from a hard-coded table: background index, music clip, a list of timed wave
    /// coroutines, and the HUD totals. A value of n with no matching case starts no waves and
    /// activates no background.
    /// </summary>
    public void Level_Generator(int n)
    {
        // Sends a custom analytics event through Answers.LogCustom, with the level number in the
        // event name.
        Answers.LogCustom("Level Start Number = "+n);
        switch (n)
        {
            // Each ordinary level follows the same pattern: set the music, activate one
            // background, queue the waves and the boss, then write the totals into the HUD.
            case 1:
                UI_Controller.Inst.bg.clip = AudioManager.instance.ss_sound[0];
                UI_Controller.Inst.bg.Play();
                UI_Controller.Inst.bg.volume = 0.5f;
                Active_BG(0);

                // Arguments run in this order: final wait, start delay, prefab, path index, unit
                // count, gap between units, spline speed. This call waits 5 s, then spawns 8
                // copies of hazards[0] on path 1 at speed 25, 0.6 s apart, so the last one appears
                // at 5 + 7 × 0.6 = 9.2 s.
                StartCoroutine(Enemy1(50, 5, hazards[0], 1, 8,0.6f,25));
                StartCoroutine(Enemy1(40, 10, hazards[1], 5, 5,0.2f,15));
                // hazards[16] shows up on most levels with a count of 1 and a 2 s gap, so each
                // call releases one unit on the given path.
                StartCoroutine(Enemy1(50, 10, hazards[16], 23, 1,2f,10));
                StartCoroutine(Enemy1(30, 20, hazards[2], 3, 7,0.5f,15));
                StartCoroutine(Enemy1(40, 25, hazards[2], 6, 7,0.5f,15));
                StartCoroutine(Enemy1(40, 35, hazards[1], 4, 5,0.7f,15));
                StartCoroutine(Enemy1(30, 45, hazards[0], 5, 7,0.5f,25));
                StartCoroutine(Enemy1(50, 45, hazards[16], 23, 1,2f,10));
                StartCoroutine(Enemy1(30, 60, hazards[1], 0, 7,1f,15));
                StartCoroutine(Enemy1(30, 70, hazards[2], 9, 3,1f,15));
                StartCoroutine(Enemy1(30, 80, hazards[0], 10, 4,1f, 25));
                StartCoroutine(Enemy1(30, 80, hazards[0], 11, 4,1f,25));
                // Boss prefabs go through the same spawner as ordinary enemies, so a boss follows
                // path 28 at speed 25 and appears about 90 s into the level.
                StartCoroutine(Enemy1(30, 90, Boss[0], 28, 1,1f,25));
                // A literal entered for this level, not a count derived from the wave calls above,
                // so it must be edited by hand when waves change.
                TotalEnymy = 30;
                TotalBase = 2;
                TE.text = "/ " + TotalEnymy;
                Total_Base.text = "/ " + TotalBase;
                // Only levels with TotalBase 0 hide the base counter; in the table these are the
                // boss levels 5, 10, 15 and 20.
                if (TotalBase == 0)
                {
                    BASE.SetActive(false);
                }
                break;
            case 2:

                    // Active_BG only switches one background on and never switches the others off,
                    // so each background object's saved active state in the scene still matters.
                    Active_BG(2);
                UI_Controller.Inst.bg.clip = AudioManager.instance.ss_sound[1];
                UI_Controller.Inst.bg.Play();
                UI_Controller.Inst.bg.volume = 0.5f;
                StartCoroutine(Enemy1(50, 5, hazards[0], 16, 8,0.6f,15));
                StartCoroutine(Enemy1(40, 10, hazards[1], 5, 5,0.2f,15));
                StartCoroutine(Enemy1(35, 15, hazards[2], 7, 5,0.5f,15));
                 StartCoroutine(Enemy1(50, 20, hazards[15], 22, 1,2f,10));
                 StartCoroutine(Enemy1(50, 25, hazards[16], 23, 1,2f,13));
                StartCoroutine(Enemy1(30, 30, hazards[3], 27, 5,0.8f,20));
                StartCoroutine(Enemy1(30, 40, hazards[4], 6, 5,0.8f,15));
                StartCoroutine(Enemy1(10, 50, hazards[5], 17, 1,0.2f,20));
                StartCoroutine(Enemy1(50, 50, hazards[16], 23, 1,2f,12));
                StartCoroutine(Enemy1(10, 55, hazards[5], 27, 1,0.2f,20));
                StartCoroutine(Enemy1(10, 60, hazards[6], 10, 5,0.6f,20));
                StartCoroutine(Enemy1(5, 70, hazards[7], 4, 7,0.6f,20));
                StartCoroutine(Enemy1(5, 80, hazards[8], 6, 1,0.6f,20));
                StartCoroutine(Enemy1(50, 80, hazards[16], 23, 1,2f,12));
                StartCoroutine(Enemy1(30, 90, Boss[1], 28, 1,1f,25));
                TotalEnymy = 35;
                TotalBase = 2;
                TE.text = "/ " + TotalEnymy;
                Total_Base.text = "/ " + TotalBase;

                if (TotalBase == 0)
                {
                    BASE.SetActive(false);
                }
                break;
            case 3:
                Active_BG(3);
            UI_Controller.Inst.bg.clip = AudioManager.instance.ss_sound[2];
            UI_Controller.Inst.bg.Play();
            UI_Controller.Inst.bg.volume = 0.5f;
            StartCoroutine(Enemy1(50, 5, hazards[4], 18, 8,0.4f,25));
                StartCoroutine(Enemy1(50, 15, hazards[3], 8, 5,0.6f,25));
                 StartCoroutine(Enemy1(50, 15, hazards[16], 23, 1,2f,13));
                StartCoroutine(Enemy1(50, 22, hazards[10], 6, 5,0.6f,25));
                StartCoroutine(Enemy1(50, 30, hazards[11], 5, 2,1f,25));
                StartCoroutine(Enemy1(40, 35, hazards[4], 3, 6,0.6f,20));
                StartCoroutine(Enemy1(40, 40, hazards[5], 12, 1,1f,25));
                StartCoroutine(Enemy1(40, 40, hazards[5], 14, 1,1f,25));
                StartCoroutine(Enemy1(50, 40, hazards[16], 23, 1,2f,13));
                StartCoroutine(Enemy1(40, 45, hazards[1], 4, 5,0.7f,20));
                StartCoroutine(Enemy1(30, 50, hazards[0], 5, 7,0.5f,20));
                StartCoroutine(Enemy1(10, 55, hazards[5], 3, 1,0.2f,20));
                StartCoroutine(Enemy1(10, 60, hazards[6], 10, 5,0.6f,20));
                StartCoroutine(Enemy1(30, 65, Boss[2], 30, 1,1f,25));
                TotalEnymy = 37;
                TotalBase = 1;
                TE.text = "/ " + TotalEnymy;
                Total_Base.text = "/ " + TotalBase;

                if (TotalBase == 0)
                {
                    BASE.SetActive(false);
                }
                break;
            case 4:
                Active_BG(1);
            UI_Controller.Inst.bg.clip = AudioManager.instance.ss_sound[3];
            UI_Controller.Inst.bg.Play();
            UI_Controller.Inst.bg.volume = 0.5f;
            StartCoroutine(Enemy1(50, 5, hazards[16], 73, 1,2f,13));
                StartCoroutine(Enemy1(50, 15, hazards[16], 71, 1,2f,13));
                StartCoroutine(Enemy1(50, 5, hazards[7], 14, 6,0.4f,30));
                StartCoroutine(Enemy1(50, 10, hazards[3], 8, 5,0.6f,25));
                StartCoroutine(Enemy1(50, 18, hazards[10], 3, 5,0.6f,25));
                StartCoroutine(Enemy1(50, 22, hazards[12], 14, 2,1.2f,25));
                StartCoroutine(Enemy1(40, 30, hazards[13], 19, 6,0.6f,20));
                StartCoroutine(Enemy1(40, 35, hazards[5], 20, 4,2f,20));
                StartCoroutine(Enemy1(50, 35, hazards[16], 23, 1,2f,13));
                StartCoroutine(Enemy1(30, 40, hazards[14], 7, 7,0.5f,25));
                StartCoroutine(Enemy1(40, 50, hazards[8], 21, 3,1f,25));
                StartCoroutine(Enemy1(50, 50, hazards[16], 23, 1,2f,13));
                StartCoroutine(Enemy1(40, 55, hazards[1], 5, 5,0.2f,15));
                StartCoroutine(Enemy1(30, 65, Boss[3], 30, 1,1f,25));
                TotalEnymy = 32;
                TotalBase = 3;
                TE.text = "/ " + TotalEnymy;
                Total_Base.text = "/ " + TotalBase;

                if (TotalBase == 0)
                {
                    BASE.SetActive(false);
                }
                break;
            // A boss-only level: BossLevel(20) instantiates hazards[20] with no wave spawner, and
            // both totals are 0, so the HUD shows "/ 0" and the base counter is hidden.
            case 5:
                Active_BG(3);
                UI_Controller.Inst.bg.clip = AudioManager.instance.ss_sound[0];
                UI_Controller.Inst.bg.Play();
                UI_Controller.Inst.bg.volume = 0.5f;
                StartCoroutine(BossLevel(20));
                TotalEnymy = 0;
                TotalBase = 0;
                TE.text = "/ " + TotalEnymy;
                Total_Base.text = "/ " + TotalBase;

                if (TotalBase == 0)
                {
                    BASE.SetActive(false);
                }
                break;

            case 6:
                Active_BG(5);
                UI_Controller.Inst.bg.clip = AudioManager.instance.ss_sound[2];
                UI_Controller.Inst.bg.Play();
                UI_Controller.Inst.bg.volume = 0.5f;
                StartCoroutine(Enemy1(50, 5, hazards[0], 16, 8,0.6f,15));
                StartCoroutine(Enemy1(50, 15, hazards[1], 5, 5,0.6f,20));
                StartCoroutine(Enemy1(50, 25, hazards[6], 20, 4,0.6f,22));
                StartCoroutine(Enemy1(50, 25, hazards[16], 23, 1,2f,13));
                StartCoroutine(Enemy1(50, 35, hazards[22], 28, 8,0.6f,20));
                StartCoroutine(Enemy1(40, 45, hazards[5], 12, 1,1f,25));
                StartCoroutine(Enemy1(40, 45, hazards[5], 14, 1,1f,25));
                StartCoroutine(Enemy1(40, 50, hazards[23], 29, 3,1f,25));
                StartCoroutine(Enemy1(50, 50, hazards[16], 71, 1,2f,13));
                StartCoroutine(Enemy1(30, 60, hazards[6], 5, 7,0.5f,20));
                StartCoroutine(Enemy1(10, 65, hazards[5], 3, 1,0.2f,20));
                StartCoroutine(Enemy1(50, 72, hazards[12], 14, 2,1.2f,25));
                StartCoroutine(Enemy1(50, 70, hazards[16], 72, 1,2f,13));
                StartCoroutine(Enemy1(40, 80, hazards[13], 19, 6,0.6f,20));
                StartCoroutine(Enemy1(50, 85, hazards[10], 6, 6,0.6f,18));
                StartCoroutine(Enemy1(30, 95, Boss[5], 30, 1,1f,25));
                TotalEnymy = 35;
                TotalBase = 2;
                TE.text = "/ " + TotalEnymy;
                Total_Base.text = "/ " + TotalBase;

                if (TotalBase == 0)
                {
                    BASE.SetActive(false);
                }
                break;
            case 7:
                Active_BG(2);
                UI_Controller.Inst.bg.clip = AudioManager.instance.ss_sound[3];
                UI_Controller.Inst.bg.Play();
                UI_Controller.Inst.bg.volume = 0.5f;
                StartCoroutine(Enemy1(50, 5, hazards[15], 22, 1,2f,10));
                StartCoroutine(Enemy1(50, 5, hazards[15], 30, 1,2f,10));
                StartCoroutine(Enemy1(50, 10, hazards[16], 73, 1,2f,13));
                StartCoroutine(Enemy1(50, 15, hazards[24], 31, 3,2f,15));
                StartCoroutine(Enemy1(50, 20, hazards[16], 32, 1,2f,13));
                StartCoroutine(Enemy1(40, 30, hazards[5], 12, 1,1f,20));
                StartCoroutine(Enemy1(40, 30, hazards[5], 14, 1,1f,20));
                StartCoroutine(Enemy1(50, 30, hazards[16], 23, 1,2f,13));
                StartCoroutine(Enemy1(50, 40, hazards[7], 6, 5,0.6f,16));
                StartCoroutine(Enemy1(35, 48, hazards[2], 20, 8,1f,16));
                StartCoroutine(Enemy1(40, 55, hazards[13], 19, 6,0.6f,17));
                StartCoroutine(Enemy1(40, 55, hazards[10], 18, 3,1f,18));
                StartCoroutine(Enemy1(50, 60, hazards[16], 23, 1,2f,13));
                StartCoroutine(Enemy1(30, 65, hazards[6], 5, 4,0.5f,16));
                StartCoroutine(Enemy1(10, 70, hazards[5], 3, 1,0.2f,15));
                StartCoroutine(Enemy1(30, 85, Boss[6], 30, 1,1f,25));
                TotalEnymy = 30;
                TotalBase = 3;
                TE.text = "/ " + TotalEnymy;
                Total_Base.text = "/ " + TotalBase;

                if (TotalBase == 0)
                {
                    BASE.SetActive(false);
                }
                break;
            case 8:
                Active_BG(3);
                UI_Controller.Inst.bg.clip = AudioManager.instance.ss_sound[0];
                UI_Controller.Inst.bg.Play();
                UI_Controller.Inst.bg.volume = 0.5f;
                StartCoroutine(Enemy1(50, 3, hazards[15], 40, 1,2f,10));
                StartCoroutine(Enemy1(50, 3, hazards[15], 41, 1,2f,10));
                StartCoroutine(Enemy1(50, 5, hazards[16], 23, 1,2f,13));
                StartCoroutine(Enemy1(50, 5, hazards[10], 34, 1,0.4f,25));
                // Six single-unit calls on consecutive paths 34 to 39, each started 0.2 s after
                // the last, release one ship per path in quick succession to form a staggered
                // line.
                StartCoroutine(Enemy1(40, 5.2f, hazards[10], 35, 1,0.4f,25));
                StartCoroutine(Enemy1(30, 5.4f, hazards[10], 36, 1,0.4f,25));
                StartCoroutine(Enemy1(20, 5.6f, hazards[10], 37, 1,0.4f,25));
                StartCoroutine(Enemy1(10, 5.6f, hazards[10], 38, 1,0.4f,25));
                StartCoroutine(Enemy1(5, 5.8f, hazards[10], 39, 1,0.4f,25));
                StartCoroutine(Enemy1(50, 18, hazards[25], 34, 1,0.4f,25));
                StartCoroutine(Enemy1(40, 18.2f, hazards[25], 35, 1,0.4f,25));
                StartCoroutine(Enemy1(30, 18.4f, hazards[25], 36, 1,0.4f,25));
                StartCoroutine(Enemy1(20, 18.6f, hazards[25], 37, 1,0.4f,25));
                StartCoroutine(Enemy1(10, 18.8f, hazards[25], 38, 1,0.4f,25));
                StartCoroutine(Enemy1(5, 19, hazards[25], 39, 1,0.4f,25));
                StartCoroutine(Enemy1(50, 21, hazards[16], 23, 1,2f,13));
                StartCoroutine(Enemy1(5, 25, hazards[7], 7, 8,0.4f,25));
                StartCoroutine(Enemy1(5, 30, hazards[1], 16, 8,0.8f,25));
                StartCoroutine(Enemy1(5, 40, hazards[14], 21, 8,0.8f,25));
                StartCoroutine(Enemy1(40, 45, hazards[5], 12, 1,1f,25));
                StartCoroutine(Enemy1(40, 45, hazards[5], 14, 1,1f,25));
                StartCoroutine(Enemy1(30, 50, Boss[7], 55, 1,1f,25));
                TotalEnymy = 40;
                TotalBase = 2;
                TE.text = "/ " + TotalEnymy;
                Total_Base.text = "/ " + TotalBase;

                if (TotalBase == 0)
                {
                    BASE.SetActive(false);
                }
                break;
            case 9:
                Active_BG(6);
                UI_Controller.Inst.bg.clip = AudioManager.instance.ss_sound[1];
                UI_Controller.Inst.bg.Play();
                UI_Controller.Inst.bg.volume = 0.5f;
                StartCoroutine(Enemy1(50, 5, hazards[0], 16, 8,0.6f,15));
                StartCoroutine(Enemy1(50, 15, hazards[1], 5, 5,0.6f,20));
                StartCoroutine(Enemy1(50, 20, hazards[10], 6, 5,0.6f,25));
                StartCoroutine(Enemy1(50, 21, hazards[16], 23, 1,2f,13));
                StartCoroutine(Enemy1(50, 30, hazards[11], 5, 2,1f,25));
                StartCoroutine(Enemy1(40, 35, hazards[4], 3, 6,0.6f,20));
                StartCoroutine(Enemy1(40, 45, hazards[2], 6, 7,1f,20));
                StartCoroutine(Enemy1(40, 50, hazards[1], 4, 5,0.7f,15));
                StartCoroutine(Enemy1(30, 55, hazards[0], 5, 7,0.5f,25));
                StartCoroutine(Enemy1(10, 60, hazards[6], 10, 5,0.6f,20));
                StartCoroutine(Enemy1(50, 60, hazards[16], 72, 1,2f,13));
                StartCoroutine(Enemy1(5, 65, hazards[7], 4, 7,0.6f,20));
                StartCoroutine(Enemy1(50, 70, hazards[14], 34, 1,0.4f,25));
                StartCoroutine(Enemy1(40, 70.2f, hazards[14], 35, 1,0.4f,25));
                StartCoroutine(Enemy1(30, 70.4f, hazards[14], 36, 1,0.4f,25));
                StartCoroutine(Enemy1(50, 70.4f, hazards[16], 23, 1,2f,13));
                StartCoroutine(Enemy1(20, 70.6f, hazards[14], 37, 1,0.4f,25));
                StartCoroutine(Enemy1(10, 70.6f, hazards[14], 38, 1,0.4f,25));
                StartCoroutine(Enemy1(5, 70.8f, hazards[14], 39, 1,0.4f,25));
                StartCoroutine(Enemy1(40, 73, hazards[12], 12, 1,1f,20));
                StartCoroutine(Enemy1(40, 73, hazards[12], 13, 1,1f,20));
                StartCoroutine(Enemy1(40, 73, hazards[12], 14, 1,1f,20));
                StartCoroutine(Enemy1(30, 80, Boss[8], 55, 1,1f,25));
                TotalEnymy = 60;
                TotalBase = 2;
                TE.text = "/ " + TotalEnymy;
                Total_Base.text = "/ " + TotalBase;

                if (TotalBase == 0)
                {
                    BASE.SetActive(false);
                }
                break;
            case 10:
                Active_BG(5);
                UI_Controller.Inst.bg.clip = AudioManager.instance.ss_sound[2];
                UI_Controller.Inst.bg.Play();
                UI_Controller.Inst.bg.volume = 0.5f;
                StartCoroutine(BossLevel(19));
                TotalEnymy = 0;
                TotalBase = 0;
                TE.text = "/ " + TotalEnymy;
                Total_Base.text = "/ " + TotalBase;

                if (TotalBase == 0)
                {
                    BASE.SetActive(false);
                }
                break;
            case 11:
                Active_BG(4);
                UI_Controller.Inst.bg.clip = AudioManager.instance.ss_sound[3];
                UI_Controller.Inst.bg.Play();
                UI_Controller.Inst.bg.volume = 0.5f;
                // Paths 42 to 46 and 47 to 51 start in matching pairs at 5, 5.2, 5.4, 5.6 and 5.8
                // s, so two units enter together on paired paths each time.
                StartCoroutine(Enemy1(50, 5, hazards[1], 42, 1,0.6f,15));
                StartCoroutine(Enemy1(50, 5.2f, hazards[1], 43, 1,0.6f,15));
                StartCoroutine(Enemy1(50, 5.4f, hazards[1], 44, 1,0.6f,15));
                StartCoroutine(Enemy1(50, 5.6f, hazards[1], 45, 1,0.6f,15));
                StartCoroutine(Enemy1(50, 5.8f, hazards[1], 46, 1,0.6f,15));
                StartCoroutine(Enemy1(50, 5.8f, hazards[16], 23, 1,2f,13));
                StartCoroutine(Enemy1(50, 5, hazards[1], 47, 1,0.6f,15));
                StartCoroutine(Enemy1(50, 5.2f, hazards[1], 48, 1,0.6f,15));
                StartCoroutine(Enemy1(50, 5.4f, hazards[1], 49, 1,0.6f,15));
                StartCoroutine(Enemy1(50, 5.6f, hazards[1], 50, 1,0.6f,15));
                StartCoroutine(Enemy1(50, 5.8f, hazards[1], 51, 1,0.6f,15));
                StartCoroutine(Enemy1(50, 15, hazards[25], 34, 1,0.4f,25));
                StartCoroutine(Enemy1(40, 15.2f, hazards[25], 35, 1,0.4f,25));
                StartCoroutine(Enemy1(30, 15.4f, hazards[25], 36, 1,0.4f,25));
                StartCoroutine(Enemy1(20, 15.6f, hazards[25], 37, 1,0.4f,25));
                StartCoroutine(Enemy1(10, 15.8f, hazards[25], 38, 1,0.4f,25));
                StartCoroutine(Enemy1(5, 16, hazards[25], 39, 1,0.4f,25));
                StartCoroutine(Enemy1(50, 18, hazards[16], 23, 1,2f,13));
                StartCoroutine(Enemy1(50, 20, hazards[26], 42, 1,0.6f,15));
                StartCoroutine(Enemy1(50, 20.2f, hazards[26], 43, 1,0.6f,15));
                StartCoroutine(Enemy1(50, 20.4f, hazards[26], 44, 1,0.6f,15));
                StartCoroutine(Enemy1(50, 20.6f, hazards[26], 45, 1,0.6f,15));
                StartCoroutine(Enemy1(50, 20.8f, hazards[26], 46, 1,0.6f,15));
                StartCoroutine(Enemy1(50, 20, hazards[26], 47, 1,0.6f,15));
                StartCoroutine(Enemy1(50, 20.2f, hazards[26], 48, 1,0.6f,15));
                StartCoroutine(Enemy1(50, 20.4f, hazards[26], 49, 1,0.6f,15));
                StartCoroutine(Enemy1(50, 20.6f, hazards[26], 50, 1,0.6f,15));
                StartCoroutine(Enemy1(50, 20.8f, hazards[26], 51, 1,0.6f,15));
                StartCoroutine(Enemy1(50, 22, hazards[16], 23, 1,2f,13));
                StartCoroutine(Enemy1(50, 30, hazards[3], 25, 3,1f,30));
                StartCoroutine(Enemy1(50, 35, hazards[5], 16, 1,2f,20));
                StartCoroutine(Enemy1(50, 35, hazards[5], 6, 1,2f,20));
                StartCoroutine(Enemy1(50, 40, hazards[32], 52, 5,1f,20));
                StartCoroutine(Enemy1(40, 45, hazards[4], 3, 6,0.6f,20));
                StartCoroutine(Enemy1(50, 50, hazards[16], 23, 1,2f,13));
                StartCoroutine(Enemy1(40, 55, hazards[5], 12, 1,1f,25));
                StartCoroutine(Enemy1(40, 60, hazards[5], 14, 1,1f,25));
                StartCoroutine(Enemy1(40, 65, hazards[27], 18, 5,1f,25));
                StartCoroutine(Enemy1(30, 72, Boss[9], 55, 1,1f,25));
                TotalEnymy = 43;
                TotalBase = 3;
                TE.text = "/ " + TotalEnymy;
                Total_Base.text = "/ " + TotalBase;

                if (TotalBase == 0)
                {
                    BASE.SetActive(false);
                }
                break;
            case 12:
                Active_BG(5);
                UI_Controller.Inst.bg.clip = AudioManager.instance.ss_sound[0];
                UI_Controller.Inst.bg.Play();
                UI_Controller.Inst.bg.volume = 0.5f;
                StartCoroutine(Enemy1(50, 5, hazards[28], 53, 8,0.6f,18));
                StartCoroutine(Enemy1(40, 15, hazards[29], 20, 6,0.6f,25));
                StartCoroutine(Enemy1(40, 20, hazards[5], 14, 1,1f,25));
                StartCoroutine(Enemy1(50, 28, hazards[7], 6, 5,0.6f,25));
                StartCoroutine(Enemy1(35, 35, hazards[2], 20, 8,1f,20));
                StartCoroutine(Enemy1(35, 45, hazards[13], 19, 6,0.6f,20));
                StartCoroutine(Enemy1(50, 45, hazards[16], 23, 1,2f,13));
                StartCoroutine(Enemy1(40, 50, hazards[5], 17, 1,0.2f,20));
                StartCoroutine(Enemy1(40, 55, hazards[5], 27, 1,0.2f,20));
                StartCoroutine(Enemy1(40, 60, hazards[6], 10, 5,0.6f,20));
                StartCoroutine(Enemy1(50, 62, hazards[16], 23, 1,2f,13));
                StartCoroutine(Enemy1(50, 65, hazards[12], 14, 2,1.2f,25));
                StartCoroutine(Enemy1(40, 70, hazards[13], 19, 6,0.6f,20));
                StartCoroutine(Enemy1(40, 75, hazards[5], 20, 4,2f,20));
                StartCoroutine(Enemy1(50, 78, hazards[16], 12, 1,2f,13));
                StartCoroutine(Enemy1(50, 80, hazards[31], 34, 1,0.4f,25));
                StartCoroutine(Enemy1(40, 80.2f, hazards[31], 35, 1,0.4f,25));
                StartCoroutine(Enemy1(30, 80.4f, hazards[31], 36, 1,0.4f,25));
                StartCoroutine(Enemy1(20, 80.6f, hazards[31], 37, 1,0.4f,25));
                StartCoroutine(Enemy1(10, 80.6f, hazards[31], 38, 1,0.4f,25));
                StartCoroutine(Enemy1(5, 80.8f, hazards[31], 39, 1,0.4f,25));
                StartCoroutine(Enemy1(50, 83, hazards[16], 23, 1,2f,13));
                StartCoroutine(Enemy1(5, 85, hazards[11], 54, 1,0.4f,25));
                StartCoroutine(Enemy1(5, 85.2f, hazards[11], 55, 1,0.4f,25));
                StartCoroutine(Enemy1(5, 85.2f, hazards[11], 56, 1,0.4f,25));
                StartCoroutine(Enemy1(30, 90, Boss[11], 55, 1,1f,25));
                TotalEnymy = 55;
                TotalBase = 3;
                TE.text = "/ " + TotalEnymy;
                Total_Base.text = "/ " + TotalBase;

                if (TotalBase == 0)
                {
                    BASE.SetActive(false);
                }
                break;

            case 13:
                Active_BG(1);
                UI_Controller.Inst.bg.clip = AudioManager.instance.ss_sound[1];
                UI_Controller.Inst.bg.Play();
                UI_Controller.Inst.bg.volume = 0.5f;
                StartCoroutine(Enemy1(40, 5, hazards[9], 4, 5,0.7f,20));
                StartCoroutine(Enemy1(30, 10, hazards[6], 5, 7,0.5f,20));
                StartCoroutine(Enemy1(10, 15, hazards[5], 3, 1,0.2f,20));
                StartCoroutine(Enemy1(50, 18, hazards[16], 23, 1,2f,13));
                StartCoroutine(Enemy1(50, 20, hazards[7], 14, 6,0.4f,30));
                StartCoroutine(Enemy1(50, 25, hazards[3], 8, 5,0.6f,25));
                StartCoroutine(Enemy1(50, 30, hazards[10], 21, 5,0.6f,25));
                StartCoroutine(Enemy1(50, 35, hazards[6], 6, 5,1.2f,25));
                 StartCoroutine(Enemy1(50, 37, hazards[16], 12, 1,2f,13));
                StartCoroutine(Enemy1(30, 40, hazards[2], 9, 3,1f,15));
                StartCoroutine(Enemy1(30, 45, hazards[0], 10, 4,1f,25));
                StartCoroutine(Enemy1(50, 50, hazards[13], 42, 1,0.6f,15));
                StartCoroutine(Enemy1(50, 50.2f, hazards[13], 43, 1,0.6f,15));
                StartCoroutine(Enemy1(50, 50.4f, hazards[13], 44, 1,0.6f,15));
                StartCoroutine(Enemy1(50, 50.6f, hazards[13], 45, 1,0.6f,15));
                StartCoroutine(Enemy1(50, 50.8f, hazards[13], 46, 1,0.6f,15));
                StartCoroutine(Enemy1(50, 50.8f, hazards[16], 23, 1,2f,13));
                StartCoroutine(Enemy1(50, 50, hazards[13], 47, 1,0.6f,15));
                StartCoroutine(Enemy1(50, 50.2f, hazards[13], 48, 1,0.6f,15));
                StartCoroutine(Enemy1(50, 50.4f, hazards[13], 49, 1,0.6f,15));
                StartCoroutine(Enemy1(50, 50.6f, hazards[13], 50, 1,0.6f,15));
                StartCoroutine(Enemy1(50, 50.8f, hazards[13], 51, 1,0.6f,15));
                StartCoroutine(Enemy1(30, 62, Boss[5], 30, 1,1f,25));
                TotalEnymy = 50;
                TotalBase = 3;
                TE.text = "/ " + TotalEnymy;
                Total_Base.text = "/ " + TotalBase;

                if (TotalBase == 0)
                {
                    BASE.SetActive(false);
                }
                break;
            case 14:
                Active_BG(5);
                UI_Controller.Inst.bg.clip = AudioManager.instance.ss_sound[2];
                UI_Controller.Inst.bg.Play();
                UI_Controller.Inst.bg.volume = 0.5f;
                StartCoroutine(Enemy1(40, 5, hazards[30], 57, 5,0.7f,20));
                StartCoroutine(Enemy1(50, 12, hazards[30], 58, 1,0.4f,40));
                StartCoroutine(Enemy1(50, 12.2f, hazards[30], 59, 1,0.4f,40));
                StartCoroutine(Enemy1(50, 12.4f, hazards[30], 60, 1,0.4f,40));
                StartCoroutine(Enemy1(50, 12.4f, hazards[16], 23, 1,2f,13));
                StartCoroutine(Enemy1(50, 12.6f, hazards[30], 61, 1,0.4f,40));
                StartCoroutine(Enemy1(50, 12.8f, hazards[30], 62, 1,0.4f,40));
                StartCoroutine(Enemy1(50, 13, hazards[30], 63, 1,0.4f,40));
                StartCoroutine(Enemy1(50, 13.2f, hazards[30], 64, 1,0.4f,40));
                // These calls begin at 10.4 and 10.6 s, earlier than the entries above them. Each
                // coroutine runs independently, so only the start-delay argument sets the timing,
                // never the order of the lines.
                StartCoroutine(Enemy1(50, 10.4f, hazards[30], 65, 1,0.4f,40));
                StartCoroutine(Enemy1(50, 10.6f, hazards[30], 66, 1,0.4f,40));
                StartCoroutine(Enemy1(10, 12, hazards[6], 21, 5,0.6f,20));
                StartCoroutine(Enemy1(50, 25, hazards[22], 5, 8,0.6f,20));
                StartCoroutine(Enemy1(5, 30, hazards[7], 21, 8,0.4f,25));
                StartCoroutine(Enemy1(50, 30,hazards[16], 23, 1,2f,13));
                StartCoroutine(Enemy1(5, 30,  hazards[7], 21, 8,0.4f,25));
                StartCoroutine(Enemy1(30, 40,hazards[4], 67, 5,0.8f,15));
                StartCoroutine(Enemy1(50, 45, hazards[33], 42, 1,0.6f,15));
                StartCoroutine(Enemy1(50, 45.2f, hazards[33], 43, 1,0.6f,15));
                StartCoroutine(Enemy1(50, 45.4f, hazards[33], 44, 1,0.6f,15));
                StartCoroutine(Enemy1(50, 45.6f, hazards[33], 45, 1,0.6f,15));
                StartCoroutine(Enemy1(50, 45.8f, hazards[33], 46, 1,0.6f,15));
                StartCoroutine(Enemy1(50, 45.8f, hazards[16], 72, 1,2f,13));
                StartCoroutine(Enemy1(50, 45, hazards[33], 47, 1,0.6f,15));
                StartCoroutine(Enemy1(50, 45.2f, hazards[33], 48, 1,0.6f,15));
                StartCoroutine(Enemy1(50, 45.4f, hazards[33], 49, 1,0.6f,15));
                StartCoroutine(Enemy1(50, 45.6f, hazards[33], 50, 1,0.6f,15));
                StartCoroutine(Enemy1(50, 45.8f, hazards[33], 51, 1,0.6f,15));
                StartCoroutine(Enemy1(5, 55, hazards[1], 16, 8, 0.8f, 25));
                StartCoroutine(Enemy1(5, 60, hazards[14], 21, 8, 0.8f, 25));
                StartCoroutine(Enemy1(40, 70, hazards[5], 16, 2,2f,25));
                StartCoroutine(Enemy1(40, 70, hazards[5], 12, 1,1f,25));
                StartCoroutine(Enemy1(50, 70, hazards[16], 23, 1,2f,13));
                StartCoroutine(Enemy1(10, 78, hazards[5], 3, 1,0.2f,20));
                StartCoroutine(Enemy1(10, 83, hazards[6], 10, 5,0.6f,20));
                StartCoroutine(Enemy1(30, 90, Boss[5], 55, 1,1f,25));
                TotalEnymy = 72;
                TotalBase = 3;
                TE.text = "/ " + TotalEnymy;
                Total_Base.text = "/ " + TotalBase;

                if (TotalBase == 0)
                {
                    BASE.SetActive(false);
                }
                break;
            case 15:
                Active_BG(3);
                UI_Controller.Inst.bg.clip = AudioManager.instance.ss_sound[0];
                UI_Controller.Inst.bg.Play();
                UI_Controller.Inst.bg.volume = 0.5f;
                StartCoroutine(BossLevel(20));
                TotalEnymy = 0;
                TotalBase = 0;
                TE.text = "/ " + TotalEnymy;
                Total_Base.text = "/ " + TotalBase;

                if (TotalBase == 0)
                {
                    BASE.SetActive(false);
                }
                break;
            case 16:
                Debug.Log("16nschdvbhsdvdjfbvjhsdvhsdbvhsvhjsvh ");
                Active_BG(2);
                UI_Controller.Inst.bg.clip = AudioManager.instance.ss_sound[2];
                UI_Controller.Inst.bg.Play();
                UI_Controller.Inst.bg.volume = 0.5f;
                StartCoroutine(Enemy1(50, 5, hazards[15], 22, 1,2f,10));
                StartCoroutine(Enemy1(50, 5, hazards[15], 30, 1,2f,10));
                StartCoroutine(Enemy1(50, 20, hazards[16], 32, 1,2f,13));
                StartCoroutine(Enemy1(30, 25, hazards[0], 5, 7,0.5f,25));
                StartCoroutine(Enemy1(30, 30, hazards[1], 0, 7,1f,15));
                StartCoroutine(Enemy1(30, 40, hazards[2], 9, 3,1f,15));
                StartCoroutine(Enemy1(50, 42, hazards[16], 23, 1,2f,13));
                StartCoroutine(Enemy1(5, 45, hazards[14], 21, 8,0.8f,25));
                StartCoroutine(Enemy1(40, 50, hazards[5], 12, 1,1f,25));
                StartCoroutine(Enemy1(40, 55, hazards[5], 14, 1,1f,25));
                StartCoroutine(Enemy1(50, 58, hazards[16], 23, 1,2f,13));
                StartCoroutine(Enemy1(40, 60, hazards[5], 20, 4,2f,20));
                StartCoroutine(Enemy1(30, 65, hazards[14], 7, 7,0.5f,25));
                StartCoroutine(Enemy1(40, 70, hazards[8], 21, 3,1f,25));
                StartCoroutine(Enemy1(40, 75, hazards[1], 5, 5,0.2f,15));
                StartCoroutine(Enemy1(40, 80, hazards[1], 4, 5,0.7f,15));
                StartCoroutine(Enemy1(30, 85, hazards[0], 5, 7,0.5f,25));
                StartCoroutine(Enemy1(10, 90, hazards[6], 10, 5,0.6f,20));
                StartCoroutine(Enemy1(5, 100, hazards[7], 4, 7,0.6f,20));
                StartCoroutine(Enemy1(50, 100, hazards[16], 13, 1,2f,13));
                StartCoroutine(Enemy1(50, 105, hazards[24], 68, 1,2f,15));
                StartCoroutine(Enemy1(50, 105, hazards[24], 69, 1,2f,15));
                StartCoroutine(Enemy1(50, 105, hazards[24], 70, 1,2f,15));
                // This boss call starts at 90 s, before the waves listed for 100 and 105 s, so
                // here the boss arrives while ordinary waves are still scheduled.
                StartCoroutine(Enemy1(30, 90, Boss[16], 55, 1,1f,25));
                TotalEnymy = 75;
                TotalBase = 4;
                TE.text = "/ " + TotalEnymy;
                Total_Base.text = "/ " + TotalBase;

                if (TotalBase == 0)
                {
                    BASE.SetActive(false);
                }
                break;
            case 17:
                Active_BG(5);
                UI_Controller.Inst.bg.clip = AudioManager.instance.ss_sound[2];
                UI_Controller.Inst.bg.Play();
                UI_Controller.Inst.bg.volume = 0.5f;
                StartCoroutine(Enemy1(50, 5, hazards[0], 16, 8,0.6f,15));
                StartCoroutine(Enemy1(50, 15, hazards[1], 5, 5,0.6f, 20));
                StartCoroutine(Enemy1(50, 25, hazards[6], 20, 4,0.6f,22));
                StartCoroutine(Enemy1(50, 25, hazards[16], 23, 1,2f,13));
                StartCoroutine(Enemy1(50, 35, hazards[22], 28, 8,0.6f,20));
                StartCoroutine(Enemy1(40, 45, hazards[5], 12, 1,1f,25));
                StartCoroutine(Enemy1(40, 45, hazards[5], 14, 1,1f,25));
                StartCoroutine(Enemy1(40, 50, hazards[23], 29, 3,1f,25));
                StartCoroutine(Enemy1(50, 50, hazards[16], 71, 1,2f,13));
                StartCoroutine(Enemy1(30, 60, hazards[6], 5, 7,0.5f,20));
                StartCoroutine(Enemy1(10, 65, hazards[5], 3, 1,0.2f,20));
                StartCoroutine(Enemy1(50, 72, hazards[12], 14, 2,1.2f,25));
                StartCoroutine(Enemy1(50, 70, hazards[16], 72, 1,2f,13));
                StartCoroutine(Enemy1(40, 80, hazards[13], 19, 6,0.6f,20));
                StartCoroutine(Enemy1(50, 85, hazards[10], 6, 6,0.6f,18));
                StartCoroutine(Enemy1(30, 95, Boss[5], 30, 1,1f,25));
                TotalEnymy = 40;
                TotalBase = 2;
                TE.text = "/ " + TotalEnymy;
                Total_Base.text = "/ " + TotalBase;

                if (TotalBase == 0)
                {
                    BASE.SetActive(false);
                }
                break;
            case 18:
                Active_BG(1);
            UI_Controller.Inst.bg.clip = AudioManager.instance.ss_sound[3];
            UI_Controller.Inst.bg.Play();
            UI_Controller.Inst.bg.volume = 0.5f;
            StartCoroutine(Enemy1(50, 5, hazards[31], 12, 5,1f,25));
                StartCoroutine(Enemy1(50, 5, hazards[31], 13, 5,1f,25));
                StartCoroutine(Enemy1(50, 5, hazards[31], 14, 5,1f,25));
                StartCoroutine(Enemy1(40, 15, hazards[5], 7, 2,1.5f,25));
                StartCoroutine(Enemy1(50, 20, hazards[16], 23, 1,2f,13));
                StartCoroutine(Enemy1(50, 20, hazards[27], 42, 1,0.6f,15));
                StartCoroutine(Enemy1(50, 20.2f, hazards[27], 43, 1,0.6f,15));
                StartCoroutine(Enemy1(50, 20.4f, hazards[27], 44, 1,0.6f,15));
                StartCoroutine(Enemy1(50, 20.6f, hazards[27], 45, 1,0.6f,15));
                StartCoroutine(Enemy1(50, 20.8f, hazards[27], 46, 1,0.6f,15));
                StartCoroutine(Enemy1(50, 20, hazards[27], 47, 1,0.6f,15));
                StartCoroutine(Enemy1(50, 20.2f, hazards[27], 48, 1,0.6f,15));
                StartCoroutine(Enemy1(50, 20.4f, hazards[27], 49, 1,0.6f,15));
                StartCoroutine(Enemy1(50, 20.6f, hazards[27], 50, 1,0.6f,15));
                StartCoroutine(Enemy1(50, 20.8f, hazards[27], 51, 1,0.6f,15));
                StartCoroutine(Enemy1(50, 35, hazards[34], 21, 3,1f,20));
                StartCoroutine(Enemy1(50, 35, hazards[16], 71, 1,2f,13));
                StartCoroutine(Enemy1(50, 40, hazards[12], 12, 1,1f,20));
                StartCoroutine(Enemy1(50, 40, hazards[12], 13, 1,1f,20));
                StartCoroutine(Enemy1(50, 40, hazards[12], 14, 1,1f,20));
                StartCoroutine(Enemy1(50, 45, hazards[8], 54, 1,1f,15));
                StartCoroutine(Enemy1(50, 45.2f, hazards[8], 55, 1,1f,15));
                StartCoroutine(Enemy1(50, 45.4f, hazards[8], 56, 1,1f,15));
                StartCoroutine(Enemy1(50, 48, hazards[16], 13, 1,2f,13));
                StartCoroutine(Enemy1(35, 50, hazards[2], 20, 8,1f,20));
                StartCoroutine(Enemy1(40, 55, hazards[13], 19, 6,0.6f,20));
                StartCoroutine(Enemy1(40, 55, hazards[10], 18, 6,1f,25));
                StartCoroutine(Enemy1(30, 90, Boss[6], 55, 1,1f,25));
                TotalEnymy = 55;
                TotalBase = 3;
                TE.text = "/ " + TotalEnymy;
                Total_Base.text = "/ " + TotalBase;

                if (TotalBase == 0)
                {
                    BASE.SetActive(false);
                }
                break;
            case 19:
                Active_BG(4);
                UI_Controller.Inst.bg.clip = AudioManager.instance.ss_sound[1];
                UI_Controller.Inst.bg.Play();
                UI_Controller.Inst.bg.volume = 0.5f;
                StartCoroutine(Enemy1(50, 5, hazards[0], 16, 8,0.6f,15));
                StartCoroutine(Enemy1(50, 15, hazards[1], 5, 5,0.6f,20));
                StartCoroutine(Enemy1(50, 25, hazards[6], 20, 8,0.6f,22));
                StartCoroutine(Enemy1(50, 35, hazards[22], 28, 8,0.6f,20));
                StartCoroutine(Enemy1(50, 40, hazards[16], 23, 1,2f,13));
                StartCoroutine(Enemy1(40, 45, hazards[5], 12, 1,1f,25));
                StartCoroutine(Enemy1(40, 45, hazards[5], 14, 1,1f,25));
                StartCoroutine(Enemy1(40, 50, hazards[23], 29, 8,1f,25));
                StartCoroutine(Enemy1(40, 55, hazards[9], 4, 5,0.7f,20));
                StartCoroutine(Enemy1(50, 58, hazards[16], 23, 1,2f,13));
                StartCoroutine(Enemy1(30, 60, hazards[6], 5, 7,0.5f,20));
                StartCoroutine(Enemy1(10, 65, hazards[5], 3, 1,0.2f,20));
                StartCoroutine(Enemy1(50, 72, hazards[12], 14, 2,1.2f,25));
                StartCoroutine(Enemy1(50, 76, hazards[16], 23, 1,2f,13));
                StartCoroutine(Enemy1(40, 80, hazards[13], 19, 6,0.6f,20));
                StartCoroutine(Enemy1(50, 85, hazards[10], 6, 8,0.6f,25));
                StartCoroutine(Enemy1(30, 95, Boss[5], 30, 1,1f,25));
                TotalEnymy = 68;
                TotalBase = 3;
                TE.text = "/ " + TotalEnymy;
                Total_Base.text = "/ " + TotalBase;

                if (TotalBase == 0)
                {
                    BASE.SetActive(false);
                }
                break;
            case 20:
                Active_BG(5);
                UI_Controller.Inst.bg.clip = AudioManager.instance.ss_sound[0];
                UI_Controller.Inst.bg.Play();
                UI_Controller.Inst.bg.volume = 0.5f;
                // The boss level adds two eight-unit waves at 13 and 40 s. The totals stay 0, so
                // the HUD denominators do not count these units.
                StartCoroutine(BossLevel(21));
                StartCoroutine(Enemy1(50, 13, hazards[10], 25, 8, 1f, 15));
                StartCoroutine(Enemy1(50, 40, hazards[10], 26, 8, 1f, 15));
                TotalEnymy = 0;
                TotalBase = 0;
                TE.text = "/ " + TotalEnymy;
                Total_Base.text = "/ " + TotalBase;

                if (TotalBase == 0)
                {
                    BASE.SetActive(false);
                }
                break;
        }
    }

    /// <summary>
    /// Spawns one wave. It waits starttime in scaled time, checks the timecounter gate, then
    /// instantiates hazardCounter copies of the prefab, puts each on spline path path_No at speed
    /// Espeed, and waits spawnwaitenemy between units.
    /// </summary>
    IEnumerator Enemy1(float Wavetime, float starttime, GameObject hazard, int path_No, int hazardCounter,float spawnwaitenemy,int Espeed)
    {
        // Uses scaled time, so pausing with timeScale 0 holds every pending wave until play
        // resumes.
        yield return new WaitForSeconds(starttime);
        // Skips the whole wave if fewer than 2 s of game time have passed since Start. Every call
        // in Level_Generator uses a start delay of 3 s or more, so for example a 5 s delay finds
        // timecounter near 5 and spawns.
        if (timecounter >= 2)
        {

            for (int i = 0; i < hazardCounter; i++)
            {
                // The x coordinate comes from Random.Range with the two integer bounds shown; y is
                // fixed at 54 and z comes from spawnValues. The spline then takes over the unit's
                // movement.
                Vector3 spawnPosition = new Vector3(UnityEngine.Random.Range(198,164), 54, spawnValues.z);
                Quaternion spawnRotation = Quaternion.identity;
                GameObject h = Instantiate(hazard, spawnPosition, spawnRotation);
                // The prefab must carry an SWS.splineMove component. Otherwise GetComponent
                // returns null, this line throws, and the rest of this wave is abandoned.
                h.GetComponent<SWS.splineMove>().speed = Espeed;
                // Looks up the waypoint object by name on every spawn. It must exist and hold an
                // Allpath component whose ALLpathlist covers path_No; the level table uses indices
                // up to 73.
                ap = GameObject.Find("Waypoint Manager");
                h.GetComponent<SWS.splineMove>().pathContainer = ap.GetComponent<Allpath>().ALLpathlist[path_No];
                
                // Gap between units. For example, 8 units at 0.6 s span 4.2 s from the first spawn
                // to the last.
                yield return new WaitForSeconds(spawnwaitenemy);
                // The float comparison is exact, so this branch runs only while timeScale equals
                // 0.2f exactly and gameover is true; it then shows the restart prompt and freezes
                // time at 0.
                if (gameover && Time.timeScale == 0.2f)
                {
                    restarttext.text = "Presss 'R' to Restart!";
                    Time.timeScale = 0;
                }
            }

            yield return new WaitForSecondsRealtime(Wavetime);
        }

    }
    /// <summary>
    /// Repeats Enemy1's spawning steps with the same parameters and the same timecounter gate;
    /// nothing in the body sets units apart as bases.
    /// </summary>
    IEnumerator Base_Station(float Wavetime, float starttime, GameObject hazard, int path_No, int hazardCounter, float spawnwaitenemy, int Espeed)
    {
        yield return new WaitForSeconds(starttime);
        if (timecounter >= 2)
        {

            for (int i = 0; i < hazardCounter; i++)
            {
                Vector3 spawnPosition = new Vector3(UnityEngine.Random.Range(198, 164), 54, spawnValues.z);
                Quaternion spawnRotation = Quaternion.identity;
                GameObject h = Instantiate(hazard, spawnPosition, spawnRotation);
                h.GetComponent<SWS.splineMove>().speed = Espeed;
                ap = GameObject.Find("Waypoint Manager");
                h.GetComponent<SWS.splineMove>().pathContainer = ap.GetComponent<Allpath>().ALLpathlist[path_No];

                yield return new WaitForSeconds(spawnwaitenemy);
                if (gameover && Time.timeScale == 0.2f)
                {
                    restarttext.text = "Presss 'R' to Restart!";
                    Time.timeScale = 0;
                }
            }

            yield return new WaitForSecondsRealtime(Wavetime);
        }

    }
    /// <summary>
    /// Loops forever until stopped or until this object is destroyed. Each cycle waits starttime,
    /// spawns five random Ship prefabs at this controller's transform 5 s apart, then waits
    /// Wavetime in real time.
    /// </summary>
    IEnumerator ship(float Wavetime, float starttime)
    {
        while (true)
        {
            yield return new WaitForSeconds(starttime);
            if (timecounter >= 2)
            {

                for (int i = 0; i < 5; i++)
                {
                    // The integer Random.Range excludes its upper bound, so any index from 0 to
                    // Ship.Length - 1 can be picked. An empty Ship array makes the index 0 and the
                    // lookup throws.
                    GameObject Enemyship = Ship[UnityEngine.Random.Range(0, Ship.Length)];
                    GameObject h = Instantiate(Enemyship, transform.position, transform.localRotation);
                    yield return new WaitForSeconds(5);
                    if (gameover && Time.timeScale == 0.2f)
                    {
                        restarttext.text = "Presss 'R' to Restart!";
                        Time.timeScale = 0;
                    }
                }

                yield return new WaitForSecondsRealtime(Wavetime);
            }
        }

    }

    /// <summary>
    /// Spawns the boss-level prefab hazards[no] once. Unlike Enemy1 it has no timecounter gate and
    /// sets no path or speed.
    /// </summary>
    IEnumerator BossLevel(int no)
    {
        // A zero-second wait still yields, so the instantiation happens on a later frame, after
        // Start has returned.
        yield return new WaitForSeconds(0);
        // Instantiate with only the original keeps the prefab's own position and rotation, so
        // where the boss appears and how it moves come from the prefab.
        Instantiate(hazards[no]);
    }


    /// <summary>
    /// Handles the pause key, refreshes the kill and base counters in the HUD, and advances the
    /// game clock each frame.
    /// </summary>
    void Update()
    {
        // Escape opens the pause menu only while neither end panel is showing, so it cannot pause
        // over the game-over or level-complete screen.
        if(Input.GetKeyDown(KeyCode.Escape) && GameOverscreen.active==false && levelcomplete.active == false)
        {
            Pause.inst.OnPause();
        }
        // Concatenating with string.Empty turns the integer counters into text. Copying them every
        // frame means any change to them shows up without a separate refresh call.
        DE.text = string.Empty + Destroyenymy;
        Destroy_Base.text = string.Empty + DestryoBase;
        // Scaled deltaTime stops this clock while timeScale is 0 and slows it to a fifth at 0.2.
        timecounter += Time.deltaTime;

        UpdateScore();

    }
    /// <summary>
    /// Turns on one background by index. The index must fall within LevelBG, or the lookup throws.
    /// </summary>
    public void Active_BG(int i)
    {
        LevelBG[i].SetActive(true);
    }
    /// <summary>
    /// Starts the failure sequence: switch music, play the failure sound, then show the game-over
    /// screen after a delay.
    /// </summary>
    public void GameOver()
    {
        Answers.LogCustom("Game Over");
        // The volume is dropped to 0 before the clip change and raised to 0.8 after Play, so the
        // new clip starts at the higher level.
        UI_Controller.Inst.bg.volume = 0;
        UI_Controller.Inst.bg.clip = AudioManager.instance.ss_sound[4];
        UI_Controller.Inst.bg.Play();
        UI_Controller.Inst.bg.volume = 0.8f;
        AudioManager.instance.PlayOneShotClip(AudioManager.instance.Mission_Faild);
        StartCoroutine(waitOver());
    }
    IEnumerator waitOver()
    {
        // Scaled wait, so the panel and ad appear only if timeScale stays above 0 for 2 game
        // seconds.
        yield return new WaitForSeconds(2);
        GameOverscreen.SetActive(true);
        // The interstitial is requested after the game-over panel is activated, so the panel is
        // already in place beneath the ad.
        AdmobController.instance.ShowInterstitial();

    }
    /// <summary>
    /// Button handler. LevelComplete has already advanced DDOL.Inst.Current_Level, so this sets
    /// Open_Level on the persistent DDOL object and returns to the Menu scene.
    /// </summary>
    public void NextLevel()
    {
        AdmobController.instance.HideBanner();
        AudioManager.instance.PlayOneShotClip(AudioManager.instance.SFX_ButtonClick);
        DDOL.Inst.Open_Level = true;
        SceneManager.LoadScene("Menu");

    }
    /// <summary>
    /// Returns to the Menu scene with the menu music at 0.5 volume.
    /// </summary>
    public void OnHome()
    {
        AdmobController.instance.HideBanner();
        AudioManager.instance.PlayOneShotClip(AudioManager.instance.SFX_ButtonClick);
        // Restores normal speed, because timeScale is global and would otherwise carry a pause
        // into the Menu scene.
        Time.timeScale = 1;
        UI_Controller.Inst.bg.clip = AudioManager.instance.ss_sound[4];
        UI_Controller.Inst.bg.Play();
        UI_Controller.Inst.bg.volume = 0.5f;
        SceneManager.LoadScene("Menu");
        
    }
    /// <summary>
    /// Records a win. It switches the music, starts the exit animation, advances the level, raises
    /// the saved progress if needed, and adds this run's score to the coin total.
    /// </summary>
    public void LevelComplete()
    {
        UI_Controller.Inst.bg.clip = AudioManager.instance.ss_sound[4];
        UI_Controller.Inst.bg.Play();
        UI_Controller.Inst.bg.volume = 0.5f;
        Answers.LogCustom("Level Complete");
        // The coroutine reads no level number, so starting it before Current_Level is incremented
        // does not change what it does.
        StartCoroutine(Level_Complete_Anim());
        // Completing level 3 makes Current_Level 4. A saved CurrentLevel of 3 or 4 is then set to
        // 4, while a saved value of 6 is left unchanged, so progress never moves backwards.
        DDOL.Inst.Current_Level++;
        if (PlayerPrefs.GetInt("CurrentLevel") <= DDOL.Inst.Current_Level)
        {
            PlayerPrefs.SetInt("CurrentLevel", DDOL.Inst.Current_Level);
        }
        // Adds the score gathered through AddScore to the stored coin total; an unsaved Coin key
        // reads as 0.
        int coin = PlayerPrefs.GetInt("Coin");
        coin = coin + score;
        PlayerPrefs.SetInt("Coin", coin);


    }
    /// <summary>
    /// Plays the win sequence after 2 s: the player flies forward, the panel appears, an
    /// interstitial shows, and the mission rewards are paid out and displayed.
    /// </summary>
    internal IEnumerator Level_Complete_Anim()
    {
        yield return new WaitForSeconds(2);
        // Target is 100 units ahead on z from the player's current position; PlayerController.Inst
        // must exist at this point.
        float targetZ = PlayerController.Inst.gameObject.transform.position.z;

        targetZ = targetZ + 100;

        // iTween moves the player to that z over 10 s. The panel opens 3 s into the move, so the
        // flight continues behind it.
        iTween.MoveTo(PlayerController.Inst.gameObject, iTween.Hash("z", targetZ, "time", 10f));
        yield return new WaitForSeconds(3);
        levelcomplete.SetActive(true);

        AdmobController.instance.ShowInterstitial();
        AudioManager.instance.PlayOneShotClip(AudioManager.instance.Mission_Complete);
        // Mission reward amounts are read from PlayerPrefs and default to 0 when unset; each one
        // is added to its matching running total.
        int M_C = PlayerPrefs.GetInt("Mission_Coin");
        int M_N = PlayerPrefs.GetInt("Mission_Nuts");
        int M_S = PlayerPrefs.GetInt("Mission_settings");
        int Coin = PlayerPrefs.GetInt("Coin");
        Coin = Coin + M_C;
        PlayerPrefs.SetInt("Coin",Coin);
        Debug.Log("M.C="+M_C);

        int SN = PlayerPrefs.GetInt("Nuts");
        SN = SN + M_N;
        PlayerPrefs.SetInt("Nuts", SN);


        int SS = PlayerPrefs.GetInt("Setting");
        SS = SS + M_S;
        PlayerPrefs.SetInt("Setting", SS);


        // Shows the three rewards that were just added, in the element order listed on
        // GameCompleteText.
        GameCompleteText[0].text = M_N.ToString();
        GameCompleteText[1].text = M_C.ToString();
        GameCompleteText[2].text = M_S.ToString();
      
    }
    /// <summary>
    /// Repeats the forward flight of Level_Complete_Anim and then activates the levelcomplete
    /// panel, without the ad, sound or reward steps.
    /// </summary>
    internal IEnumerator Level_Faild_Anim()
    {
        yield return new WaitForSeconds(2);
        float targetZ = PlayerController.Inst.gameObject.transform.position.z;

        targetZ = targetZ + 100;

        iTween.MoveTo(PlayerController.Inst.gameObject, iTween.Hash("z", targetZ, "time", 10f));
        Debug.Log("Name OF Ship---" + PlayerController.Inst.gameObject.name);
        yield return new WaitForSeconds(3);
        levelcomplete.SetActive(true);
    }
    /// <summary>
    /// Runs the same steps as NextLevel. DDOL.Inst.Current_Level is not changed here, and only
    /// LevelComplete increments it in this class, so after a failed run it still holds the level
    /// just played.
    /// </summary>
    public void RestartGame()
    {

        AdmobController.instance.HideBanner();
        AudioManager.instance.PlayOneShotClip(AudioManager.instance.SFX_ButtonClick);
        DDOL.Inst.Open_Level = true;
        SceneManager.LoadScene("Menu");
    }
    /// <summary>
    /// Adds the given amount, which may be negative, to score and writes the new total into both
    /// score texts right away.
    /// </summary>
    public void AddScore(int newscorevalue)
    {
        score += newscorevalue;
        Debug.Log("Score and New Score Value" + score + "****" + newscorevalue);
        GameOverTextFinal.text = string.Empty + score;
        scoretext.text = string.Empty + score;
    }

    void UpdateScore()
    {
    }
}
