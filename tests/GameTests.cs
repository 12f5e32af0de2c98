/*
 * Drives the Game scene through the Play helpers, one behaviour per fact. Each test enters a level
 * with StartLevel, moves time or input forward with Do, then reads objects, PlayerPrefs and UI
 * text. Tests that visit a second level first return to the menu with Pause.OnHome and a short
 * wait. The last test sets START_SCENE to Main before Restart, so it checks that scene instead.
 */
using System.Linq;
using UnityEngine;
using UnityEngine.UI;
using Xunit;

/// <summary>What the Game scene does, one test each, and one test for the older Main scene.</summary>
public class GameTests : Play
{
    [Fact]
    public void LevelStartActivatesTheSavedShipEscortsAndTotals()
    {
        // Saved ship 2 shows Ship3 and not Ship1, while lbb 1 and rbb 3 pick LeftEscort1 and
        // RightEscort3 by the same number.
        PlayerPrefs.SetInt("S_ship", 2);
        PlayerPrefs.SetInt("lbb", 1);
        PlayerPrefs.SetInt("rbb", 3);
        Restart();
        StartLevel(1);
        Assert.True(Shown("Ship3"));
        Assert.False(Shown("Ship1"));
        Assert.Equal(new[] { 1, 1 }, new[] { "LeftEscort1(Clone)", "RightEscort3(Clone)" }.Select(Count));
        // Level 1 expects 30 enemies and 2 bases, the totals the boss test sets later to earn
        // every medal.
        Assert.Equal(new[] { "/ 30", "/ 2" }, new[] { "EnemyTotal", "BaseTotal" }.Select(Text));
        Assert.True(Shown("Background0"));
        Assert.Equal("Level0", DDOL.Inst.Dbg.GetComponent<AudioSource>().clip.name);
        Assert.True(Get<Bgscroll>("BGCamera").enabled);

        Do("call Pause.OnHome", "wait 0.1");
        // Level 5 is a boss level, with no base counter, an enemy total of 0 and no background
        // scrolling.
        StartLevel(5);
        Assert.False(Shown("BaseCounter"));
        Assert.Equal("/ 0", Text("EnemyTotal"));
        Assert.False(Get<Bgscroll>("BGCamera").enabled);
    }

    [Fact]
    public void WavesSpawnAlongTheirPathsAndTheBossComesLast()
    {
        StartLevel(1);
        // By 5.6 seconds the first Enemy1 is on path 1 at play height 54, and it travels more than
        // 10 units in the next half second.
        Do("wait 5.6");
        var enemy = Engine.ActiveObjects().First(g => g.name == "Enemy1(Clone)");
        Assert.Same(Allpath.instance.ALLpathlist[1], enemy.GetComponent<SWS.splineMove>().pathContainer);
        Vector3 start = enemy.transform.position;
        Do("wait 0.5");
        Assert.Equal(54, enemy.transform.position.y);
        Assert.True(Vector3.Distance(start, enemy.transform.position) > 10);
        Assert.Equal(0, Count("Boss1(Clone)"));
        // The boss comes only after the waves, once 85 more seconds have passed.
        Do("wait 85");
        Assert.Equal(1, Count("Boss1(Clone)"));

        Do("call Pause.OnHome", "wait 0.1");
        // Level 10, also a boss level, has its tank boss at once.
        StartLevel(10);
        Assert.Equal(1, Count("Boss Tank(Clone)"));
    }

    [Fact]
    public void ShipFollowsThePointerWithinBoundsAndFiresPooledBolts()
    {
        StartLevel(1);
        // A touch at the screen corner pulls the ship to the edge of its bounds, here x 220 and z
        // 30 at play height 54.
        Do("touch 720 1280", "wait 2", "release");
        Assert.Equal(new Vector3(220, 54, 30), Ship.transform.position);
        Do("wait 3");
        var pool = ObjectPooler.SharedInstance.pooledObjects;
        // The pool keeps 20 bolts and reuses them, and every active bolt sits below z 70.
        Assert.Equal(20, pool.Count);
        Assert.Contains(pool, b => b.activeSelf);
        Assert.All(pool.Where(b => b.activeSelf), b => Assert.True(b.transform.position.z < 70));
    }

    [Fact]
    public void HoldingTheShipUnderAWaveShootsEnemiesDown()
    {
        StartLevel(1);
        Do("touch 360 256", "wait 12");
        Assert.True(int.Parse(Text("EnemyKilled")) > 0);
        Assert.Contains(Engine.AllObjects(), g => g.name == "Enemy1Explosion(Clone)");
    }

