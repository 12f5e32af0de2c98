/*
 * Drives the Menu scene through the Play helpers. Each test clicks named buttons, waits out tweens
 * or timers, and reads PlayerPrefs, UI text and sprites. A fresh prefs file means the first-launch
 * wallet: 500 coins, 100 nuts, 1000 fuel (Life) and 500 settings. Tests that need other values set
 * prefs and call Restart so the menu reads them.
 */
using System.Linq;
using UnityEngine;
using UnityEngine.UI;
using Xunit;

/// <summary>What the Menu scene does, one test each.</summary>
public class MenuTests : Play
{
    [Fact]
    public void FirstLaunchSeedsTheWalletOnceAndShowsIt()
    {
        Do("wait 0.1");
        // The first launch seeds these prefs and marks ship 5 and backup ship 4 on each side as
        // purchased. Ship 1 is selected, with its sprite, price and stats.
        Assert.Equal(new[] { 500, 1, 10000, 1000, 100, 500 }, new[] { "Coin", "isMap", "Diomond", "Life", "Nuts", "Setting" }.Select(Pref));
        Assert.Equal(new[] { 1, 1, 1 }, new[] { "PurchasedShip5", "Purchased_Left_Ship4", "Purchased_Right_Ship4" }.Select(Pref));
        Assert.Equal(new[] { "500", "100", "1000", "500" }, new[] { "Coins", "ShopNuts", "ShopFuel", "ShopSettings" }.Select(Text));
        Assert.Equal("gamescreen_25", Get<Image>("ShipPreview").sprite.name);
        Assert.Equal("1", PlayerPrefs.GetString("CurrentShip"));
        Assert.Equal(new[] { "2000", "255", "255" }, new[] { "ShipPrice", "ShipATK", "ShipHP" }.Select(Text));

        // Seeding happens once: after a restart the saved 777 coins stay and do not return to 500.
        PlayerPrefs.SetInt("Coin", 777);
        Restart();
        Do("wait 0.1");
        Assert.Equal("777", Text("Coins"));
        Assert.Equal(1000, Pref("Life"));
    }

    [Fact]
    public void LevelMapLocksPastTheCurrentLevelAndCloses()
    {
        // CurrentLevel 3 unlocks levels 1 to 3. Level 4's button and its spin stay off, so
        // clicking it opens nothing.
        PlayerPrefs.SetInt("CurrentLevel", 3);
        Restart();
        Do("click Play", "wait 1.2");
        Assert.True(Shown("LevelScreen"));
        Assert.Equal(3, DDOL.Inst.Current_Level);
        Assert.Equal("7", Obj("Level7").transform.GetChild(0).GetComponent<Text>().text);
        Assert.True(Get<Button>("Level3").interactable);
        Assert.False(Get<Button>("Level4").interactable);
        Assert.False(Obj("Level4").transform.GetChild(1).GetComponent<RotationSpin>().enabled);
        // Opening the map scrolls it and raises the ship preview from 200 to 290, and closing puts
        // it back.
        Assert.Equal(0.07f, Get<Scrollbar>("LevelScroll").value);
        Assert.Equal(290, Obj("ShipPreview").transform.localPosition.y);
        Do("click Level4");
        Assert.False(Shown("PlayScreen"));

        Do("click LevelClose", "wait 1.2");
        Assert.False(Shown("LevelScreen"));
        Assert.Equal(200, Obj("ShipPreview").transform.localPosition.y);
        Assert.True(Get<Button>("TurnButton").interactable);

        // Going home from a level reopens the map, with isMap at 1.
        StartLevel(1);
        Do("click PauseButton", "click Home", "wait 0.2");
        Assert.Equal("Menu", Engine.ActiveScene);
        Assert.True(Shown("LevelScreen"));
        Assert.Equal(1, Pref("isMap"));
    }

