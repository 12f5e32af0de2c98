/*
 * Checks, one at a time, the rules the scenes rest on: price edges, store approval, gift
 * durations, health, pooling, boss endings and stock pickups. Tests often set a pref, counter or
 * field directly to reach a branch, then read the result.
 */
using System.Linq;
using UnityEngine;
using UnityEngine.UI;
using Xunit;

/// <summary>The rules, branches and error paths that the scenes rest on.</summary>
public class RuleTests : Play
{
    [Fact]
    public void CoinShopsAllowTheExactPriceAndWriteNothingOneCoinShort()
    {
        // One coin short of the 2000-coin fuel buy and the 1000-coin shield, neither writes
        // anything, and NotEnoughCoinShop appears.
        PlayerPrefs.SetInt("Coin", 1999);
        Do("click Shop", "click BuyFuel2000");
        PlayerPrefs.SetInt("Coin", 999);
        Do("click BuyShield");
        Assert.Equal(new[] { 999, 1000, 0 }, new[] { "Coin", "Life", "Protection_Power" }.Select(Pref));
        Assert.True(Shown("NotEnoughCoinShop"));

        // The exact price goes through: 2000 coins buy 100 fuel (1000 to 1100) and 1000 coins buy
        // 150 nuts (100 to 250). The rocket buy then fails at 0.
        PlayerPrefs.SetInt("Coin", 2000);
        Do("call UI_Controller.On_Shop", "click InstFuel100");
        Assert.Equal(new[] { 0, 1100 }, new[] { "Coin", "Life" }.Select(Pref));
        PlayerPrefs.SetInt("Coin", 1000);
        Do("click BuyNuts1000", "click BuyRocket");
        Assert.Equal(new[] { 0, 250, 0 }, new[] { "Coin", "Nuts", "RocketPower" }.Select(Pref));
    }

    [Fact]
    public void StoreCreditsEachCurrencyOnlyWhenApproved()
    {
        Do("click Store");
        // For each pack the first click is refused and changes nothing. Once approved, the second
        // click adds the full amount.
        foreach (var (buy, key, amount) in new[] { ("Buy_5000_Gears", "Setting", 5000), ("Buy_500_Fuels", "Life", 500), ("Buy_1000_Nuts", "Nuts", 1000) })
        {
            int before = Pref(key);
            Do("click " + buy);
            Assert.Equal(before, Pref(key));
            UnityEngine.Purchasing.UnityPurchasing.ApproveNextPurchaseInTest();
            Do("click " + buy);
            Assert.Equal(before + amount, Pref(key));
        }
    }

    [Fact]
    public void DailyGiftIgnoresOtherDurations()
    {
        // Both timers get durations they don't answer, so neither opens a panel nor saves
        // SavedDate.
        Do("wait 0.1", "call RewardTimer.GetReward 100", "call RewardTimer1.GetReward 240");
        Assert.False(PlayerPrefs.HasKey("SavedDate"));
        Assert.False(Shown("GiftPanel") || Shown("GiftPanel1"));
        Assert.True(Get<Button>("GiftButton").interactable);
    }

    [Fact]
    public void ComingBackToTheMenuKeepsOneSoundObjectAndRefillsTheSources()
    {
        StartLevel(1);
        Do("call Pause.OnHome", "wait 0.1");
        // Returning to the menu keeps a single DDOL, and the new UI_Controller takes its two
        // sources.
        Assert.Single(Engine.AllObjects(), g => g.name == "DDOL");
        Assert.Same(DDOL.Inst.Dbg.GetComponent<AudioSource>(), UI_Controller.Inst.bg);
        Assert.Same(DDOL.Inst.Dsg.GetComponent<AudioSource>(), UI_Controller.Inst.sc);
    }