    [Fact]
    public void EnemyShotsAndContactLowerHealthUntilTheShipExplodes()
    {
        StartLevel(1);
        // The three kinds of enemy shot raise Alert1. Together with the hazard's contact they take
        // health to 45 on both the pref and the slider, and the alert clears.
        Spawn(Template("EnemyBullet"), 180, -88);
        Spawn(Template("AimBullet"), 180, -80);
        Spawn(Template("BossBullet"), 180, -86);
        Do("wait 0.1");
        Assert.True(Shown("Alert1"));
        Spawn(GameControllerFinal.Inst.hazards[0], 180, -88);
        Do("wait 0.3");
        Assert.Equal(45, Pref("CurrentHealth"));
        Assert.Equal(45, Get<Slider>("PlayerHealth").value);
        Assert.False(Shown("Alert1"));

        // At 10 health one bullet is enough, and the ship is destroyed at once, while the GameOver
        // panel appears only about 2 seconds later.
        PlayerPrefs.SetInt("CurrentHealth", 10);
        Spawn(Template("EnemyBullet"), 180, -88);
        Do("wait 0.1");
        Assert.True(PlayerController.Inst == null);
        Assert.Equal(1, Count("PlayerExplosion0(Clone)"));
        Assert.False(Shown("GameOver"));
        Do("wait 2");
        Assert.True(Shown("GameOver"));
        // Losing switches the music to the menu clip and plays Mission_Faild, and Restart leads to
        // the menu's level screen.
        Assert.Equal("Menu", DDOL.Inst.Dbg.GetComponent<AudioSource>().clip.name);
        Assert.Contains(Played, c => c.name == "Mission_Faild");
        Do("click Restart", "wait 0.1");
        Assert.Equal("Menu", Engine.ActiveScene);
        Assert.True(Shown("LevelScreen"));
    }

    [Fact]
    public void PowerUpsAndTheirButtonsSpendStocksAndRunTheirTimers()
    {
        StartLevel(1);
        // Each button spends one stock, leaving 1 of each.
        Do("click ShieldButton", "click BulletButton", "wait 0.3");
        Assert.Equal(new[] { 1, 1 }, new[] { "Protection_Power", "BullatPower" }.Select(Pref));
        Assert.True(Shown("Protect(Clone)"));
        Assert.True(Count("PowerBolt0(Clone)") > 0);
        // While shielded, a bullet leaves health at its full 100, and the shield is gone within 10
        // seconds.
        Spawn(Template("EnemyBullet"), 180, -74);
        Do("wait 0.1");
        Assert.Equal(100, Pref("CurrentHealth"));
        Do("wait 10");
        Assert.False(Shown("Protect(Clone)"));

        Spawn(Template("LaserPowerPickup"), 180, -88);
        Spawn(Template("MegnetPickup"), 180, -88);
        Do("wait 0.1");
        Assert.True(Shown("Laser") && Shown("LaserCube"));
        // An enemy with 1000 health dies within 0.1 seconds under the laser.
        var enemy = Spawn(GameControllerFinal.Inst.hazards[0], 180, -20);
        enemy.GetComponent<EnemyHealtbar>().CurrentHealth = 1000;
        Do("wait 0.1");
        Assert.True(enemy == null);
        // The magnet pickup only adds a stock, and the magnet turns on from its button. One Rocket
        // press launches 11 rockets.
        Assert.Equal(1, Pref("Magnet_power"));
        Assert.False(PlayerController.Inst.Magnet);
        Do("click MagnetButton", "click RocketButton", "wait 0.1");
        Assert.True(PlayerController.Inst.Magnet);
        Assert.Equal(1, Pref("RocketPower"));
        Assert.Equal(11, Count("Rocket(Clone)"));
        Do("wait 5");
        Assert.False(Shown("Laser"));

        // With one Snak stock, its button fires PowerBolt2 bolts.
        PlayerPrefs.SetInt("Snak", 1);
        Do("click SnakButton", "wait 0.5");
        Assert.True(Count("PowerBolt2(Clone)") > 0);
    }