    [Fact]
    public void MissionScreenShowsRewardsMedalsAndTheFuelGate()
    {
        PlayerPrefs.SetInt("CurrentLevel", 3);
        Restart();
        // Set_Pref(3, 2, 1) records medal 2 for level 3, so only Medal2 is shown.
        DDOL.Inst.Set_Pref(3, 2, 1);
        Do("click Play", "click Level3");
        // Level 3 pays 520 coins, 60 nuts and 520 settings, both shown and saved as the mission
        // prefs.
        Assert.Equal(new[] { "Level 3", "520", "60", "520" }, new[] { "MissionLevel", "MissionCoin", "MissionNuts", "MissionSettings" }.Select(Text));
        Assert.Equal(new[] { 520, 60, 520 }, new[] { "Mission_Coin", "Mission_Nuts", "Mission_settings" }.Select(Pref));
        Assert.Equal(new[] { false, true, false }, new[] { "Medal1", "Medal2", "Medal3" }.Select(n => Get<Image>(n).enabled));
        Assert.True(Get<Button>("PlayButton").interactable);
        Assert.False(Shown("ShopButton"));

        // Play costs 100 fuel (1000 falls to 900 in the next test), so 99 is too little. The menu
        // stays, fuel is unchanged and the shop button appears.
        PlayerPrefs.SetInt("Life", 99);
        Do("click BackButton", "click Level3", "click PlayButton");
        Assert.Equal("Menu", Engine.ActiveScene);
        Assert.Equal(99, Pref("Life"));
        // The shop button opens the instant shop over the mission, and backing out leaves Play
        // disabled.
        Do("click ShopButton");
        Assert.True(Shown("InstScreen"));
        Assert.False(Shown("PlayScreen"));
        Do("click InstBack");
        Assert.False(Get<Button>("PlayButton").interactable);
        Assert.True(Shown("ShopButton") && !Shown("InstScreen"));

        // Info2 shows its text in a panel that closes itself within about a second.
        Do("click Info2");
        Assert.Equal("Need For Backup Ship", Text("InfoText"));
        Assert.True(Shown("InfoPanel"));
        Do("wait 1.1");
        Assert.False(Shown("InfoPanel"));

        Do("click BackButton", "call UI_Controller.SimpleClose LevelScreen");
        Assert.False(Shown("LevelScreen"));
    }

    [Fact]
    public void PlaySpendsFuelAndLoadsTheChosenLevel()
    {
        PlayerPrefs.SetInt("CurrentLevel", 2);
        Restart();
        // Playing spends 100 fuel and loads the Game scene at level 2, whose enemy total is 35.
        Do("click Play", "click Level2", "click PlayButton");
        Assert.Equal(900, Pref("Life"));
        Assert.Equal("Game", Engine.ActiveScene);
        Do("wait 0.1");
        Assert.Equal(2, DDOL.Inst.Current_Level);
        Assert.Equal("/ 35", Text("EnemyTotal"));
    }

    [Fact]
    public void CoinShopBuysWithCoinsAndFliesIcons()
    {
        // BuySettings500 turns all 500 coins into 250 settings (500 to 750) and sends fly icons
        // that are gone within 2 seconds.
        Do("click Shop", "click BuySettings500", "wait 0.5");
        Assert.Equal(0, Pref("Coin"));
        Assert.Equal(750, Pref("Setting"));
        Assert.True(Count("FlyIcon(Clone)") >= 2);
        Do("wait 1.5");
        Assert.Equal(0, Count("FlyIcon(Clone)"));

        // With no coins the next buy writes nothing and shows NotEnoughCoin for about 3 seconds.
        Do("click BuyNuts500");
        Assert.Equal(100, Pref("Nuts"));
        Assert.True(Shown("NotEnoughCoin"));
        Do("wait 3.1");
        Assert.False(Shown("NotEnoughCoin"));
    }

    [Fact]
    public void PowerShopBuysAPowerForAThousandCoins()
    {
        PlayerPrefs.SetInt("Coin", 3000);
        // Three powers at 1000 coins each use up exactly 3000.
        Do("click Shop", "click BuyShield", "click BuyRocket", "click BuyBullet");
        Assert.Equal(0, Pref("Coin"));
        Assert.Equal(new[] { 1, 1, 1 }, new[] { "Protection_Power", "RocketPower", "BullatPower" }.Select(Pref));
    }

    [Fact]
    public void ShipShopPicksPricesAndUpgradesAShip()
    {
        // Ship 2 costs 5000 settings, with ATK 300 and HP 500. With 500 settings its button is off
        // and a click writes nothing.
        Do("click Shop", "click Ship2", "wait 0.1");
        Assert.Equal("2", PlayerPrefs.GetString("CurrentShip"));
        Assert.Equal("enemy_25", Get<Image>("ShipPreview").sprite.name);
        Assert.Equal(new[] { "5000", "300", "500", "BUY" }, new[] { "ShipPrice", "ShipATK", "ShipHP", "BuyLabel" }.Select(Text));
        Assert.False(Get<Button>("BuyShip").interactable);
        Do("click BuyShip");
        Assert.Equal(new[] { 500, 1 }, new[] { "Setting", "PurchasedShip2" }.Select(Pref));

        // At 6000 the purchase leaves 1000, PurchasedShip2 goes from 1 to 2, S_ship becomes 1, ATK
        // rises to 305 and the label reads UPGRADE.
        PlayerPrefs.SetInt("Setting", 6000);
        Do("wait 0.1");
        Assert.True(Get<Button>("BuyShip").interactable);
        Do("click BuyShip", "wait 0.1");
        Assert.Equal(new[] { 1000, 2, 1 }, new[] { "Setting", "PurchasedShip2", "S_ship" }.Select(Pref));
        Assert.Equal(new[] { "305", "UPGRADE" }, new[] { "ShipATK", "BuyLabel" }.Select(Text));
    }

