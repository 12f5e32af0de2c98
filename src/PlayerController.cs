/*
 * Drives the player ship: FixedUpdate moves it toward the held pointer within the Boundary limits,
 * Update fires on a fire_rate clock and runs the timed power-ups, and trigger callbacks collect
 * pickups. Power-up stock is kept in PlayerPrefs under keys such as Protection_Power,
 * Magnet_power, BullatPower, SpiralBullat, Snak and RocketPower. Pickups add to that stock, the
 * button methods spend one unit to set an active flag, and Update counts each active flag down
 * through a UI fill image before clearing it. Awake must run before anything reads Inst or the
 * shield object.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.EventSystems;
using UnityEngine.UI;
using DG.Tweening;
using Random = UnityEngine.Random;

public class PlayerController : MonoBehaviour
{
    /// <summary>
    /// Set in Awake, so the last PlayerController to wake replaces any earlier one.
    /// </summary>
    public static PlayerController Inst;
    public Animator PlayerAni;
    public UnityEngine.Transform[] target;
    private AudioSource ap;
    private Rigidbody rb;
    public Boundary br;
    public float speed;
    public float tilt;
    public Transform Shotspawn;
    public GameObject bolt;
    public GameObject Laser;
    public GameObject Cube;
    public Transform[] Shotspawns;
    public float fire_rate;

    /// <summary>
    /// Shield object loaded in Awake and kept on the player by Update; it is visible only while
    /// protection is true.
    /// </summary>
    private GameObject protect;
    /// <summary>
    /// The object tagged Player, found in Awake; it parents the shield and gates the fire sound.
    /// </summary>
    private GameObject pr;
    /// <summary>
    /// Time.time after which the next volley may fire; Update moves it forward by fire_rate at each
    /// shot.
    /// </summary>
    public float next_fire;
    /// <summary>
    /// Set by a Triple pickup and cleared by a LaserPower pickup, so the two modes exclude each
    /// other.
    /// </summary>
    private bool power;
    private float timer;
    /// <summary>
    /// M_Timer, B_timer, S_timer and SN_time count down the magnet, bullet, spiral and snake powers
    /// like timer does for the shield, at 10 units per second; R_time grows at 120 per second for
    /// the rocket fill.
    /// </summary>
    private float M_Timer;
    private float B_timer;
    private float S_timer;
    private float SN_time;
    private float R_time;
    /// <summary>
    /// Guard so that Update starts Laseronoff only once; the coroutine sets it on entry and clears
    /// it when the laser turns off.
    /// </summary>
    private bool laserpower;
    private bool laserswitch;
    private bool protection;
    /// <summary>
    /// Active flags: a button method sets one after spending a stored unit, and Update clears it
    /// once its fill image is full.
    /// </summary>
    public bool Magnet;
    public bool Bullatbool;
    public bool Spiralbool;
    public bool Snakbool;
    public bool Rocketbool;

    [Header("Protect Power")]
    public int Protection_Power;
    public Text Powertext;
    public Image ProtectImage;

    [Header("Magnet Power")]
    public Image MegnateTimer;
    public int Magnet_power;
    public Text MagnetText;

    [Header("Bullat Power")]
    public Image BullatPowerImag;
    public int BullatPower;
    public Text BullatText;
    [Header("Spiral Bullat")]
    public Image SpiralImag;
    public int SpiralPower;
    public Text SpiralText;

    [Header("Snak Power")]
    public Image SnakImag;
    public int SnakPower;
    public Text SnakText;
    public GameObject RocketShootSnak;


    public GameObject P1, P2, P3;
    [Header("Rocket Power")]
    public Image RocketImg;
    public int RocketPower;
    public Text RocketText;
    public GameObject Rocket;
    public Transform[] R_tra;
    public Transform RocketTra;

    [Header("All Bolt Effect")]

    public GameObject[] ALLBolt;
    [Header("ALL Power Bolt")]
    public GameObject[] PowerBolt;
    /// <summary>
    /// Spawn points for the bullet-power volley; fss serves both the spiral and the snake volleys.
    /// </summary>
    public Transform[] fs;
    public Transform[] fss;
    private void Awake()
    {
        Inst = this;

        // The shield starts hidden, because protection is false until Power runs.
        protect = (GameObject)Instantiate(Resources.Load("a/Protect"));
        protect.SetActive(protection);
        pr = GameObject.FindGameObjectWithTag("Player");
        rb = GetComponent<Rigidbody>();
        ap = GetComponent<AudioSource>();
    }
    void Start()
    {
        ap.volume = PlayerPrefs.GetFloat("value");
        // GetInt returns 0 for a missing key, so on the first run the shield, rocket and bullet
        // stocks are seeded with 2 each, and the flag is set to 1 so that seeding does not repeat.
        if (PlayerPrefs.GetInt("Your_String") == 0)
        {
            PlayerPrefs.SetInt("Protection_Power", 2);
            PlayerPrefs.SetInt("RocketPower", 2);
            PlayerPrefs.SetInt("BullatPower", 2);
            PlayerPrefs.SetInt("Your_String", 1);
        }

        // Only these three counters are shown here; Update refreshes all six every frame.
        int Pot = PlayerPrefs.GetInt("Protection_Power");
        Powertext.text = Pot.ToString();
        int BP = PlayerPrefs.GetInt("BullatPower");
        BullatText.text = BP.ToString();
        int RP = PlayerPrefs.GetInt("RocketPower");
        RocketText.text = RP.ToString();
    }

    /// <summary>
    /// Each pickup tag raises its saved stock by one. The checks are separate ifs, but a collider
    /// carries a single tag, so at most one branch runs.
    /// </summary>
    void OnTriggerEnter(Collider other)
    {
        // Triple and LaserPower switch each other off, so only the more recent of the two stays
        // set.
        if (other.CompareTag("Triple"))
        {
            laserpower = false;
            power = true;
        }
        if (other.CompareTag("LaserPower"))
        {
            power = false;
            laserpower = true;
        }
        if (other.CompareTag("ProtectPower"))
        {
            // The stock is read from PlayerPrefs rather than from the field, so the saved count is
            // what gets raised; for example, a saved 2 becomes 3.
            int Pot = PlayerPrefs.GetInt("Protection_Power");
            Protection_Power = Pot + 1;
            PlayerPrefs.SetInt("Protection_Power", Protection_Power);

        }
        if (other.CompareTag("Megnet"))
        {
            AudioManager.instance.PlayOneShotClip(AudioManager.instance.Power1);
            // Magnate runs before the increment, so it only activates when a stock of at least 1
            // was already saved; the new unit is added to the saved stock that is left.
            Magnate();
            Magnet_power = PlayerPrefs.GetInt("Magnet_power") + 1;
            PlayerPrefs.SetInt("Magnet_power", Magnet_power);
            M_Timer = 0;
        }
        if (other.CompareTag("BullatPower"))
        {
            AudioManager.instance.PlayOneShotClip(AudioManager.instance.Power2);
            int BP = PlayerPrefs.GetInt("BullatPower");
            BullatPower = BP + 1;
            PlayerPrefs.SetInt("BullatPower", BullatPower);
        }

        if (other.CompareTag("Bettry"))
        {
            AudioManager.instance.PlayOneShotClip(AudioManager.instance.Health);
            // Refills the health bar and stores 100 as the saved current health.
            GetComponent<Healthbar>().Health.value = 100;
            PlayerPrefs.SetInt("CurrentHealth", 100);

        }
        if (other.CompareTag("SpiralBullat"))
        {
            AudioManager.instance.PlayOneShotClip(AudioManager.instance.Power3);
            // As with the magnet, the effect starts from any existing stock before the new unit is
            // added, so a spiral pickup with an empty stock only stores one unit.
            SpiralPowerBtn();
            SpiralPower = PlayerPrefs.GetInt("SpiralBullat") + 1;
            PlayerPrefs.SetInt("SpiralBullat", SpiralPower);

        }
        if (other.CompareTag("Snak"))
        {
            AudioManager.instance.PlayOneShotClip(AudioManager.instance.Power2);
            // Same order as the spiral pickup: activate from existing stock first, then add the
            // picked-up unit.
            SnakPowerBtn();
            SnakPower = PlayerPrefs.GetInt("Snak") + 1;
            PlayerPrefs.SetInt("Snak", SnakPower);

        }
        if (other.CompareTag("Rocket"))
        {
            AudioManager.instance.PlayOneShotClip(AudioManager.instance.Power2);
            int BP = PlayerPrefs.GetInt("RocketPower");
            RocketPower = BP + 1;
            PlayerPrefs.SetInt("RocketPower", RocketPower);
        }
    }
    private void OnTriggerStay(Collider other)
    {
        // Matched by object name, which Instantiate gives the (Clone) suffix. While the player
        // stays inside, the station's HEalth_Func is called every physics step with the player
        // position.
        if (other.name == "Base_Station(Clone)")
        {
            other.gameObject.GetComponent<Base_Station_Health>().HEalth_Func(this.transform.position);
        }
    }
    private void OnTriggerExit(Collider other)
    {
        // Leaving the station resets its progress value, empties its fill image and clears its
        // line.
        if (other.name == "Base_Station(Clone)")
        {
            other.gameObject.GetComponent<Base_Station_Health>().Start_v = 0;
            other.gameObject.GetComponent<Base_Station_Health>().Health.fillAmount = 0;
            other.gameObject.GetComponent<LineRenderer>().positionCount = 0;
        }
    }

    private IEnumerator Laseronoff()
    {
        // Set before the check so that Update does not start a second copy while this one waits.
        laserswitch = true;
        if (laserpower && !power)
        {
            ap.Play();
            Laser.SetActive(true);
            Cube.SetActive(true);
            // The laser and its cube stay on for five seconds; then laserpower is cleared, so
            // another pickup is needed.
            yield return new WaitForSeconds(5);
            Laser.SetActive(false);
            Cube.SetActive(false);
            laserpower = false;
            laserswitch = false;
        }
    }
    /// <summary>
    /// Spends one stored magnet unit and turns the magnet on. It does nothing when the stock is
    /// below 1 or the magnet is already on, so presses during an active magnet cost nothing.
    /// </summary>
    public void Magnate()
    {
        int Helper = PlayerPrefs.GetInt("Magnet_power");
        if (Helper >= 1 && Magnet == false)
        {
            Helper--;
            PlayerPrefs.SetInt("Magnet_power", Helper);
            Magnet = true;
        }

    }
    /// <summary>
    /// Same spend-one rule as Magnate, and it also shows the shield object.
    /// </summary>
    public void Power()
    {
        int Helper = PlayerPrefs.GetInt("Protection_Power");
        if (Helper >= 1 && protection == false)
        {
            Helper--;
            PlayerPrefs.SetInt("Protection_Power", Helper);
            protect.SetActive(true);
            protection = true;
        }
    }
    public void BullatPowerBtn()
    {
        int Helper = PlayerPrefs.GetInt("BullatPower");
        if (Helper >= 1 && Bullatbool == false)
        {
            Helper--;
            PlayerPrefs.SetInt("BullatPower", Helper);
            Bullatbool = true;
        }

    }
    public void SpiralPowerBtn()
    {
        int Helper = PlayerPrefs.GetInt("SpiralBullat");
        if (Helper >= 1 && Spiralbool == false)
        {
            Helper--;
            PlayerPrefs.SetInt("SpiralBullat", Helper);
            Spiralbool = true;
        }

    }
    public void SnakPowerBtn()
    {
        int Helper = PlayerPrefs.GetInt("Snak");
        if (Helper >= 1 && Snakbool == false)
        {
            Helper--;
            PlayerPrefs.SetInt("Snak", Helper);
            Snakbool = true;
        }

    }

    /// <summary>
    /// Unlike the other buttons there is no active-flag check, and the rocket sound plays even with
    /// no stock. The next Update fires the rockets and clears Rocketbool.
    /// </summary>
    public void RocketPowerBtn()
    {
        AudioManager.instance.PlayOneShotClip(AudioManager.instance.Rocket);
        int Helper = PlayerPrefs.GetInt("RocketPower");
        if (Helper >= 1)
        {
            Rocketbool = true;
            Helper--;
            PlayerPrefs.SetInt("RocketPower", Helper);
        }
    }
    void Update()
    {
        // Counters are re-read from PlayerPrefs every frame, so any change to the saved stock
        // shows on the next frame.
        int Pot = PlayerPrefs.GetInt("Protection_Power");
        Powertext.text = Pot.ToString();
        int MP = PlayerPrefs.GetInt("Magnet_power");
        MagnetText.text = MP.ToString();
        int BP = PlayerPrefs.GetInt("BullatPower");
        BullatText.text = BP.ToString();
        int SP = PlayerPrefs.GetInt("SpiralBullat");
        SpiralText.text = SP.ToString();
        int Sn = PlayerPrefs.GetInt("Snak");
        SnakText.text = Sn.ToString();
        int RP = PlayerPrefs.GetInt("RocketPower");
        RocketText.text = RP.ToString();

        // Keeps the shield at the player's position with a fixed 0.2 scale, whether or not it is
        // visible.
        protect.transform.SetParent(pr.transform);
        protect.transform.position = pr.transform.position;
        protect.transform.localScale = new Vector3(0.2f, 0.2f, 0.2f);
        if (protection)
        {
            // At 10 units per second, timer/100 climbs from 0 to 1 over about 10 seconds; when the
            // fill reads exactly 1, the shield hides and the timer restarts at 0.
            timer += Time.deltaTime * 10;
            ProtectImage.GetComponent<Image>().fillAmount = timer / 100;
            if (ProtectImage.GetComponent<Image>().fillAmount == 1)
            {
                protect.SetActive(false);
                protection = false;
                timer = 0f;
            }
        }
        if (Magnet)
        {
            M_Timer += Time.deltaTime * 10;

            MegnateTimer.GetComponent<Image>().fillAmount = M_Timer / 100;

            if (MegnateTimer.GetComponent<Image>().fillAmount == 1)
            {
                M_Timer = 0;
                Magnet = false;
            }
        }
        if (Bullatbool)
        {
            B_timer += Time.deltaTime * 10;
            BullatPowerImag.GetComponent<Image>().fillAmount = B_timer / 100;
            if (BullatPowerImag.GetComponent<Image>().fillAmount == 1)
            {
                B_timer = 0;
                Bullatbool = false;
            }
        }
        if (Spiralbool)
        {
            S_timer += Time.deltaTime * 10;
            SpiralImag.GetComponent<Image>().fillAmount = S_timer / 100;
            if (SpiralImag.GetComponent<Image>().fillAmount == 1)
            {
                S_timer = 0;
                Spiralbool = false;

            }
        }
        if (Snakbool)
        {
            SN_time += Time.deltaTime * 10;
            SnakImag.GetComponent<Image>().fillAmount = SN_time / 100;
            if (SnakImag.GetComponent<Image>().fillAmount == 1)
            {
                SN_time = 0;
                Snakbool = false;
                // Ending the snake power also stops the shot routine that its volleys started.
                RocketShootSnak.GetComponent<UbhShotCtrl>().StopShotRoutine();
            }
        }
        if (Rocketbool)
        {
            // This fill grows at 120 per second, but the rocket block later in the same frame
            // clears Rocketbool and sets the fill to 1.
            R_time += Time.deltaTime * 120;
            RocketImg.GetComponent<Image>().fillAmount = R_time / 100;
            if (RocketImg.GetComponent<Image>().fillAmount == 1)
            {

            }
        }

        //laser
        if (!laserswitch && laserpower)
        {
            // Runs only when no laser coroutine is active.
            StartCoroutine(Laseronoff());
        }
        // With fire_rate 0.25, a volley is allowed at most every quarter second. next_fire is set
        // from the current time, so a long frame does not produce catch-up shots.
        if (Time.time > next_fire)
        {
            next_fire = Time.time + fire_rate;
            // The fire clip plays only while the player object is active and neither the game-over
            // nor the level-complete screen is shown; the AudioSource below still plays at every
            // tick.
            if (pr.active && !GameControllerFinal.Inst.GameOverscreen.active && !GameControllerFinal.Inst.levelcomplete.active)
            {
                Debug.Log("**********************" + pr.active + !GameControllerFinal.Inst.GameOverscreen.active + !GameControllerFinal.Inst.levelcomplete.active);
                AudioManager.instance.PlayOneShotClip(AudioManager.instance.Fire[0]);
            }

            if (power == false && !laserpower)
            {
            }
            // Volleys are chosen by priority: bullet power, then spiral, then snake, then the
            // normal ship volley.
            if (Bullatbool)
            {
                foreach (Transform t in fs)
                {
                    Instantiate(PowerBolt[0], t.transform.position, t.transform.rotation);
                }
                Debug.Log("****");
            }
            else if (Spiralbool)
            {
                foreach (Transform t in fss)
                {
                    Instantiate(PowerBolt[1], t.transform.position, t.transform.rotation);
                }
            }
            else
             if (Snakbool)
            {
                foreach (Transform t in fss)
                {
                    // StartShotRoutine is called once for each fss point on every snake volley.
                    RocketShootSnak.GetComponent<UbhShotCtrl>().StartShotRoutine();
                    Instantiate(PowerBolt[3], t.transform.position, t.transform.rotation);
                }
            }
            else
            {
                // The ship volley depends on the value saved under PurchasedShip plus the
                // CurrentShip name: values 0 to 2 fire two bolts, 3 fires three, and any other
                // value falls back to two.
                switch (PlayerPrefs.GetInt("PurchasedShip" + PlayerPrefs.GetString("CurrentShip")))
                {
                    case 0:
                        Handle_Bullet(40, 1);
                        break;

                    case 1:
                        Handle_Bullet(40, 1);
                        break;

                    case 2:
                        Handle_Bullet(50, 1);
                        break;

                    case 3:
                        Handle_Bullet(1000, 2);
                        break;
                    default:
                        Debug.Log("DEfault");
                        Handle_Bullet(1, 1);
                        break;
                }
            }
            ap.Play();
        }
        //MiddleRocket
        if (Rocketbool)
        {

            // Fires one rocket at RocketTra and five pairs behind it. Pair i sits 5*i to either
            // side and 5*i back, for example x±5, z-5 for i=1 and x±25, z-25 for i=5, making a V
            // of 11 rockets.
            Instantiate(Rocket, RocketTra.position, RocketTra.rotation);
            float rocketX = RocketTra.position.x;
            float rocketZ = RocketTra.position.z;
            for (int i = 1; i <= 5; i++)
            {
                rocketZ -= 5;
                Vector3 Left = new Vector3(rocketX - 5 * i, RocketTra.position.y, rocketZ);
                Instantiate(Rocket, Left, RocketTra.rotation);
                Vector3 Right = new Vector3(rocketX + 5 * i, RocketTra.position.y, rocketZ);
                Instantiate(Rocket, Right, RocketTra.rotation);
            }
            // Clearing the flag here means one button press fires exactly one V, in the next
            // Update that runs.
            R_time = 0f;
            Rocketbool = false;
            RocketImg.GetComponent<Image>().fillAmount = 1f;
        }

    }
    /// <summary>
    /// Fires the normal ship volley from pooled PlayerBolt objects, placing each at a Shotspawns
    /// point and activating it; when the pool returns null, that bolt is skipped.
    /// </summary>
    public void Handle_Bullet(int spped, int n)
    {
        switch (n)
        {
            // n=1 uses Shotspawns[2] and [3]; n=2 adds [4]; n=3 uses [5] once and [6] twice, so
            // that case needs at least seven entries.
            case 1:
                GameObject Bolt = ObjectPooler.SharedInstance.GetPooledObject("PlayerBolt");
                if (Bolt != null)
                {
                    Bolt.transform.position = Shotspawns[2].position;
                    Bolt.SetActive(true);
                }

                GameObject Bolt1 = ObjectPooler.SharedInstance.GetPooledObject("PlayerBolt");
                if (Bolt1 != null)
                {
                    Bolt1.transform.position = Shotspawns[3].position;
                    Bolt1.SetActive(true);
                }
                break;

            case 2:
                GameObject Bolt2 = ObjectPooler.SharedInstance.GetPooledObject("PlayerBolt");
                if (Bolt2 != null)
                {
                    Bolt2.transform.position = Shotspawns[2].position;
                    Bolt2.SetActive(true);
                }

                GameObject Bolt3 = ObjectPooler.SharedInstance.GetPooledObject("PlayerBolt");
                if (Bolt3 != null)
                {
                    Bolt3.transform.position = Shotspawns[3].position;
                    Bolt3.SetActive(true);
                }

                GameObject Bolt4 = ObjectPooler.SharedInstance.GetPooledObject("PlayerBolt");
                if (Bolt4 != null)
                {
                    Bolt4.transform.position = Shotspawns[4].position;
                    Bolt4.SetActive(true);
                }
                break;
            case 3:
                GameObject Bolt5 = ObjectPooler.SharedInstance.GetPooledObject("PlayerBolt");
                if (Bolt5 != null)
                {
                    Bolt5.transform.position = Shotspawns[5].position;
                    Bolt5.SetActive(true);
                }

                GameObject Bolt6 = ObjectPooler.SharedInstance.GetPooledObject("PlayerBolt");
                if (Bolt6 != null)
                {
                    Bolt6.transform.position = Shotspawns[6].position;
                    Bolt6.SetActive(true);
                }

                GameObject Bolt7 = ObjectPooler.SharedInstance.GetPooledObject("PlayerBolt");
                if (Bolt7 != null)
                {
                    Bolt7.transform.position = Shotspawns[6].position;
                    Bolt7.SetActive(true);
                }
                break;

            case 4:
                break;
        }

    }
    IEnumerator WaitRocket()
    {
        yield return new WaitForSeconds(5f);
    }

    void FixedUpdate()
    {
        // While Fire1 is held, the ship eases toward the pointer's world point on the camera's
        // near plane.
        if (Input.GetButton("Fire1"))
        {
            Vector3 pos = Input.mousePosition;
            pos.z = Camera.main.nearClipPlane;
            Vector3 m = Camera.main.ScreenToWorldPoint(pos);
            // Touches on UI elements do not move the ship.
            if (!IsPointerOverUIObject())
            {
                // The lerp factor is Time.deltaTime*speed; with a 0.02 step and a speed of 10, the
                // ship closes 20% of the gap each step. The height is then pinned at 54, and x and
                // z are clamped to the boundary.
                rb.position = Vector3.Lerp(transform.position, m, Time.deltaTime * speed);
                rb.position = new Vector3(Mathf.Clamp(rb.position.x, br.xmin, br.xmax), 54f, Mathf.Clamp(rb.position.z, br.zmin, br.zmax));
                rb.rotation = Quaternion.Euler(0, 0, rb.velocity.x * -tilt);
            }
        }
    }

    private bool IsPointerOverUIObject()
    {
        // Raycasts the current pointer position against every UI raycaster, and any hit counts as
        // being over UI.
        PointerEventData eventDataCurrentPosition = new PointerEventData(EventSystem.current);
        eventDataCurrentPosition.position = new Vector2(Input.mousePosition.x, Input.mousePosition.y);
        List<RaycastResult> results = new List<RaycastResult>();
        EventSystem.current.RaycastAll(eventDataCurrentPosition, results);
        return results.Count > 0;
    }

}// Class End-
