/*
 * Runs the main menu: on first run it seeds default balances in PlayerPrefs, and every frame it
 * copies those balances into the shop and menu texts. Handlers wired in OnEnable sell settings,
 * nuts, fuel and power-ups for coins. Each one deducts the price only when the coin balance covers
 * it, writes the new amounts back and starts waitAnim, or shows a not-enough-coins toast. Ship and
 * backup buttons copy their child's sprite and rotation into the backup1, backup2 and backup3
 * preview images. OpenLevel records the chosen level and its mission targets before OnPlay spends
 * 100 fuel and loads the Game scene.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;
using DG.Tweening;
using UnityEngine.SceneManagement;
using UnityEngine.Purchasing;

public class UI_Controller : MonoBehaviour {

	/// <summary>
	/// Assigned in Awake, so another script can reach this component from its own Start onward;
	/// each Awake on another instance overwrites it.
	/// </summary>
	public static UI_Controller Inst;

	public Text Upgrade;


	[Header("BackUp")]
	public GameObject backup1;
	public GameObject backup2;
	public GameObject backup3;

	[Header("PlayerShip")]
	public Button b1,b2,b3,b4,b5;

	[Header("Left Backup")]
	public Button l1, l2, l3, l4;

	[Header("Right Backup")]
	public Button r1, r2, r3, r4;

	[Header("BackUp Sprite")]
	public Image[] LBS;
	public Image[] RBS;
	public Image[] PS;

	[Header("Setting_Shop")]
	public Button[] S_S;

	[Header("Nuts_Shop")]
	public Button[] Shop_N;

	[Header("Fuel_Shop")]
	public Button[] Fuel_F;

	[Header("power_Shop")]
	public Button[] PP_P;
    
    [Header("Inst Shop")]
    public Button[] Inst_Shop;

    [Space(10)]
	public GameObject PlayScreen;
	public GameObject ShopPannle;
	public GameObject ShopBtn;

	public Image M_Check, M_Uncheck, L_Check, L_UnCheck, B_Check, B_Unchack;
	public Image Mission1_Check, Mission2_Check,Mission3_Check;

	public Text LevelText, Coin_Text, Mission_Coin, Mission_Nuts, Mission_settings, Charge, ATK, HP, ShopNuts, Shopsettings, ShopLife, R_Backup_Text, L_Backup_Text;
	int shipPrice;

	public Sprite F,N,S,C,PPP1,RRR1,WWW1;

	public GameObject Level_Screen, Info;
	/// <summary>
	/// One object per backup slot: L_Backup and R_Backup activate only the entry at the clicked
	/// index, and CloasePannel deactivates all of them.
	/// </summary>
	public GameObject[] fackBackup;
	internal int Coin;

	/// <summary>
	/// Base mission rewards; OpenLevel adds a per-level amount to each of them.
	/// </summary>
	public int Start_coin = 490, Start_Nuts = 45, Start_setting = 490;
	public bool isLoad = false;
	public GameObject Loading;
    public GameObject[] RandomGift;

    public GameObject NotEnoughcoin,NEC1;

	[Space(10)]
	[Header("Audio Controller")]
	public AudioSource bg;
	public AudioSource sc;

	public GameObject InfoPannel;
	public Text InfoText;


	//ANIMATION CLASS

	public Transform Parent_anim;
	public GameObject AnimPrefab;
	/// <summary>
	/// Start points for the purchase animation, indexed by the number each purchase passes to
	/// waitAnim: 0 to 8 for settings, nuts and fuel, 15 to 17 for power-ups and 18 to 20 for the
	/// Inst shop. It therefore needs at least 21 entries.
	/// </summary>
	public List<Vector3> AnimPos = new List<Vector3>();

    public GameObject L_NotNuts, R_NotNuts;

	//Shop text

	[Header("IAP-Shop")]
	public Text TS;
	[Header("IAP-Shop")]
	public Text TN;
	[Header("IAP-Shop")]
	public Text TF;
	[Header("IAP-Shop")]
	public Text TC;

	public GameObject IAP_N;

	[Header("BackUp-Disable")]
	public GameObject B;


	[Header("EXit Dialog")]
	public GameObject Exit_Dialog;

	//ON PLAY TEXT

	[Header("Info Balance")]
	public Text SI;
	[Header("Info Balance")]
	public Text NI;
	[Header("Info Balance")]
	public Text FI;
	[Header("Info Balance")]
	public Text CI;

	[Header("Inst_Screen")]
	public GameObject IFFF;

	public Text IFF;

	[Header("SLider Position")]
	public Scrollbar ScrollMap;

	private void Awake()
	{
		Inst = this;
	}

	// Use this for initialization
	void Start () {
		

		// A missing Coin key marks the first run; isMap is seeded to 1 at the same time, so Update
		// does not open the level screen on that launch.
		if(!PlayerPrefs.HasKey("Coin"))
		{
			PlayerPrefs.SetInt("Coin",500);
			PlayerPrefs.SetInt("isMap",1);

		}
		if(!PlayerPrefs.HasKey("Diomond"))
		{
			PlayerPrefs.SetInt("Diomond",10000);
		}

		if (!PlayerPrefs.HasKey("Life"))
		{
			PlayerPrefs.SetInt("Life", 1000);
		}
		if (!PlayerPrefs.HasKey("Nuts"))
		{
			PlayerPrefs.SetInt("Nuts", 100);
		}
		if (!PlayerPrefs.HasKey("Setting"))
		{
			PlayerPrefs.SetInt("Setting", 500);
		}
		// Order matters here: ShowBackUp applies the saved ship sprite to backup2, then Shop(b1,
		// ...) overwrites it with b1's sprite and stores b1's id as CurrentShip on every Start.
		ShowBackUp();	
		Shop(b1, 5000, 255, 255);

		//Is player Comming from Play for Map

		if (DDOL.Inst.Open_Level)
		{
			Play_Btn();
			DDOL.Inst.Open_Level = false;
		}
	}

	/// <summary>
	/// An i of 1 quits the application and 0 hides the exit dialog; any other value only logs the
	/// event.
	/// </summary>
	public void EXit(int i)
	{
		Fabric.Answers.Answers.LogCustom("Exit", null);
		if (i == 1)
		{
			Application.Quit();
		}
		else if (i == 0)
		{
			Exit_Dialog.SetActive(false);
		}

	}


	// Update is called once per frame
	void Update () {
        

			// When isMap reads 0, the level screen is opened and the flag is reset to 1, so this
			// fires once per reset rather than every frame.
			int isMap = PlayerPrefs.GetInt("isMap");
			if (isMap == 0)
			{
				Level_Screen.SetActive(true);
				PlayerPrefs.SetInt("isMap",1);
			
			}

		// Runs every frame, keeping B hidden exactly while IAP_N is active.
		if (IAP_N.active == true)
		{
			B.SetActive(false);
			Debug.Log("<color=red>Is Active</color>");
		}
		else
		{
			B.SetActive(true);		
		}


		// Because this is an else-if, at most one audio source is resolved per frame: bg first,
		// then sc on a later frame.
		if (bg == null)
		{
			bg = DDOL.Inst.Dbg.GetComponent<AudioSource>();
		}
		else if (sc == null)
		{
			sc = DDOL.Inst.Dsg.GetComponent<AudioSource>();
		}

		// All four balances are re-read from PlayerPrefs each frame, so purchase handlers only
		// need to write PlayerPrefs and the texts follow on the next frame.
		int coin = PlayerPrefs.GetInt("Coin");
		Coin_Text.text = "" + coin;
		Debug.Log("START COIN==="+coin);
		TC.text = "" + coin;
		

		int nuts = PlayerPrefs.GetInt("Nuts");
		ShopNuts.text = nuts.ToString();
		TN.text = "" + nuts;

		int fuel = PlayerPrefs.GetInt("Life");
		ShopLife.text = fuel.ToString();
		TF.text = "" + fuel;
        IFF.text = "" + fuel.ToString();

        int setting = PlayerPrefs.GetInt("Setting");
		Shopsettings.text = "" + setting.ToString();
		TS.text = "" + setting;
    }

	public void On_Shop()
	{
        Fabric.Answers.Answers.LogCustom("Shop", null);

        PlayScreen.SetActive(false);
        IFFF.SetActive(true);
		Level_Screen.SetActive(false);
	}

	/// <summary>
	/// Deducts 100 from Life before loading the Game scene; for example, 250 becomes 150. It also
	/// lowers the menu music to 0.4, which CloasePannel later resets to 0.5.
	/// </summary>
	public void OnPlay()
	{
		int fuel = PlayerPrefs.GetInt("Life");
		int fuelLeft = fuel - 100;
		PlayerPrefs.SetInt("Life", fuelLeft);
		isLoad = true;
		Loading.SetActive(true);
		bg.volume = 0.4f;
		AudioManager.instance.PlayOneShotClip(AudioManager.instance.GoodLuck);
		SceneManager.LoadScene("Game");
	}
  



	/// <summary>
	/// ON Play  inf Section
	/// </summary>
	/// <param name="n"></param>
	public void On_info(int n)
	{
		// The panel shows for one second through CloseInfo. An n outside 1 to 4 leaves the
		// previous text in place.
		StartCoroutine(CloseInfo());
	
		switch (n)
		{
			case 1:
				InfoText.text = "Need For Buy Player Ship";
				break;

			case 2:
				InfoText.text = "Need For Backup Ship";
				break;

			case 3:
				InfoText.text = "Need For Playing Game";
				break;

			case 4:
				InfoText.text = "Use For Shoping Anything";
				break;

		}
	}


	/// <summary>
	/// Fills the four balance texts once per call; unlike the texts refreshed in Update, these stay
	/// as they were until the next call.
	/// </summary>
	internal void Set_Text_On_Play()
	{
		int coin = PlayerPrefs.GetInt("Coin");
		CI.text = "" + coin;

		int nuts = PlayerPrefs.GetInt("Nuts");
		NI.text = nuts.ToString();
		
		int fuel = PlayerPrefs.GetInt("Life");
		FI.text = fuel.ToString();
		
		int setting = PlayerPrefs.GetInt("Setting");
		SI.text = "" + setting;
	}

	IEnumerator CloseInfo()
	{
		InfoPannel.SetActive(true);
		yield return new WaitForSeconds(1f);
		InfoPannel.SetActive(false);
	}

	public void On_HomePlay()
	{
		Set_Text_On_Play();

		// The threshold of 100 matches the amount OnPlay deducts. PlayScreen's fifth child must
		// carry a Button for GetChild(4).GetComponent<Button>() to work.
		if (PlayerPrefs.GetInt("Life") >= 100)
		{
			ShopBtn.SetActive(false);
			PlayScreen.transform.GetChild(4).GetComponent<Button>().interactable=true;

		}
		else
		{
			ShopBtn.SetActive(true);
			PlayScreen.transform.GetChild(4).GetComponent<Button>().interactable = false;
		}

        IFFF.SetActive(false);

        PlayScreen.SetActive(true);
	}

	public void Play_Btn()
	{


		// OpenPannel already plays the click sound, so this call adds a second click.
		OpenPannel(Level_Screen);
		AudioManager.instance.PlayOneShotClip(AudioManager.instance.SFX_ButtonClick);

	}

	public void OpenPannel(GameObject g)
	{


		g.SetActive(true);
		// Slides Player_Ship[1] up to local y 290 over one second; CloasePannel slides it back to
		// 200.
		iTween.MoveTo(All_Animation.inst.Player_Ship[1], iTween.Hash("y", 290, "islocal", true, "time", 1f));
		AudioManager.instance.PlayOneShotClip(AudioManager.instance.SFX_ButtonClick);

	}

	public void SimpleClose(GameObject g)
	{
		g.SetActive(false);

	}
	#region Button
	public void CloasePannel(GameObject C)
	{
		


		// Restores the music volume to 0.5 and re-enables the fortune wheel's turn button. It
		// hides every backup highlight, then puts the saved S_ship sprite back into backup2,
		// replacing whatever ship Shop was previewing.
		bg.volume = 0.5f;
		C.SetActive(false);
		iTween.MoveTo(All_Animation.inst.Player_Ship[1], iTween.Hash("y", 200, "islocal", true, "time", 1f));

		FortuneWheelManager.Inst.TurnButton.interactable = true;

		FortuneWheelManager.Inst.TurnButton.GetComponent<Image>().color = new Color(255, 255, 255, 1);

		for (int i = 0; i < fackBackup.Length; i++)
		{
			fackBackup[i].SetActive(false);
		}

		AudioManager.instance.PlayOneShotClip(AudioManager.instance.SFX_ButtonClick);

		int ship = PlayerPrefs.GetInt("S_ship");

		Debug.Log("<color=orange>sss==</color>" + ship);

		// An S_ship outside 0 to 4 matches no case, so backup2 keeps its current sprite.
		switch (ship)
		{
			case 0:
				backup2.GetComponent<Image>().sprite = b1.gameObject.transform.GetChild(0).GetComponent<Image>().sprite;
				backup2.transform.rotation = b1.gameObject.transform.GetChild(0).rotation;
				break;
			case 1:
				backup2.GetComponent<Image>().sprite = b2.gameObject.transform.GetChild(0).GetComponent<Image>().sprite;
				backup2.transform.rotation = b2.gameObject.transform.GetChild(0).rotation;
				break;
			case 2:
				backup2.GetComponent<Image>().sprite = b3.gameObject.transform.GetChild(0).GetComponent<Image>().sprite;
				backup2.transform.rotation = b3.gameObject.transform.GetChild(0).rotation;
				break;
			case 3:
				backup2.GetComponent<Image>().sprite = b4.gameObject.transform.GetChild(0).GetComponent<Image>().sprite;
				backup2.transform.rotation = b4.gameObject.transform.GetChild(0).rotation;
				break;
			case 4:
				backup2.GetComponent<Image>().sprite = b5.gameObject.transform.GetChild(0).GetComponent<Image>().sprite;
				backup2.transform.rotation = b5.gameObject.transform.GetChild(0).rotation;
				break;

		}
	}
	#endregion
	public void OpenLevel(int LN)
	{

        Fabric.Answers.Answers.LogCustom("Play Screen", null);


        Set_Text_On_Play();


		Level_Screen.SetActive(false);
		AudioManager.instance.PlayOneShotClip(AudioManager.instance.SFX_ButtonClick);

		if (PlayerPrefs.GetInt("Life") >= 100)
		{
			ShopBtn.SetActive(false);
			PlayScreen.transform.GetChild(4).GetComponent<Button>().interactable = true;

		}
		else
		{
			ShopBtn.SetActive(true);
			PlayScreen.transform.GetChild(4).GetComponent<Button>().interactable = false;
		}





		// The level number is stored on DDOL so it survives the load of the Game scene.
		DDOL.Inst.Current_Level = LN;
		PlayScreen.SetActive(true);
		LevelText.text = "Level "+LN;
		// With the default bases and LN = 3: coins 490 + 30 = 520, nuts 45 + 15 = 60 and settings
		// 490 + 30 = 520. The values are written to PlayerPrefs for the game scene to read.
		int co = Start_coin + (LN * 10);
		int nu = Start_Nuts + (LN * 5);
		int se = Start_setting + (LN * 10);

		Mission_Coin.text = "" + co;
		Mission_Nuts.text = "" + nu;
		Mission_settings.text = "" + se;
		PlayerPrefs.SetInt("Mission_Coin", co);
		PlayerPrefs.SetInt("Mission_Nuts", nu);
		PlayerPrefs.SetInt("Mission_settings", se);

		// A Get_Pref value of 1 for mission slot 1, 2 or 3 counts as completed; each slot toggles
		// its own pair of check and uncheck images.
		if (DDOL.Inst.Get_Pref(LN, 1) == 1)
		{
			M_Check.enabled = true;
			M_Uncheck.enabled = false;
			Debug.Log("Misson_Cmplt1");
		}
		else
		{
			M_Check.enabled = false;
			M_Uncheck.enabled = true;
		}


		if (DDOL.Inst.Get_Pref(LN, 2) == 1)
		{
			L_Check.enabled = true;
			L_UnCheck.enabled = false;
			Debug.Log("Misson_Cmplt2");
		}
		else
		{
			L_Check.enabled = false;
			L_UnCheck.enabled = true;
		}


		if (DDOL.Inst.Get_Pref(LN, 3) == 1)
		{
			B_Check.enabled = true;
			B_Unchack.enabled = false;
			Debug.Log("Misson_Cmplt3");
		}
		else
		{
			B_Check.enabled = false;
			B_Unchack.enabled = true;
		}
	}

	public void CloseLevel(GameObject cl)
	{
		cl.SetActive(false);
		Level_Screen.SetActive(true);

	}

	internal void Open_Popup(GameObject G)
	{
		Info.SetActive(true);
		// Grows G to full scale in 0.1 seconds; G is expected to start at scale 0, the scale
		// Close_Popup leaves it at.
		iTween.ScaleTo(G, iTween.Hash("x", 1, "y", 1, "time", 0.1f, "easetype", "linear"));

	}



	internal void Close_Popup(GameObject G)
	{

		// The shrink takes one second, but Info is deactivated straight away rather than after the
		// tween.
		iTween.ScaleTo(G, iTween.Hash("x", 0, "y", 0, "time", 1, "easetype", "linear"));

		Info.SetActive(false);


	}

	private void OnEnable()
	{
		// Each lambda passes the price in coins, the amount granted and the AnimPos index used for
		// the animation.
		S_S[0].onClick.AddListener(() => ShopSetting(500, 250, 0));
		S_S[1].onClick.AddListener(() => ShopSetting(1000, 500, 1));
		S_S[2].onClick.AddListener(() => ShopSetting(5000, 2500, 2));

		//Nutsssss===

		Shop_N[0].onClick.AddListener(() => ShopNutss(500, 50, 3));
		Shop_N[1].onClick.AddListener(() => ShopNutss(1000, 150, 4));
		Shop_N[2].onClick.AddListener(() => ShopNutss(2000, 400, 5));

		//Fuel

		Fuel_F[0].onClick.AddListener(() => ShopFuel(2000, 100, 6,"F"));
		Fuel_F[1].onClick.AddListener(() => ShopFuel(10000, 1000, 7, "F"));
		Fuel_F[2].onClick.AddListener(() => ShopFuel(20000, 2000, 8, "F"));

        // These use the same prices and amounts as Fuel_F, but the "FF" kind sends the animation
        // to a different destination.
        Inst_Shop[0].onClick.AddListener(() => ShopFuel(2000, 100, 18, "FF"));
        Inst_Shop[1].onClick.AddListener(() => ShopFuel(10000, 1000, 19, "FF"));
        Inst_Shop[2].onClick.AddListener(() => ShopFuel(20000, 2000, 20,"FF"));

        // Arguments are price, attack and HP, which Shop only shows in the Charge, ATK and HP
        // texts.
        b1.onClick.AddListener(() => Shop(b1, 5000, 255, 255));
		b2.onClick.AddListener(() => Shop(b2, 10000, 300, 500));
		b3.onClick.AddListener(() => Shop(b3, 15000, 400, 600));
		b4.onClick.AddListener(() => Shop(b4, 20000, 400, 600));
		b5.onClick.AddListener(() => Shop(b5, 25000, 400, 600));


		//LEFT
		l1.onClick.AddListener(() => L_Backup(l1, 500, 0));
		l2.onClick.AddListener(() => L_Backup(l2, 1000, 1));
		l3.onClick.AddListener(() => L_Backup(l3, 5000, 2));
		l4.onClick.AddListener(() => L_Backup(l4, 10000, 3));

		//RIGHT
		r1.onClick.AddListener(() => R_Backup(r1, 500, 0));
		r2.onClick.AddListener(() => R_Backup(r2, 1000, 1));
		r3.onClick.AddListener(() => R_Backup(r3, 5000, 2));
		r4.onClick.AddListener(() => R_Backup(r4, 10000, 3));
	}

	//SHOP SECTION--------------------------------
	public void Shop(Button PB, int price, int Power, int Hp)
	{
		string Name = PB.name;
		

		// Stores everything after the first four characters of the button's name, so the name must
		// be at least four characters long or Substring throws.
		PlayerPrefs.SetString("CurrentShip", Name.Substring(4));


		Charge.text = price.ToString();
		ATK.text = Power.ToString();
		HP.text = Hp.ToString();
		backup2.GetComponent<Image>().sprite = PB.gameObject.transform.GetChild(0).GetComponent<Image>().sprite;
		backup2.transform.rotation= PB.gameObject.transform.GetChild(0).rotation;
	}

	/// <summary>
	/// Updates only the three stat texts; unlike Shop, it neither stores CurrentShip nor changes
	/// the preview.
	/// </summary>
	public void Shop1(int price, int Power, int Hp)
	{
		Charge.text = price.ToString();
		ATK.text = Power.ToString();
		HP.text = Hp.ToString();
	}

	/// <summary>
	/// Each known kind spawns five AnimPrefab copies 0.2 seconds apart, so the last one appears
	/// about 0.8 seconds after the first. Each copy starts at AnimPos[n] and its Shopanimation
	/// component is sent to a fixed destination for that kind; an unknown kind spawns nothing.
	/// </summary>
	internal IEnumerator waitAnim(string s,int n)
	{
		Debug.Log("IEnumerator waitAnim(string s,int n)");
		switch (s)
		{
			case "F":

				for (int i = 0; i < 5; i++)
				{
					GameObject g = Instantiate(AnimPrefab);
					g.GetComponent<Image>().sprite = F;
					// Passing false keeps the prefab's local layout, so the localPosition set next
					// is measured in Parent_anim's space.
					g.transform.SetParent(Parent_anim, false);
					g.transform.localPosition = AnimPos[n];
					Vector3 Des = new Vector3(192f, 582f, 0f);
					StartCoroutine(g.GetComponent<Shopanimation>().Anim(Des));
					yield return new WaitForSeconds(0.2f);
				}


				break;
			case "FF":

				for (int i = 0; i < 5; i++)
				{
					GameObject g = Instantiate(AnimPrefab);
					g.GetComponent<Image>().sprite = F;
					g.transform.SetParent(Parent_anim, false);
					g.transform.localPosition = AnimPos[n];
					Vector3 Des = new Vector3(185f, -552f, 0f);
					StartCoroutine(g.GetComponent<Shopanimation>().Anim(Des));
					yield return new WaitForSeconds(0.2f);
				}

				break;
			case "N":
				for (int i = 0; i < 5; i++)
				{
					GameObject g = Instantiate(AnimPrefab);
					g.GetComponent<Image>().sprite = N;
					g.transform.SetParent(Parent_anim, false);
					g.transform.localPosition = AnimPos[n];
					Vector3 Des = new Vector3(-77f, -552f, 0f);
					StartCoroutine(g.GetComponent<Shopanimation>().Anim(Des));
					yield return new WaitForSeconds(0.2f);
				}

				break;
			case "S":
				for (int i = 0; i < 5; i++)
				{
					GameObject g = Instantiate(AnimPrefab);
					g.GetComponent<Image>().sprite = S;
					g.transform.SetParent(Parent_anim, false);
					g.transform.localPosition = AnimPos[n];
					Vector3 Des = new Vector3(185f, -552f, 0f);
					StartCoroutine(g.GetComponent<Shopanimation>().Anim(Des));
					yield return new WaitForSeconds(0.2f);
				}
				break;

			case "IAP_S":
				for (int i = 0; i < 5; i++)
				{
					GameObject g = Instantiate(AnimPrefab);
					g.GetComponent<Image>().sprite = S;
					g.transform.SetParent(Parent_anim, false);
					g.transform.localPosition = AnimPos[n];
					Vector3 Des = new Vector3(185f, -552f, 0f);
					StartCoroutine(g.GetComponent<Shopanimation>().Anim(Des));
					yield return new WaitForSeconds(0.2f);
				}
				break;

			case "IAP_N":
				for (int i = 0; i < 5; i++)
				{
					Debug.Log("S===="+n);
					GameObject g = Instantiate(AnimPrefab);
					g.GetComponent<Image>().sprite = N;
					g.transform.SetParent(Parent_anim, false);
					g.transform.localPosition = AnimPos[n];
					Vector3 Des = new Vector3(185f, -552f, 0f);
					StartCoroutine(g.GetComponent<Shopanimation>().Anim(Des));
					yield return new WaitForSeconds(0.2f);
				}
				break;

			case "IAP_F":
				for (int i = 0; i < 5; i++)
				{
					GameObject g = Instantiate(AnimPrefab);
					g.GetComponent<Image>().sprite = F;
					g.transform.SetParent(Parent_anim, false);
					g.transform.localPosition = AnimPos[n];
					Vector3 Des = new Vector3(185f, -552f, 0f);
					StartCoroutine(g.GetComponent<Shopanimation>().Anim(Des));
					yield return new WaitForSeconds(0.2f);
				}
				break;

			case "IAP_C":
				for (int i = 0; i < 5; i++)
				{
					GameObject g = Instantiate(AnimPrefab);
					g.GetComponent<Image>().sprite = C;
					g.transform.SetParent(Parent_anim, false);
					g.transform.localPosition = AnimPos[n];
					Vector3 Des = new Vector3(185f, -552f, 0f);
					StartCoroutine(g.GetComponent<Shopanimation>().Anim(Des));
					yield return new WaitForSeconds(0.2f);
				}
				break;

			case "IAP_PPP":
				for (int i = 0; i < 5; i++)
				{
					GameObject g = Instantiate(AnimPrefab);
					g.GetComponent<Image>().sprite = PPP1;
					g.transform.SetParent(Parent_anim, false);
					g.transform.localPosition = AnimPos[n];
					Vector3 Des = new Vector3(21f, -693f, 0f); ;
					StartCoroutine(g.GetComponent<Shopanimation>().Anim(Des));
					yield return new WaitForSeconds(0.2f);
				}
				break;

			case "IAP_RRR":

				for (int i = 0; i < 5; i++)
				{
					GameObject g = Instantiate(AnimPrefab);
					g.GetComponent<Image>().sprite = RRR1;
					g.transform.SetParent(Parent_anim, false);
					g.transform.localPosition = AnimPos[n];
					Vector3 Des = new Vector3(21f, -693f, 0f); ;
					StartCoroutine(g.GetComponent<Shopanimation>().Anim(Des));
					yield return new WaitForSeconds(0.2f);
				}
				break;

			case "IAP_WWW":

				for (int i = 0; i < 5; i++)
				{
					GameObject g = Instantiate(AnimPrefab);
					g.GetComponent<Image>().sprite = WWW1;
					g.transform.SetParent(Parent_anim, false);
					g.transform.localPosition = AnimPos[n];
					Vector3 Des = new Vector3(21f, -693f, 0f); ;
					StartCoroutine(g.GetComponent<Shopanimation>().Anim(Des));
					yield return new WaitForSeconds(0.2f);
				}
				break;

		}
	}

		void ShopSetting(int Price, int AddSettings,int index)
	{
		// The check uses >=, so an exact balance is enough. For example, 1200 coins buying the
		// 1000 pack leave 200 coins and add 500 to Setting.
		int Coin = PlayerPrefs.GetInt("Coin");
		int setting = PlayerPrefs.GetInt("Setting");

		if (Coin>=Price)
		{
			Debug.Log("Indexxx===="+index);
			StartCoroutine(waitAnim("S",index));
			AudioManager.instance.PlayOneShotClip(AudioManager.instance.buy);
			int coinLeft = Coin - Price;
			// The text is set at once, although Update would also refresh it on the next frame.
			Shopsettings.text = (setting + AddSettings).ToString();
			PlayerPrefs.SetInt("Setting", setting + AddSettings);
			PlayerPrefs.SetInt("Coin", coinLeft);
			Fabric.Answers.Answers.LogCustom("BUY from COIN get Screw = " + AddSettings, null );
		}
		else
		{
			AudioManager.instance.PlayOneShotClip(AudioManager.instance.NotEnoughcoin);
			StartCoroutine(Toastcoin());
		}
	}

    //IAP Animation

    public void IAP_Animation(int i, string s)
    {
        StartCoroutine(waitAnim(s, i));
    }




	/// <summary>
	/// Shows both not-enough-coins objects for three seconds; each failed purchase starts its own
	/// timer.
	/// </summary>
	IEnumerator Toastcoin()
	{
		NotEnoughcoin.SetActive(true);
		NEC1.SetActive(true);


		yield return new WaitForSeconds(3f);
		NotEnoughcoin.SetActive(false);
		NEC1.SetActive(false);
	}
	void ShopNutss(int Price, int AddNuts, int index)
	{

		int Coin = PlayerPrefs.GetInt("Coin");

		if (Coin >= Price)
		{
			StartCoroutine(waitAnim("N", index));
			AudioManager.instance.PlayOneShotClip(AudioManager.instance.buy);
			// Nuts is read only after the coin check passes, because it is needed only on the
			// buying path.
			int nuts = PlayerPrefs.GetInt("Nuts");

			int coinLeft = Coin - Price;
			PlayerPrefs.SetInt("Nuts", nuts + AddNuts);
			PlayerPrefs.SetInt("Coin", coinLeft);
			Fabric.Answers.Answers.LogCustom("BUY from COIN get NUTS = " + AddNuts, null);
		}
		else
		{
			AudioManager.instance.PlayOneShotClip(AudioManager.instance.NotEnoughcoin);
			StartCoroutine(Toastcoin());

		}
		
		
	}

	/// <summary>
	/// f chooses only the animation kind: "F" for the fuel shop and "FF" for the Inst shop. Both
	/// add to the same Life balance.
	/// </summary>
	void ShopFuel(int Price, int AddFuel, int index,string f)
	{
		int Coin = PlayerPrefs.GetInt("Coin");
        if (Coin >= Price)
        {
            StartCoroutine(waitAnim(f, index));
            AudioManager.instance.PlayOneShotClip(AudioManager.instance.buy);
            int fuel = PlayerPrefs.GetInt("Life");

            int coinLeft = Coin - Price;
            PlayerPrefs.SetInt("Life", fuel + AddFuel);
            PlayerPrefs.SetInt("Coin", coinLeft);
            Fabric.Answers.Answers.LogCustom("BUY from COIN get Fuel = " + AddFuel, null);
        }
        else
        {
            AudioManager.instance.PlayOneShotClip(AudioManager.instance.NotEnoughcoin);
            StartCoroutine(Toastcoin());
        }

	}

	public void PP_Shop(int i)
	{
		// Cases 1, 2 and 3 each cost 1000 coins and add one to their own stock key,
		// Protection_Power, RocketPower or BullatPower. A missing key reads as 0, so the first
		// purchase stores 1. Any other i does nothing.
		switch (i)
		{

			case 1:
				int Coin = PlayerPrefs.GetInt("Coin");
                    if(Coin>=1000)
                    {
                    AudioManager.instance.PlayOneShotClip(AudioManager.instance.buy);
                    StartCoroutine(waitAnim("IAP_PPP", 15));
                    int coinLeft = Coin - 1000;

                    PlayerPrefs.SetInt("Coin", coinLeft);

                    int stock = PlayerPrefs.GetInt("Protection_Power");

                    stock = stock + 1;

                    PlayerPrefs.SetInt("Protection_Power", stock);
                    }
                else
                {
                    AudioManager.instance.PlayOneShotClip(AudioManager.instance.NotEnoughcoin);
                    StartCoroutine(Toastcoin());

                }
                    break;
            case 2:
                int Coin1 = PlayerPrefs.GetInt("Coin");
                if (Coin1 >= 1000)
                {
                    AudioManager.instance.PlayOneShotClip(AudioManager.instance.buy);
                    StartCoroutine(waitAnim("IAP_RRR", 16));
                    int coinLeft = Coin1 - 1000;

                    PlayerPrefs.SetInt("Coin", coinLeft);

                    int stock = PlayerPrefs.GetInt("RocketPower");

                    stock = stock + 1;

                    PlayerPrefs.SetInt("RocketPower", stock);
                }
                else
                {
                    AudioManager.instance.PlayOneShotClip(AudioManager.instance.NotEnoughcoin);
                    StartCoroutine(Toastcoin());

                }
                break;
            case 3:
                int Coin2 = PlayerPrefs.GetInt("Coin");
                if (Coin2 >= 1000)
                {
                    AudioManager.instance.PlayOneShotClip(AudioManager.instance.buy);
                    StartCoroutine(waitAnim("IAP_WWW", 17));
                    int coinLeft = Coin2 - 1000;

                    PlayerPrefs.SetInt("Coin", coinLeft);

                    int stock = PlayerPrefs.GetInt("BullatPower");

                    stock = stock + 1;

                    PlayerPrefs.SetInt("BullatPower", stock);
                }
                else
                {
                    AudioManager.instance.PlayOneShotClip(AudioManager.instance.NotEnoughcoin);
                    StartCoroutine(Toastcoin());

                }
                break;

		}

	}

	/// <summary>
	/// Only previews the left backup: it shows the price, copies the clicked button's child sprite
	/// and rotation into backup1 and highlights the matching slot. Nothing is written to the
	/// L_Backup key here.
	/// </summary>
	public void L_Backup(Button LB, int Price, int index)
	{

        L_Backup_Text.text = Price.ToString();
		backup1.GetComponent<Image>().sprite = LB.gameObject.transform.GetChild(0).GetComponent<Image>().sprite;
		backup1.transform.rotation = LB.gameObject.transform.GetChild(0).rotation;

		// If index is not below fackBackup.Length, every slot is deactivated and none is
		// highlighted.
		for (int i = 0; i < fackBackup.Length; i++)
		{
			if (i == index)
			{
				fackBackup[i].SetActive(true);

			}
			else
			{
				fackBackup[i].SetActive(false);

			}
		}
        

	}

	public void L_Shop(int Price)
	{

        L_Backup_Text.text = Price.ToString();


    }

	public void R_Shop(int Price)
	{

        R_Backup_Text.text = Price.ToString();
    }

	/// <summary>
	/// Mirrors L_Backup for the right side, writing to R_Backup_Text and backup3.
	/// </summary>
	public void R_Backup(Button RB, int Price, int index)
	{
        R_Backup_Text.text = Price.ToString();
		backup3.GetComponent<Image>().sprite = RB.gameObject.transform.GetChild(0).GetComponent<Image>().sprite;
		backup3.transform.rotation = RB.gameObject.transform.GetChild(0).rotation;
		


		for (int i = 0; i < fackBackup.Length; i++)
		{
			if (i == index)
			{
				fackBackup[i].SetActive(true);

			}
			else
			{
				fackBackup[i].SetActive(false);

			}
		}
	}

	/// <summary>
	/// Applies the saved left, right and ship selections to the three previews. Rotation is copied
	/// only for the two backups, so backup2 keeps its current rotation.
	/// </summary>
	public void ShowBackUp()
	{
		int left = PlayerPrefs.GetInt("L_Backup");
			backup1.GetComponent<Image>().sprite = LBS[left].sprite;
			backup1.transform.rotation = LBS[left].transform.rotation;

		int right = PlayerPrefs.GetInt("R_Backup");
			backup3.GetComponent<Image>().sprite = RBS[right].sprite;
			backup3.transform.rotation = RBS[right].transform.rotation;

		int ship = PlayerPrefs.GetInt("S_ship");

			backup2.GetComponent<Image>().sprite = PS[ship].sprite;
	}


}