    [Fact]
    public void EveryLevelStartsCleanAndBossLevelsHideTheBaseCounter()
    {
        // Twenty plays at 100 fuel each need 2000, so 5000 covers every level. Every fifth level
        // hides the base counter.
        PlayerPrefs.SetInt("Life", 5000);
        for (int n = 1; n <= 20; n++)
        {
            StartLevel(n);
            Do("wait 1");
            Assert.Empty(Engine.Errors);
            Assert.StartsWith("/ ", Text("EnemyTotal"));
            Assert.Equal(n % 5 != 0, Shown("BaseCounter"));
            Do("call Pause.OnHome", "wait 0.1");
        }
    }

    [Fact]
    public void BoltsFillTheEnemyBarThenKillAndPartsExplodeByName()
    {
        var gc = StartLevel(1);
        var enemy = Spawn(gc.hazards[0], 180, -60);
        var health = enemy.GetComponent<EnemyHealtbar>();
        // A 40-point enemy shows half its bar after 0.2 seconds of bolts and dies by 0.7, raising
        // the kill count, while the pool stays at 20.
        health.StartHealth = 40;
        health.CurrentHealth = 40;
        Do("wait 0.2");
        Assert.Equal(0.5f, health.Healthbar.fillAmount);
        Assert.Equal(20, ObjectPooler.SharedInstance.pooledObjects.Count);
        Do("wait 0.5");
        Assert.True(enemy == null);
        Assert.Equal(1, gc.Destroyenymy);
        Assert.Equal("1", Text("EnemyKilled"));

        var weak = Spawn(gc.hazards[0], 180, -60).GetComponent<EnemyHealtbar>();
        weak.CurrentHealth = 10;
        Do("wait 0.5");
        Assert.Equal(2, gc.Destroyenymy);

        // hazards[15] explodes as HeavyExplosion, and no child named Left remains.
        var heavy = Spawn(gc.hazards[15], 188, -60);
        Do("wait 0.5");
        Assert.Equal(1, Count("HeavyExplosion(Clone)"));
        Assert.True(heavy.transform.Cast<Transform>().All(t => t.name != "Left"));
    }

    [Fact]
    public void RocketsAreRemovedWhenTheyHitAnEnemy()
    {
        var gc = StartLevel(1);
        HoldFire();
        // With bolts held only rockets hit. Of the 11 a press launches, 10 remain, and the enemy
        // loses 10 health.
        var enemy = Spawn(gc.hazards[0], 180, -40);
        enemy.GetComponent<EnemyHealtbar>().CurrentHealth = 1000;
        Do("call PlayerController.RocketPowerBtn", "wait 0.5");
        Assert.Equal(10, Count("Rocket(Clone)"));
        Assert.Equal(990, enemy.GetComponent<EnemyHealtbar>().CurrentHealth);
    }

    [Fact]
    public void ABatteryRestoresTheHealthTheNextHitReads()
    {
        StartLevel(1);
        // The battery raises health from 40 before the next bullet, so the ship ends at 90 on both
        // the pref and the slider.
        PlayerPrefs.SetInt("CurrentHealth", 40);
        Spawn(Template("BettryPickup"), 180, -88);
        Do("wait 0.1");
        Spawn(Template("EnemyBullet"), 180, -88);
        Do("wait 0.1");
        Assert.Equal(90, Pref("CurrentHealth"));
        Assert.Equal(90, Get<Slider>("PlayerHealth").value);
    }

    [Fact]
    public void ThePoolGrowsOnlyWhenAllowedAndOtherwiseGivesNothing()
    {
        StartLevel(1);
        var pool = ObjectPooler.SharedInstance;
        // With every bolt active the pool adds a 21st. With expansion off it returns null, and it
        // also returns null for a Rocket request.
        pool.pooledObjects.ForEach(b => b.SetActive(true));
        Assert.NotNull(pool.GetPooledObject("PlayerBolt"));
        Assert.Equal(21, pool.pooledObjects.Count);
        pool.pooledObjects.ForEach(b => b.SetActive(true));
        pool.itemsToPool[0].shouldExpand = false;
        Assert.Null(pool.GetPooledObject("PlayerBolt"));
        Assert.Null(pool.GetPooledObject("Rocket"));
    }

