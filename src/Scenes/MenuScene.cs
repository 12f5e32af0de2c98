/*
 * Builds the menu scene in code and hands the UI_Controller, the shop components, the gift timers,
 * the audio toggles and the animations the objects they drive. DDOL comes first so its Dbg and Dsg
 * audio sources can be passed to UI_Controller as bg and sc. Screens hang off the canvas and are
 * opened and closed through ui.OpenPannel, CloasePannel and similar calls. The three sprite-name
 * arrays serve both the home-screen preview images and the shop buttons, so their index order ties
 * each shop button to its preview.
 */
using System.Linq;
using UnityEngine;
using UnityEngine.Events;
using UnityEngine.UI;
using static SceneKit;

/// <summary>
/// The Menu scene as Unity loads it: the persistent DDOL sound object, the wallet and shop screens, the
/// level map, the mission screen, gifts, settings and the menu's animated parts. Each button gets the call
/// its scene file would hand it; those that UI_Controller.OnEnable wires get none here.
/// </summary>
public static class MenuScene
{
    /// <summary>
    /// Index i names both shop button Ship(i+1) and preview image i. The left and right lists hold
    /// four names each and differ only in the last.
    /// </summary>
    static readonly string[] ShipSprites = { "gamescreen_25", "enemy_25", "enemy_26", "enemy_23", "enemy_38" };
    static readonly string[] LeftSprites = { "gamescreen_10", "plane_37", "plane_24", "plane_8" };
    static readonly string[] RightSprites = { "gamescreen_10", "plane_37", "plane_24", "plane_90" };