    [Fact]
    public void BackupShopsPriceByCountAndGateOnNuts()
    {
        // Backup prices are in nuts. Left ship 2 costs 1000, so with 100 nuts its button is off,
        // LeftNoNuts shows, and a click writes nothing.
        Do("click Shop", "click Left2", "wait 0.1");
        Assert.Equal("plane_37", Get<Image>("LeftPreview").sprite.name);
        Assert.Equal("1000", Text("LeftPrice"));
        Assert.False(Get<Button>("BuyLeft").interactable);
        Assert.True(Shown("LeftNoNuts"));
        Do("click BuyLeft");
        Assert.Equal(new[] { 100, 1 }, new[] { "Nuts", "Purchased_Left_Ship2" }.Select(Pref));

        // Buying at 12000 leaves 11000, sets the ship's count to 2, L_Backup to 1 and lbb to 2,
        // and raises the shown price from 1000 to 1005.
        PlayerPrefs.SetInt("Nuts", 12000);
        Do("wait 0.1", "click BuyLeft", "wait 0.1");
        Assert.Equal(new[] { 11000, 2, 1, 2 }, new[] { "Nuts", "Purchased_Left_Ship2", "L_Backup", "lbb" }.Select(Pref));
        Assert.Equal("1005", Text("LeftPrice"));

        // Right ship 4 is seeded at 1 and costs 10000. Buying takes 11000 to 1000, its count to 2,
        // R_Backup to 3 and rbb to 4.
        Do("click Right4", "wait 0.1");
        Assert.Equal("10000", Text("RightPrice"));
        Assert.True(Get<Button>("BuyRight").interactable);
        Do("click BuyRight", "wait 0.1");
        Assert.Equal(new[] { 1000, 2, 3, 4 }, new[] { "Nuts", "Purchased_Right_Ship4", "R_Backup", "rbb" }.Select(Pref));

        // 10005 nuts cover the left price of 1005 and keep both buy buttons on, right ship 3
        // included.
        PlayerPrefs.SetInt("Nuts", 10005);
        Do("wait 0.1");
        Assert.True(Get<Button>("BuyLeft").interactable && Get<Button>("BuyRight").interactable);
        Do("click Right3");
        Assert.True(Get<Button>("BuyRight").interactable);
        Assert.False(Shown("RightNoNuts"));
    }

    [Fact]
    public void StoreAnswersUnpaidUnlessATestApproves()
    {
        // An unapproved store purchase fails, logs OnPurchaseFailed and leaves coins at 500.
        // ApproveNextPurchaseInTest lets the next one through for +1000.
        Do("click Store", "click Buy_1000_Coin");
        Assert.Equal(500, Pref("Coin"));
        Assert.Contains(Debug.Lines, l => l.StartsWith("OnPurchaseFailed"));

        UnityEngine.Purchasing.UnityPurchasing.ApproveNextPurchaseInTest();
        Do("click Buy_1000_Coin", "wait 0.3");
        Assert.Equal(1500, Pref("Coin"));
        Assert.True(Count("FlyIcon(Clone)") > 0);
    }

    [Fact]
    public void DailyGiftGivesOneGiftAndStartsTheSharedCooldown()
    {
        // GiftButton1 opens a gift with a 23:59 countdown, and claiming closes its panel.
        Do("wait 0.1", "click GiftButton1", "wait 1.1");
        Assert.True(Shown("GiftPanel1"));
        Assert.StartsWith("23:59:", Text("GiftTimer1"));
        Do("click Claim1");
        Assert.False(Shown("GiftPanel1"));

        // Nuts, fuel and settings start at 100 + 1000 + 500 = 1600. One gift adds 10, shows
        // exactly one gift icon, disables the button and starts a countdown under 4 hours.
        Assert.True(Get<Button>("GiftButton").interactable);
        Do("click GiftButton", "wait 1.1");
        Assert.Equal(1600 + 10, Pref("Nuts") + Pref("Life") + Pref("Setting"));
        Assert.Single(new[] { "GiftNuts", "GiftFuel", "GiftSettings" }, Shown);
        Assert.False(Get<Button>("GiftButton").interactable);
        Assert.StartsWith("3:59:", Text("GiftTimer"));
        // During the countdown another click gives nothing.
        Do("click GiftButton");
        Assert.Equal(1600 + 10, Pref("Nuts") + Pref("Life") + Pref("Setting"));
        Do("click Claim");
        Assert.False(Shown("GiftPanel"));
        Assert.DoesNotContain(new[] { "GiftNuts", "GiftFuel", "GiftSettings" }, Shown);

        // After a restart GiftButton1 stays off, so its cooldown survives in the saved prefs.
        Restart();
        Do("wait 0.1");
        Assert.False(Get<Button>("GiftButton1").interactable);
    }