    [Fact]
    public void HoveringOverABaseFillsItsBarAndLeavingResetsIt()
    {
        StartLevel(1);
        // hazards[16] is a base. A second near it fills its bar about half way and draws a
        // two-point line.
        var station = Spawn(GameControllerFinal.Inst.hazards[16], 180, -88);
        var bar = station.transform.GetChild(0).GetComponent<Image>();
        Do("wait 1");
        Assert.InRange(bar.fillAmount, 0.45f, 0.55f);
        Assert.Equal(2, station.GetComponent<LineRenderer>().positionCount);
        // Moving away for a second empties the bar again. Three seconds back over it counts the
        // base, shows its third child and puts a BaseIcon under MainScreenUI.
        Do("touch 360 600", "wait 1", "release");
        Assert.Equal(0, bar.fillAmount);
        Do("touch 360 256", "wait 3");
        Assert.Equal("1", Text("BaseDestroyed"));
        Assert.True(station.transform.GetChild(2).gameObject.activeSelf);
        Assert.Equal("MainScreenUI", Engine.AllObjects().First(g => g.name == "BaseIcon(Clone)").transform.parent.name);
    }

    [Fact]
    public void StarsDriftTheMagnetPullsThemAndTouchingScores()
    {
        StartLevel(1);
        // Spawned at z -20, the star is near z -35 after half a second, so it drifts toward
        // negative z at about 30 units a second.
        var star = Spawn(Template("Star"), 200, -20);
        Do("wait 0.5");
        Assert.InRange(star.transform.position.z, -36, -34);
        // With the magnet on, the star reaches the ship within 1.5 seconds, scoring 20 and playing
        // the Coin clip.
        PlayerController.Inst.Magnet = true;
        Do("wait 1.5");
        Assert.True(star == null);
        Assert.Equal("20", Text("Score"));
        Assert.Contains(Played, c => c.name == "Coin");
    }

    [Fact]
    public void BossTakesBoltAndLaserDamageAndItsDeathCompletesTheLevel()
    {
        var gc = StartLevel(1);
        // HoldFire stops the ship's bolts, so in the first half second only the laser hurts the
        // boss.
        HoldFire();
        var boss = Spawn(gc.Boss[0], 180, -50);
        var health = boss.GetComponent<BossHealthBar>();
        Spawn(Template("LaserPowerPickup"), 180, -88);
        Do("wait 0.5");
        Assert.Equal(90, health.bosscurrenthealth);
        Assert.Equal(90, health.BossHealth.value);

        // Firing resumes, and the kill and base counts are set to level 1's totals of 30 and 2.
        // The boss's death then gives medals 1, 2 and 3 and raises the level to 2.
        PlayerController.Inst.next_fire = 0;
        gc.Destroyenymy = 30;
        gc.DestryoBase = 2;
        Do("wait 2");
        Assert.True(boss == null);
        Assert.Equal(new[] { 1, 1, 1 }, new[] { 1, 2, 3 }.Select(m => DDOL.Inst.Get_Pref(1, m)));
        Assert.Equal(2, DDOL.Inst.Current_Level);
    }

    [Fact]
    public void LevelCompleteRaisesTheLevelAndPaysTheMission()
    {
        var gc = StartLevel(1);
        // Score 40 on top of the starting 500 coins gives 540 once the level completes, and the
        // saved level rises to 2.
        gc.AddScore(40);
        Do("call GameControllerFinal.LevelComplete");
        Assert.Equal(2, Pref("CurrentLevel"));
        Assert.Equal(540, Pref("Coin"));
        float z = Ship.transform.position.z;
        // About 5 seconds later the panel shows, the ship has flown ahead, and the mission rewards
        // are paid: coins 540 + 500 = 1040, nuts 100 + 50 = 150, settings 500 + 500 = 1000.
        Do("wait 5.1");
        Assert.True(Shown("LevelComplete"));
        Assert.True(Ship.transform.position.z > z + 20);
        Assert.Equal(new[] { 1040, 150, 1000 }, new[] { "Coin", "Nuts", "Setting" }.Select(Pref));
        Assert.Equal(new[] { "50", "500", "500" }, new[] { "RewardNuts", "RewardCoins", "RewardSettings" }.Select(Text));
        Do("click Next", "wait 0.1");
        Assert.Equal("Menu", Engine.ActiveScene);
        Assert.True(Shown("LevelScreen"));
    }