    public static void Build()
    {
        var ddolObject = Obj("DDOL");
        ddolObject.AddComponent<AudioSource>();
        var ddol = ddolObject.AddComponent<DDOL>();
        ddol.Dbg = Obj("Dbg", ddolObject.transform);
        // Only Dbg gets a clip, the Menu track; Dsg starts without one.
        ddol.Dbg.AddComponent<AudioSource>().clip = Clip("Menu");
        ddol.Dsg = Obj("Dsg", ddolObject.transform);
        ddol.Dsg.AddComponent<AudioSource>();
        Audio();

        var prefabs = Obj("Prefabs", null, null, false).transform;
        var canvas = Obj("Canvas").transform;
        var home = Obj("Home", canvas).transform;
        var ui = Obj("UI_Controller").AddComponent<UI_Controller>();
        ui.bg = ddol.Dbg.GetComponent<AudioSource>();
        ui.sc = ddol.Dsg.GetComponent<AudioSource>();

        // Balances and the ship previews on the home screen.
        ui.Coin_Text = Txt("Coins", home);
        ui.backup1 = Img("LeftPreview", home).gameObject;
        ui.backup2 = Img("ShipPreview", home).gameObject;
        ui.backup3 = Img("RightPreview", home).gameObject;
        ui.fackBackup = Enumerable.Range(1, 4).Select(i => Obj("BackupPreview" + i, home, null, false)).ToArray();
        ui.B = Obj("BackupBadge", home);
        // Each image is named with its sprite string, in the array's order.
        ui.LBS = LeftSprites.Select(s => Img(s, home, s, false)).ToArray();
        ui.RBS = RightSprites.Select(s => Img(s, home, s, false)).ToArray();
        ui.PS = ShipSprites.Select(s => Img(s, home, s, false)).ToArray();
        var play = Btn("Play", home, ui.Play_Btn);
        ui.Exit_Dialog = Obj("ExitDialog", canvas, null, false);
        Btn("Exit", home, () => ui.Exit_Dialog.SetActive(true));
        // Yes passes 1 to EXit and No passes 0.
        Btn("ExitYes", ui.Exit_Dialog.transform, () => ui.EXit(1));
        Btn("ExitNo", ui.Exit_Dialog.transform, () => ui.EXit(0));
        ui.Info = Obj("Info", canvas, null, false);
        ui.Loading = Obj("Loading", canvas, null, false);
        ui.NotEnoughcoin = Obj("NotEnoughCoin", canvas, null, false);
        ui.NEC1 = Obj("NotEnoughCoinShop", canvas, null, false);
        ui.InfoPannel = Obj("InfoPanel", canvas, null, false);
        ui.InfoText = Txt("InfoText", ui.InfoPannel.transform);

        // The level map.
        var levelScreen = Obj("LevelScreen", canvas, null, false);
        ui.Level_Screen = levelScreen;
        var levels = Obj("Levels", levelScreen.transform);
        var map = levels.AddComponent<LevelManager>();
        map.LockedLevel = Art("locked");
        for (int i = 1; i <= 20; i++)
        {
            // n copies i so each closure keeps its own level. Capturing the loop variable itself
            // would make every button call OpenLevel(21), the value i has after the loop.
            int n = i;
            var level = Btn("Level" + i, levels.transform, () => ui.OpenLevel(n));
            Txt("Number", level.transform);
            // Each level's glow spins at 90.
            Img("Glow", level.transform).gameObject.AddComponent<RotationSpin>().spinSpeed = 90;
        }
        // The scroll starts after LevelManager has read the current level.
        var scroll = Obj("LevelScroll", levelScreen.transform).AddComponent<Scrollbar>();
        ui.ScrollMap = scroll;
        // ScorllLevel drives the same Scrollbar that UI_Controller holds.
        scroll.gameObject.AddComponent<ScorllLevel>().SM = scroll;
        Btn("LevelClose", levelScreen.transform, () => ui.CloasePannel(levelScreen));

        // The mission screen: child 4 is the play button.
        var playScreen = Obj("PlayScreen", canvas, null, false);
        ui.PlayScreen = playScreen;
        var p = playScreen.transform;
        ui.LevelText = Txt("MissionLevel", p);
        var rewards = Obj("Rewards", p).transform;
        ui.Mission_Coin = Txt("MissionCoin", rewards);
        ui.Mission_Nuts = Txt("MissionNuts", rewards);
        ui.Mission_settings = Txt("MissionSettings", rewards);
        var medals = Obj("Medals", p).transform;
        ui.M_Check = Img("Medal1", medals); ui.M_Uncheck = Img("NoMedal1", medals);
        ui.L_Check = Img("Medal2", medals); ui.L_UnCheck = Img("NoMedal2", medals);
        ui.B_Check = Img("Medal3", medals); ui.B_Unchack = Img("NoMedal3", medals);
        var balances = Obj("Balances", p).transform;
        ui.SI = Txt("InfoSettings", balances); ui.NI = Txt("InfoNuts", balances);
        ui.FI = Txt("InfoFuel", balances); ui.CI = Txt("InfoCoins", balances);
        // The same copy gives Info1 to Info4 the calls On_info(1) to On_info(4).
        for (int i = 1; i <= 4; i++) { int n = i; Btn("Info" + i, balances, () => ui.On_info(n)); }
        Btn("PlayButton", p, ui.OnPlay);
        ui.ShopBtn = Btn("ShopButton", p, ui.On_Shop).gameObject;
        Btn("BackButton", p, () => ui.CloseLevel(playScreen));
        playScreen.AddComponent<PlayScreen>().Mission = Txt("Mission", p);
        // In creation order, children 0 to 7 are MissionLevel, Rewards, Medals, Balances,
        // PlayButton, ShopButton, BackButton and Mission; adding a child earlier would shift them
        // all.
        playScreen.AddComponent<Playing_screen_Ani>().Akhu = Enumerable.Range(0, 8).Select(i => p.GetChild(i).gameObject).ToArray();

        // The coin shop, the ship shop and the backup shops.
        var shop = Obj("ShopPanel", canvas, null, false).transform;
        ui.ShopPannle = shop.gameObject;
        Btn("Shop", home, () => ui.OpenPannel(ui.ShopPannle));
        Btn("ShopClose", shop, () => ui.CloasePannel(ui.ShopPannle));
        // These buy buttons get no call here; the amounts only appear in their names, for example
        // BuySettings500.
        ui.S_S = new[] { 500, 1000, 5000 }.Select(n => Btn("BuySettings" + n, shop)).ToArray();
        ui.Shop_N = new[] { 500, 1000, 2000 }.Select(n => Btn("BuyNuts" + n, shop)).ToArray();
        ui.Fuel_F = new[] { 2000, 10000, 20000 }.Select(n => Btn("BuyFuel" + n, shop)).ToArray();
        // Select's index gives shield 1, rocket 2 and bullet 3 for PP_Shop, and each lambda holds
        // its own i.
        ui.PP_P = new[] { "BuyShield", "BuyRocket", "BuyBullet" }.Select((n, i) => Btn(n, shop, () => ui.PP_Shop(i + 1))).ToArray();
        ui.ShopNuts = Txt("ShopNuts", shop); ui.Shopsettings = Txt("ShopSettings", shop); ui.ShopLife = Txt("ShopFuel", shop);
        var ships = Enumerable.Range(0, 5).Select(i => Btn("Ship" + (i + 1), shop, ShipSprites[i])).ToArray();
        ui.b1 = ships[0]; ui.b2 = ships[1]; ui.b3 = ships[2]; ui.b4 = ships[3]; ui.b5 = ships[4];
        ui.Charge = Txt("ShipPrice", shop, "0"); ui.ATK = Txt("ShipATK", shop); ui.HP = Txt("ShipHP", shop);
        ui.Upgrade = Txt("BuyLabel", shop);
        var left = Enumerable.Range(0, 4).Select(i => Btn("Left" + (i + 1), shop, LeftSprites[i])).ToArray();
        ui.l1 = left[0]; ui.l2 = left[1]; ui.l3 = left[2]; ui.l4 = left[3];
        var right = Enumerable.Range(0, 4).Select(i => Btn("Right" + (i + 1), shop, RightSprites[i])).ToArray();
        ui.r1 = right[0]; ui.r2 = right[1]; ui.r3 = right[2]; ui.r4 = right[3];
        ui.L_Backup_Text = Txt("LeftPrice", shop, "0"); ui.R_Backup_Text = Txt("RightPrice", shop, "0");
        ui.L_NotNuts = Obj("LeftNoNuts", shop, null, false); ui.R_NotNuts = Obj("RightNoNuts", shop, null, false);
        var shops = Obj("Shops");
        var aircraft = shops.AddComponent<Aircraft>();
        // Each shop's buy button calls that shop's own purchase method. The ship shop shows its
        // choice on the centre preview, the left shop on backup1 and the right shop on backup3.
        aircraft.Charge_Button = Btn("BuyShip", shop, aircraft.OnClkPurcahse);
        aircraft.Air_image = ui.backup2.GetComponent<Image>();
        var leftShop = shops.AddComponent<LeftShop>();
        leftShop.Charge_Button = Btn("BuyLeft", shop, leftShop.OnClkPurcahse);
        leftShop.Air_image = ui.backup1.GetComponent<Image>();
        var rightShop = shops.AddComponent<RightShop>();
        rightShop.Charge_Button = Btn("BuyRight", shop, rightShop.OnClkPurcahse);
        rightShop.Air_image = ui.backup3.GetComponent<Image>();

        // The fuel screen and the in-app store.
        ui.IFFF = Obj("InstScreen", canvas, null, false);
        ui.Inst_Shop = new[] { 100, 1000, 2000 }.Select(n => Btn("InstFuel" + n, ui.IFFF.transform)).ToArray();
        ui.IFF = Txt("InstFuel", ui.IFFF.transform);
        Btn("InstBack", ui.IFFF.transform, ui.On_HomePlay);
        ui.IAP_N = Obj("IAPShop", canvas, null, false);
        var store = ui.IAP_N.transform;
        ui.TS = Txt("StoreSettings", store); ui.TN = Txt("StoreNuts", store);
        ui.TF = Txt("StoreFuel", store); ui.TC = Txt("StoreCoins", store);
        Btn("Store", home, () => ui.OpenPannel(ui.IAP_N));
        Btn("StoreClose", store, () => ui.CloasePannel(ui.IAP_N));
        var iap = Obj("IAP").AddComponent<IAPManager>();
        foreach (var buy in typeof(IAPManager).GetMethods().Where(m => m.Name.StartsWith("Buy_")))
            Btn(buy.Name, store, (UnityAction)buy.CreateDelegate(typeof(UnityAction), iap));

        // The flying icons.
        ui.Parent_anim = Obj("AnimLayer", home).transform;
        var icon = Img("FlyIcon", prefabs).gameObject;
        icon.AddComponent<Shopanimation>();
        ui.AnimPrefab = icon;
        // Gives 21 slots from x -200 to 200 in steps of 20 at y -300; i = 3 gives -140.
        ui.AnimPos = Enumerable.Range(0, 21).Select(i => new Vector3(-200 + 20 * i, -300, 0)).ToList();
        ui.F = Art("fuel"); ui.N = Art("nuts"); ui.S = Art("settings"); ui.C = Art("coin");
        ui.PPP1 = Art("shield"); ui.RRR1 = Art("rocket"); ui.WWW1 = Art("bullet");

        // Daily gifts.
        var gift = Obj("GiftPanel", canvas, null, false);
        ui.RandomGift = new[] { "GiftNuts", "GiftFuel", "GiftSettings" }.Select(n => Obj(n, gift.transform, null, false)).ToArray();
        var timer = Obj("DailyGift", home).AddComponent<RewardTimer>();
        timer.txt_timer = Txt("GiftTimer", home);
        // The two timers are handed 240 and 1440 by their buttons.
        timer.RewardButton = Btn("GiftButton", home, () => timer.GetReward(240)).gameObject;
        timer.GiftPannel = gift;
        Btn("Claim", gift.transform, timer.claim);
        var timer1 = Obj("DailyGift1", home).AddComponent<RewardTimer1>();
        timer1.txt_timer = Txt("GiftTimer1", home);
        timer1.RewardButton = Btn("GiftButton1", home, () => timer1.GetReward(1440)).gameObject;
        timer1.GiftPannel = Obj("GiftPanel1", canvas, null, false);
        Btn("Claim1", timer1.GiftPannel.transform, timer1.claim);

        // Settings.
        var music = Btn("MusicToggle", home).gameObject.AddComponent<BgAudio>();
        // The toggle buttons are made without a call, and the listener is added once their
        // component exists.
        music.GetComponent<Button>().onClick.AddListener(music.ToggleSound);
        music.audioOnIcon = Obj("MusicOn", music.transform);
        music.audioOffIcon = Obj("MusicOff", music.transform, null, false);
        var sound = Btn("SoundToggle", home).gameObject.AddComponent<scaudio>();
        sound.GetComponent<Button>().onClick.AddListener(sound.ToggleSound);
        sound.SoundOnIcon = Obj("SoundOn", sound.transform);
        sound.SoundOffIcon = Obj("SoundOff", sound.transform, null, false);
        var rate = Btn("Rate", home).gameObject.AddComponent<rateus>();
        rate.GetComponent<Button>().onClick.AddListener(rate.GoRate);
        Btn("Share", home, rate.GoShare);
        Btn("More", home, rate.MoreUs);
        var wheel = Obj("FortuneWheel", home).AddComponent<FortuneWheelManager>();
        // The wheel's button is its child and gets no call here.
        wheel.TurnButton = Btn("TurnButton", wheel.transform);

        // Menu motion.
        var anim = Obj("MenuAnimation").AddComponent<All_Animation>();
        // The order is left, centre, right, matching backup1 to backup3.
        anim.Player_Ship = new[] { ui.backup1, ui.backup2, ui.backup3 };
        anim.Side = Obj("SideLeft", home);
        anim.Side1 = Obj("SideRight", home);
        anim.Play_Button = play.gameObject;
        anim.First_Top = Enumerable.Range(1, 2).Select(i => Obj("TopBar" + i, home)).ToArray();
        anim.First_Down = Enumerable.Range(1, 3).Select(i => Obj("BottomBar" + i, home)).ToArray();
        var clouds = Obj("Clouds").AddComponent<Cloud_Move>();
        clouds.Left_Cloud = Obj("LeftCloud", clouds.transform);
        clouds.Right_Cloud = Obj("RightCloud", clouds.transform);
        clouds.Ship = Obj("IntroShip", clouds.transform).At(0, 0, -20);
        var cloud = Obj("DriftCloud", home).AddComponent<Cloudrepet>();
        cloud.Initial = new Vector3(-400, 300, 0);
        cloud.target = new Vector3(400, 300, 0);
        cloud.time = 6;
        cloud.startWait = 1;
        // Places the cloud at Initial, x -400, so it starts from the same point it travels from
        // toward target x 400.
        cloud.transform.localPosition = cloud.Initial;
    }
}