    [Fact]
    public void SoundTogglesMuteMusicAndEffects()
    {
        // MusicToggle mutes the DDOL's Dbg source and sets Muted 1 and soundon 0. SoundToggle
        // mutes the DDOL's own source, with Muted1 1 and Music 0.
        Do("click MusicToggle");
        Assert.Equal(new[] { 1, 0 }, new[] { "Muted", "soundon" }.Select(Pref));
        Assert.True(DDOL.Inst.Dbg.GetComponent<AudioSource>().mute);
        Assert.True(Shown("MusicOff"));
        Do("click SoundToggle");
        Assert.Equal(new[] { 1, 0 }, new[] { "Muted1", "Music" }.Select(Pref));
        Assert.True(DDOL.Inst.GetComponent<AudioSource>().mute);
        Assert.True(Shown("SoundOff"));
        Do("click MusicToggle", "click SoundToggle");
        Assert.False(DDOL.Inst.Dbg.GetComponent<AudioSource>().mute || DDOL.Inst.GetComponent<AudioSource>().mute);
        Assert.True(Shown("MusicOn") && Shown("SoundOn"));
    }

    [Fact]
    public void RateShareAndMoreOpenTheirPages()
    {
        // Rate opens this app's store page and sets Rated, Share starts an Android intent of type
        // text/plain, and More opens a developer page.
        Do("click Rate");
        Assert.EndsWith("details?id=" + Application.identifier, Application.OpenedURLs.Last());
        Assert.Equal(1, Pref("Rated"));
        Do("click Share");
        Assert.Contains("setType(text/plain)", AndroidJavaObject.Started.Last());
        Do("click More");
        Assert.Contains("/developer?id=", Application.OpenedURLs.Last());
    }

    [Fact]
    public void ExitQuitsOrClosesTheDialog()
    {
        // Only ExitYes asks the engine to quit; ExitNo just hides the dialog.
        Do("click Exit");
        Assert.True(Shown("ExitDialog"));
        Do("click ExitNo");
        Assert.False(Shown("ExitDialog"));
        Assert.False(Engine.QuitRequested);
        Do("click Exit", "click ExitYes");
        Assert.True(Engine.QuitRequested);
    }

    [Fact]
    public void MenuPartsMoveAsTheirCodeSays()
    {
        Quaternion spin = Obj("Glow").transform.rotation;
        Do("click Play", "wait 0.5");
        Assert.NotEqual(spin, Obj("Glow").transform.rotation);
        // Two seconds after opening a mission, the tweened parts sit at these local positions and
        // IntroShip is at scale 5.
        Do("click Level1", "wait 2");
        Assert.Equal(new Vector3(297, -160, 147), new Vector3(Obj("SideLeft").transform.localPosition.x, Obj("LeftPreview").transform.localPosition.x, Obj("RightPreview").transform.localPosition.x));
        Assert.Equal(new Vector3(-192, 22, -34), new Vector3(Obj("Play").transform.localPosition.y, Obj("BottomBar3").transform.localPosition.y, Obj("TopBar2").transform.localPosition.y));
        Assert.Equal(new Vector3(86, -283, 83), new Vector3(Obj("MissionLevel").transform.localPosition.y, Obj("PlayButton").transform.localPosition.x, Obj("Mission").transform.localPosition.y));
        Assert.Equal(new Vector3(5, 5, 5), Obj("IntroShip").transform.localScale);
        Assert.Equal(-300, Obj("LeftCloud").transform.localPosition.y);
        // The drift cloud is at x 400 after 5 seconds and at x -400 about a second later.
        Do("wait 5");
        Assert.Equal(new Vector3(400, 300, 0), Obj("DriftCloud").transform.localPosition);
        Do("wait 1.1");
        Assert.Equal(new Vector3(-400, 300, 0), Obj("DriftCloud").transform.localPosition);
    }
}