    [Fact]
    public void EscapePausesAndResumeContinues()
    {
        var gc = StartLevel(1);
        // Escape stops time, so the level's time counter holds still until Resume.
        Do("key Escape");
        Assert.Equal(0, Time.timeScale);
        Assert.True(Shown("PausePanel"));
        float t = gc.timecounter;
        Do("wait 1");
        Assert.Equal(t, gc.timecounter);
        Do("click Resume", "wait 1");
        Assert.False(Shown("PausePanel"));
        Assert.True(gc.timecounter > t);
        Do("click PauseButton");
        Assert.Equal(0, Time.timeScale);
        // Home goes to the menu and puts the time scale back to 1.
        Do("click Home", "wait 0.1");
        Assert.Equal("Menu", Engine.ActiveScene);
        Assert.Equal(1, Time.timeScale);
    }

    [Fact]
    public void SceneMotionAndEffectsRunWhereTheirCodeExpects()
    {
        PlayerPrefs.SetInt("lbb", 1);
        Restart();
        var gc = StartLevel(1);
        // hazards[19] is a tank whose first child turns but stays level, with forward.y at 0.
        var tank = Spawn(gc.hazards[19], 160, 0);
        var pickup = Spawn(Template("ProtectPowerPickup"), 150, 40);
        Vector3 camera = Obj("BGCamera").transform.position, map = Obj("Background0").transform.position;
        // Over 7 seconds the background camera advances more than 10 units along z, and the map
        // moves.
        Do("wait 7");
        Assert.True(Obj("BGCamera").transform.position.z > camera.z + 10);
        Assert.NotEqual(map, Obj("Background0").transform.position);
        Assert.Equal("Background", Get<Renderer>("Background0").sortingLayerName);
        var escort = Engine.ActiveObjects().First(g => g.name == "LeftEscort1(Clone)");
        Assert.InRange(escort.transform.position.x, 158.7f, 181.9f);
        Assert.True(Count("LeftEscort1Bolt(Clone)") > 0);
        Assert.True(Count("EnemyBullet(Clone)") + Count("BossBullet(Clone)") > 0);
        Assert.NotEqual(Quaternion.identity, tank.transform.GetChild(0).rotation);
        Assert.Equal(0, tank.transform.GetChild(0).forward.y, 3);
        // Pickups drift at -20 on z, and pooled bolts fly at 150 on z.
        Assert.Equal(-20, pickup.GetComponent<Rigidbody>().velocity.z, 3);
        Assert.Equal(new Vector3(0, 0, 150), ObjectPooler.SharedInstance.pooledObjects[0].GetComponent<Rigidbody>().velocity);
        var explosion = Object.Instantiate(gc.TankExp);
        Do("wait 2.1");
        Assert.True(explosion == null);
        Assert.NotNull(tank.GetComponent<BossAnimation>());
        Assert.NotNull(Obj("Bonus").GetComponent<FakeInstantiate>());
    }

    [Fact]
    public void OlderMainSceneSpawnsWavesScoresAndEnds()
    {
        // In Main the controller is GameController, not GameControllerFinal.
        System.Environment.SetEnvironmentVariable("START_SCENE", "Main");
        Restart();
        // The show step prints what is in play. A hazard is expected within 2 seconds and a Stone
        // within 35 more.
        Assert.Contains("in play: ship Player at x 0 z -10; Hazard", Do("wait 2", "show"));
        Assert.Contains("Stone", Do("wait 35", "show"));
        // A score of 1000 shows as Score:1000 and brings the Boss.
        Do("call GameController.AddScore 1000");
        Assert.Equal("Score:1000", Text("Score"));
        Assert.True(Shown("Boss"));
        var stone = Engine.ActiveObjects().First(g => g.name.StartsWith("Stone")).GetComponent<Rigidbody>();
        Assert.NotEqual(Vector3.zero, stone.angularVelocity);
        Assert.Equal(-10, stone.velocity.z, 3);
        // Completing saves level 1, shows three stars and slows time to 0.1. A later game over
        // prints the final score.
        Do("call GameController.LevelComplete");
        Assert.Equal(1, Pref("SavedLevel"));
        Assert.Equal("star3", Get<Image>("LevelCompleted").sprite.name);
        Assert.Equal(0.1f, Time.timeScale);
        Do("call GameController.GameOver");
        Assert.Equal("GameOver!! Your Score: 1000", Text("GameOverText"));
        // After 45 more seconds, R shows the restart text with time stopped, and the log mentions
        // 'PlayScreen'.
        Do("wait 45", "key R");
        Assert.Equal("Presss 'R' to Restart!", Text("RestartText"));
        Assert.Equal(0, Time.timeScale);
        Assert.Contains(Debug.Lines, l => l.Contains("'PlayScreen'"));
    }
}