    [Fact]
    public void BossDeathEndsTheGameWhenEnemiesOrBasesAreLeftAndCompletesBossLevels()
    {
        // Level 1 with bases cleared and no kills gets medal 2 only, and level 2 with 35 kills
        // gets medals 1 and 2. Neither completes, and GameOver shows. Boss level 5 completes with
        // no medals.
        foreach (var (level, killed, bases, medals, complete) in new[] { (1, 0, 2, "010", false), (2, 35, 0, "110", false), (5, 0, 0, "000", true) })
        {
            var gc = StartLevel(level);
            gc.Destroyenymy = killed;
            gc.DestryoBase = bases;
            var boss = Spawn(gc.Boss[0], 150, 0).GetComponent<BossHealthBar>();
            Do("wait 0.1");
            boss.bosscurrenthealth = 0;
            boss.BossAttack();
            Assert.Equal(medals, string.Concat(new[] { 1, 2, 3 }.Select(m => DDOL.Inst.Get_Pref(level, m))));
            Assert.Equal(complete ? level + 1 : level, DDOL.Inst.Current_Level);
            Do("wait 2.1");
            Assert.Equal(!complete, Shown("GameOver"));
            Do("call GameControllerFinal.OnHome", "wait 0.1");
        }
    }

    [Fact]
    public void TheSavedLevelIsNeverLowered()
    {
        PlayerPrefs.SetInt("CurrentLevel", 5);
        var gc = StartLevel(1);
        gc.LevelComplete();
        Assert.Equal(5, Pref("CurrentLevel"));
    }

    [Fact]
    public void EscapeDoesNothingWhileAResultPanelShows()
    {
        var gc = StartLevel(1);
        // While the game-over panel is active, Escape neither stops time nor opens the pause
        // panel.
        gc.GameOverscreen.SetActive(true);
        Do("key Escape");
        Assert.Equal(1, Time.timeScale);
        Assert.False(Shown("PausePanel"));
    }

    [Fact]
    public void StockPickupsAddOneAndTheShieldPickupHides()
    {
        // Magnet and Snak start at 3 and stay 3 after their pickups. Shield, bullet and rocket
        // stocks end at 3, and the shield pickup hides itself.
        PlayerPrefs.SetInt("Magnet_power", 3);
        PlayerPrefs.SetInt("Snak", 3);
        StartLevel(1);
        var shield = Spawn(Template("ProtectPowerPickup"), 180, -88);
        foreach (var pickup in new[] { "BullatPowerPickup", "RocketPickup", "SpiralBullatPickup", "MegnetPickup", "SnakPickup" })
            Spawn(Template(pickup), 180, -88);
        Do("wait 0.1");
        Assert.Equal(new[] { 3, 3, 3, 1, 3, 3 }, new[] { "Protection_Power", "BullatPower", "RocketPower", "SpiralBullat", "Magnet_power", "Snak" }.Select(Pref));
        Assert.False(shield.activeSelf);
        // The first spiral pickup only sets its stock to 1. A second turns spiral fire on, with
        // the stock still at 1.
        Assert.False(PlayerController.Inst.Spiralbool);
        Spawn(Template("SpiralBullatPickup"), 180, -88);
        Do("wait 0.1");
        Assert.True(PlayerController.Inst.Spiralbool);
        Assert.Equal(1, Pref("SpiralBullat"));
    }

    [Fact]
    public void TheShipLevelPicksTheBoltAndHowManyFire()
    {
        // PurchasedShip1 at 3 makes the pool's bolt Bolt4, and setting next_fire to 0 fires one
        // shot of three bolts.
        PlayerPrefs.SetInt("PurchasedShip1", 3);
        Restart();
        StartLevel(1);
        HoldFire();
        PlayerController.Inst.next_fire = 0;
        Do("wait 0.02");
        Assert.Equal("Bolt4", ObjectPooler.SharedInstance.itemsToPool[0].objectToPool.name);
        Assert.Equal(3, Count("Bolt4(Clone)"));
    }
}
