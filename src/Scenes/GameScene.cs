/*
 * Builds the gameplay scene in code and fills a GameControllerFinal with every text, panel,
 * template and list it reads. Build runs its helpers in a fixed order, because later ones use
 * earlier results: prefabs and gc are set first, Ships fills gc.PlayerList, and the enemies share
 * one pickup list and one set of bullet templates made just before them. Templates such as bullets
 * and pickups are shared by reference, while each Explosion call makes a fresh template named for
 * its owner. Paths lays out 74 waypoint paths under one Allpath. The 35-slot hazard list holds
 * plain enemies, except for five slots replaced by special builds.
 */
using System.Collections.Generic;
using System.Linq;
using SWS;
using UnityEngine;
using UnityEngine.UI;
using static SceneKit;

/// <summary>
/// The gameplay scene as Unity loads it. The world is seen from above: x across, z up the screen,
/// ships at height 54. The play area runs x 135..225 and z -120..40; the boundary box is a little
/// larger, and enemy paths start above it and end beside it.
/// </summary>
public static class GameScene
{
    /// <summary>
    /// Set at the top of Build and used as the parent by Explosion, Shot, Bolt and the enemy
    /// builders, so none of them may run before it is set.
    /// </summary>
    static Transform prefabs;
    /// <summary>
    /// Kept static so Ships and the later Build steps can fill the same controller's fields.
    /// </summary>
    static GameControllerFinal gc;

    public static void Build()
    {
        Audio();
        prefabs = Obj("Prefabs", null, null, false).transform;
        // Sits 200 units up over the middle of the play area: x 180 is halfway across 135..225,
        // and z -40 is halfway along -120..40.
        var camera = Obj("Main Camera", null, "MainCamera").At(180, 200, -40);
        camera.AddComponent<Camera>();
        camera.AddComponent<ShkingNew>();
        // In x and z, the 120 by 200 box is larger than the 90 by 160 play area, so objects have
        // already left the play area before they leave the box.
        var boundary = Obj("Boundary", null, "Boundary").At(180, 54, -40).Box(120, 400, 200);
        boundary.AddComponent<DestroyByBoundary>();
        var bonus = Obj("Bonus", null, "Bonus");
        bonus.AddComponent<FakeInstantiate>();

        // Host.Show treats the direct children of this holder that carry no Text, Slider or Button
        // as panels.
        var canvas = Obj("MainScreenUI").transform;
        gc = Obj("GameControllerFinal", null, "GameControllerFinal").AddComponent<GameControllerFinal>();
        gc.scoretext = Txt("Score", canvas, "0");
        gc.TE = Txt("EnemyTotal", canvas);
        gc.DE = Txt("EnemyKilled", canvas);
        gc.BASE = Obj("BaseCounter", canvas);
        gc.Total_Base = Txt("BaseTotal", gc.BASE.transform);
        gc.Destroy_Base = Txt("BaseDestroyed", gc.BASE.transform);
        gc.restarttext = Txt("RestartText", canvas);
        gc.gameovertext = Txt("GameOverText", canvas);
        gc.levellll = Txt("LevelLabel", canvas).gameObject;
        gc.GameOverscreen = Obj("GameOver", canvas);
        gc.GameOverTextFinal = Txt("FinalScore", gc.GameOverscreen.transform);
        Btn("Restart", gc.GameOverscreen.transform, gc.RestartGame);
        Btn("GameOverHome", gc.GameOverscreen.transform, gc.OnHome);
        gc.levelcomplete = Obj("LevelComplete", canvas);
        // The array order follows the name list: index 0 is nuts, 1 is coins and 2 is settings.
        gc.GameCompleteText = new[] { "RewardNuts", "RewardCoins", "RewardSettings" }.Select(n => Txt(n, gc.levelcomplete.transform)).ToArray();
        Btn("Next", gc.levelcomplete.transform, gc.NextLevel);
        Btn("CompleteHome", gc.levelcomplete.transform, gc.OnHome);
        gc.Alert = Obj("Alert", canvas, null, false);
        gc.Alert1 = Obj("Alert1", canvas, null, false);
        gc.Alert2 = Obj("Alert2", canvas, null, false);
        var pause = Obj("Pause").AddComponent<Pause>();
        pause.Ps = Obj("PausePanel", canvas, null, false);
        Btn("PauseButton", canvas, pause.OnPause);
        Btn("Resume", pause.Ps.transform, pause.OnResume);
        Btn("Home", pause.Ps.transform, pause.OnHome);
        // A z of 75 matches the first waypoint of every path, above the z 40 top of the play area.
        gc.spawnValues = new Vector3(0, 54, 75);
        // These are empty arrays rather than null, so any loop over Ship or stones runs zero
        // times.
        gc.Ship = new GameObject[0];
        gc.stones = new GameObject[0];

        // The BGCamera sits at y -50, just above the backgrounds at -60 and far below the ships at
        // 54.
        gc.BGCamera = Obj("BGCamera").At(180, -50, -40);
        gc.BGCamera.AddComponent<Bgscroll>().scrollspeed = 2;
        // Select passes each index 0..6 to Background, which gives Background0 to Background6.
        gc.LevelBG = Enumerable.Range(0, 7).Select(Background).ToArray();

        gc.TankExp = Explosion("TankExplosion");
        gc.Tank_Top_Exp = Explosion("TankTopExplosion");
        gc.Tank_Hevy = Explosion("HeavyTankExplosion");
        gc.HevyExplosion = Explosion("HeavyExplosion");
        gc.FinalExplosionBoss3 = Explosion("FinalExplosion");
        gc.ContinusExplosion = Explosion("BossExplosion");
        gc.FirstTop = Explosion("TopExplosion");

        Paths();
        Ships(canvas);
        gc.L_BackupShip = Enumerable.Range(0, 5).Select(i => Escort("LeftEscort" + i, 158.7f, 181.9f)).ToArray();
        gc.R_BackupShip = Enumerable.Range(0, 5).Select(i => Escort("RightEscort" + i, 178.1f, 201.3f)).ToArray();

        var pickups = Pickups();
        var bullet = Shot("EnemyBullet", "EnemyBolt");
        var straight = bullet.AddComponent<Enemy_Bullet>();
        straight.speed = 40;
        straight.damage = 10;
        straight.exp = Explosion("BulletHit");
        var aim = Shot("AimBullet", "EnemyBolt");
        var aimed = aim.AddComponent<Aim>();
        aimed.speed = 30;
        aimed.damage = 5;
        var bossBullet = Shot("BossBullet", "EnemyBolt", -40);
        var bossShot = bossBullet.AddComponent<BossBullet>();
        bossShot.Damage = 20;
        bossShot.exp = Explosion("BossBulletHit");

        // Enemy1 to Enemy35 fill the slots; i % 4 == 1 gives the aimed bullet to Enemy2, Enemy6,
        // Enemy10 and every fourth after them, and the rest fire the straight bullet. The enemies
        // for the slots replaced below are still created first.
        var hazards = new GameObject[35];
        for (int i = 0; i < 35; i++)
            hazards[i] = Enemy("Enemy" + (i + 1), null, i % 4 == 1 ? aim : bullet, pickups);
        // Slot 15 keeps the name Enemy16, but slot 16 becomes Base_Station and slots 19 to 21
        // become level bosses, so in those slots the names no longer match the slot plus one.
        hazards[15] = Heavy(pickups, bullet);
        hazards[16] = BaseStation();
        hazards[19] = BossLevelBoss("Boss Tank", new[] { "Enemy20" }, pickups, bossBullet);
        // Child 0 is the Turret that BossLevelBoss creates before BossBody adds its health slider
        // and gun.
        hazards[19].transform.GetChild(0).gameObject.AddComponent<Turretsrotetion>();
        hazards[20] = BossLevelBoss("Boss 5", new[] { "FirstTop", "SecondTop", "ThirdTop" }, pickups, bossBullet);
        hazards[21] = BossLevelBoss("Boss 6", new[] { "EnemyBoss1", "EnemyBoss2", "EnemyBoss3" }, pickups, bossBullet);
        gc.hazards = hazards;
        // Boss1 to Boss17 fill indices 0 to 16.
        gc.Boss = Enumerable.Range(1, 17).Select(i => Boss("Boss" + i, bossBullet)).ToArray();
        gc.BossExplosion = new GameObject[0];
    }

    static GameObject Background(int i)
    {
        // Each background is placed at y -60, below both cameras' reach onto the ship plane.
        var bg = Obj("Background" + i, null, null, false).At(180, -60, -40);
        var map = bg.AddComponent<ScrollMap>();
        map.scrollspeed = 1;
        map.tilesizez = 10;
        bg.AddComponent<Renderer>();
        bg.AddComponent<ShortingMesh>().MySortingLayer = "Background";
        var tile = Obj("Tile", bg.transform);
        // The Tile's 2D collider covers 200 by 200.
        tile.AddComponent<BoxCollider2D>().size = new Vector2(200, 200);
        tile.AddComponent<BgRepetingmap>();
        return bg;
    }

    /// <summary>
    /// Every call makes a new template under prefabs, named by the caller, and sets a DestroyByTime
    /// lifetime of 2.
    /// </summary>
    static GameObject Explosion(string name)
    {
        var e = Obj(name, prefabs);
        e.AddComponent<AudioSource>();
        e.AddComponent<DestroyByTime>().lifetime = 2;
        return e;
    }

    static GameObject Shot(string name, string tag, float vz = 0)
    {
        // vz goes to Body: 0 for the enemy and aimed bullets, -40 for the boss bullet.
        return Obj(name, prefabs, tag).Body(vz).Box(1, 40, 2);
    }

    // 74 paths: each starts above the play area, weaves down and leaves by a side. Bosses come in on
    // paths 28, 30 and 55, which stop near the top of the screen.
    static void Paths()
    {
        var manager = Obj("Waypoint Manager");
        var all = manager.AddComponent<Allpath>();
        for (int i = 0; i < 74; i++)
        {
            var path = Obj("Path" + i, manager.transform).AddComponent<PathManager>();
            // Paths 28, 30 and 55 drop straight from z 75 to 20 at x 180. The others take four
            // points whose x stays in 140..219. For example, path 1 runs 157 at z 75, 189 at z 10,
            // 141 at z -60, then exits at x 260 because it is odd. Even paths exit at x 100. Both
            // exits lie outside the boundary's x range of 120..240.
            float[][] points = i == 28 || i == 30 || i == 55
                ? new[] { new[] { 180f, 75 }, new[] { 180f, 20 } }
                : new[] { new[] { 140f + i * 17 % 80, 75 }, new[] { 140f + (i * 29 + 20) % 80, 10 }, new[] { 140f + (i * 41 + 40) % 80, -60 }, new[] { i % 2 == 0 ? 100f : 260, -70 } };
            // Every waypoint is at the ships' height 54, and the waypoints are named Waypoint0
            // onward in travel order.
            path.waypoints = points.Select((p, k) => Obj("Waypoint" + k, path.transform).At(p[0], 54, p[1]).transform).ToArray();
            // Paths are added in index order, so ALLpathlist[i] is Path i.
            all.ALLpathlist.Add(path);
        }
    }

    static void Ships(Transform canvas)
    {
        // One slider, starting full at 100, is shared by all five ships' Healthbar components.
        var health = Obj("PlayerHealth", canvas).AddComponent<Slider>();
        health.maxValue = 100;
        health.value = 100;
        var powers = Obj("PowerButtons", canvas).transform;
        // Each timer bar starts empty, with fillAmount 0.
        Image Bar(string name) { var i = Img(name, powers); i.fillAmount = 0; return i; }
        var shield = Bar("ShieldTimer"); var magnet = Bar("MagnetTimer"); var bulletBar = Bar("BulletTimer");
        var spiral = Bar("SpiralTimer"); var snak = Bar("SnakTimer"); var rocketBar = Bar("RocketTimer");
        Text shieldText = Txt("ShieldStock", powers), magnetText = Txt("MagnetStock", powers), bulletText = Txt("BulletStock", powers),
            spiralText = Txt("SpiralStock", powers), snakText = Txt("SnakStock", powers), rocketText = Txt("RocketStock", powers);
        // The buttons call the ship in play, whichever of the five it is.
        Btn("ShieldButton", powers, () => PlayerController.Inst.Power());
        Btn("MagnetButton", powers, () => PlayerController.Inst.Magnate());
        Btn("BulletButton", powers, () => PlayerController.Inst.BullatPowerBtn());
        Btn("SpiralButton", powers, () => PlayerController.Inst.SpiralPowerBtn());
        Btn("SnakButton", powers, () => PlayerController.Inst.SnakPowerBtn());
        Btn("RocketButton", powers, () => PlayerController.Inst.RocketPowerBtn());
        // Normal bolts are named from 1 (Bolt1..Bolt4) but power bolts from 0
        // (PowerBolt0..PowerBolt3); powerBolts[2] feeds the snake gun below.
        var bolts = Enumerable.Range(1, 4).Select(i => Bolt("Bolt" + i, "PlayerBolt", 150)).ToArray();
        var powerBolts = Enumerable.Range(0, 4).Select(i => Bolt("PowerBolt" + i, "PlayerBolt", 150)).ToArray();
        // The power bolts get TagName "Player", where the drifting pickups get "Bonus".
        foreach (var b in powerBolts) { var p = b.AddComponent<BullatPower>(); p.TagName = "Player"; p.speed = 150; }
        var rocket = Bolt("Rocket", "Rocket", 100);
        var shieldTemplate = Obj("Protect", prefabs, "Protect").Box(100, 200, 100);
        shieldTemplate.AddComponent<ProtectScript>();
        // Registered under "a/Protect", so a lookup by that path returns this shield template.
        Resources.Register("a/Protect", shieldTemplate);

        var pool = Obj("ObjectPooler").AddComponent<ObjectPooler>();
        // The pool starts with 20 copies of Bolt1 and is allowed to grow past that.
        pool.itemsToPool = new List<ObjectPoolItem> { new ObjectPoolItem { objectToPool = bolts[0], amountToPool = 20, shouldExpand = true } };

        gc.PlayerList = new GameObject[5];
        for (int s = 0; s < 5; s++)
        {
            // All five ships share the same start point, x 180 z -88, and the same setup; only
            // their names differ.
            var ship = Obj("Ship" + (s + 1), null, "Player", false).At(180, 54, -88).Box(10, 20, 10);
            ship.AddComponent<Rigidbody>();
            ship.AddComponent<AudioSource>();
            var hb = ship.AddComponent<Healthbar>();
            hb.Health = health;
            hb.exp = Explosion("PlayerExplosion" + s);
            var pc = ship.AddComponent<PlayerController>();
            // This movement box (x 140..220, z -115..30) lies inside the play area of x 135..225
            // and z -120..40.
            pc.br = new Boundary { xmin = 140, xmax = 220, zmin = -115, zmax = 30 };
            pc.speed = 5;
            pc.tilt = 1;
            pc.fire_rate = 0.25f;
            // There are five spawn points 8 units ahead, at x -4, -2, 2, 4 and 0; index 4, the
            // centre, is also the single Shotspawn.
            pc.Shotspawns = new[] { -4f, -2, 2, 4, 0 }.Select((x, i) => Obj("Spawn" + i, ship.transform).At(x, 0, 8).transform).ToArray();
            pc.Shotspawn = pc.Shotspawns[4];
            // There are two power spawns at x ±3 and three spiral spawns at -6, 0 and 6, all 9
            // ahead.
            pc.fs = new[] { -3f, 3 }.Select(x => Obj("PowerSpawn", ship.transform).At(x, 0, 9).transform).ToArray();
            pc.fss = new[] { -6f, 0, 6 }.Select(x => Obj("SpiralSpawn", ship.transform).At(x, 0, 9).transform).ToArray();
            pc.RocketTra = Obj("RocketSpawn", ship.transform).At(0, 0, 12).transform;
            pc.R_tra = new Transform[0];
            pc.target = new Transform[0];
            var laser = Obj("Laser", ship.transform, null, false);
            laser.AddComponent<LineRenderer>();
            var beam = laser.AddComponent<PlayerLaser>();
            beam.startposition = Obj("LaserStart", laser.transform).At(0, 0, 6).transform;
            beam.endposition = Obj("LaserEnd", laser.transform).At(0, 0, 150).transform;
            pc.Laser = laser;
            // Centred 80 ahead with depth 140, the cube spans about 10 to 150 locally, close to
            // the laser's 6 to 150.
            pc.Cube = Obj("LaserCube", ship.transform, "PlayerLaser", false).At(0, 0, 80).Box(3, 40, 140);
            var snakGun = Obj("SnakGun", ship.transform).At(0, 0, 9);
            snakGun.AddComponent<UbhShotCtrl>().shot = powerBolts[2];
            pc.RocketShootSnak = snakGun;
            pc.Rocket = rocket;
            pc.ALLBolt = bolts;
            pc.PowerBolt = powerBolts;
            // Each power pairs a stock text with a timer bar, and every ship points at these same
            // HUD objects.
            pc.Powertext = shieldText; pc.ProtectImage = shield;
            pc.MagnetText = magnetText; pc.MegnateTimer = magnet;
            pc.BullatText = bulletText; pc.BullatPowerImag = bulletBar;
            pc.SpiralText = spiralText; pc.SpiralImag = spiral;
            pc.SnakText = snakText; pc.SnakImag = snak;
            pc.RocketText = rocketText; pc.RocketImg = rocketBar;
            gc.PlayerList[s] = ship;
        }
    }

    static GameObject Bolt(string name, string tag, float speed)
    {
        var b = Obj(name, prefabs, tag).Box(1, 40, 3);
        b.AddComponent<Rigidbody>();
        b.AddComponent<Mover>().speed = speed;
        return b;
    }

    static GameObject Escort(string name, float x1, float x2)
    {
        // The escort starts at x1 on the ships' row, z -88. Left escorts sway over 158.7..181.9
        // and right escorts over 178.1..201.3, so the two ranges overlap near x 180.
        var e = Obj(name, prefabs).At(x1, 54, -88);
        e.AddComponent<Rigidbody>();
        e.AddComponent<BackupShow>().Speed = 10;
        var sway = e.AddComponent<Backupship_movement>();
        sway.pos1 = new Vector3(x1, 54, -88);
        sway.pos2 = new Vector3(x2, 54, -88);
        var fire = e.AddComponent<BackUpAnimation>();
        fire.fire_rate = 0.5f;
        // Each escort gets its own bolt template, named after the escort.
        fire.Bolt = Bolt(name + "Bolt", "PlayerBolt", 150);
        fire.Shoot = new[] { Obj("Gun", e.transform).At(0, 0, 6).transform };
        return e;
    }

    // Pickups drift down the screen; Powers[0], the star, is the common drop.
    static GameObject[] Pickups()
    {
        // The star falls at speed -60, while the other pickups fall at -20.
        var star = Obj("Star", prefabs).Body().Box(4, 40, 4);
        star.AddComponent<StarMovement>().speed = -60;
        var shield = Obj("ProtectPowerPickup", prefabs, "ProtectPower").Body().Box(5, 40, 5);
        shield.AddComponent<ProtectPower>().speed = -20;
        // The order of this list fixes the drop indices: 0 is the star, 1 the shield, and 2 to 9
        // follow the tag list below, ten in all.
        var list = new List<GameObject> { star, shield };
        foreach (var tag in new[] { "Megnet", "BullatPower", "Bettry", "SpiralBullat", "Snak", "Rocket", "LaserPower", "Triple" })
        {
            var p = Obj(tag + "Pickup", prefabs, tag).Body().Box(5, 40, 5);
            var drift = p.AddComponent<BullatPower>();
            drift.TagName = "Bonus";
            drift.speed = -20;
            p.AddComponent<Powerpointer>();
            list.Add(p);
        }
        return list.ToArray();
    }

    static EnemyHealtbar Health(GameObject g, int health, GameObject[] pickups)
    {
        // StartHealth and CurrentHealth start equal, and every part using this helper gets its own
        // death and hit explosions named after it.
        var h = g.AddComponent<EnemyHealtbar>();
        h.StartHealth = health;
        h.CurrentHealth = health;
        h.Healthbar = Img("HealthBar", g.transform);
        h.exp = Explosion(g.name + "Explosion");
        h.AffectExp = Explosion(g.name + "Hit");
        h.Powers = pickups;
        return h;
    }

    static void Guns(GameObject g, GameObject shot, float rate)
    {
        var w = g.AddComponent<Weaponcontroller>();
        w.shot = shot;
        w.firerate = rate;
        w.delay = 1;
        w.WaitDelay = 2.5f;
        // There is one gun 6 units behind; the 180 degree turn about y points it toward negative
        // z, down the screen toward the player's row.
        w.shotspawns = new[] { Obj("Gun", g.transform).At(0, 0, -6).transform };
        w.shotspawns[0].localRotation = Quaternion.Euler(0, 180, 0);
    }

    static GameObject Enemy(string name, Transform parent, GameObject shot, GameObject[] pickups)
    {
        // Every caller passes null for the parent, so these enemies end up under prefabs.
        var e = Obj(name, parent ?? prefabs, "Enemy").Box(8, 40, 8);
        e.AddComponent<AudioSource>();
        // Health is 20, contact scores 10, and the fire rate passed to Guns is 5.
        Health(e, 20, pickups);
        var contact = e.AddComponent<DestroyByContact>();
        contact.explosion = Explosion(name + "Contact");
        contact.scorevalue = 10;
        e.AddComponent<SWS.splineMove>();
        Guns(e, shot, 5);
        return e;
    }

    // A heavy enemy whose turrets are parts with their own health.
    static GameObject Heavy(GameObject[] pickups, GameObject shot)
    {
        // The root has no collider or health of its own; damage lands on the three parts below.
        var e = Obj("Enemy16", prefabs, "Enemy");
        e.AddComponent<SWS.splineMove>();
        foreach (var (part, x) in new[] { ("EnemyHevy", 0f), ("Left", -8f), ("Right", 8f) })
        {
            // The parts sit at x -8, 0 and 8, each with health 20 and its own contact explosion.
            var p = Obj(part, e.transform, "Enemy").At(x, 0, 0).Box(6, 40, 6);
            Health(p, 20, pickups);
            p.AddComponent<DestroyByContact>().explosion = Explosion(part + "Contact");
        }
        return e;
    }

    static GameObject BaseStation()
    {
        var b = Obj("Base_Station", prefabs, "Base_Station").Box(16, 40, 16);
        b.AddComponent<SWS.splineMove>();
        b.AddComponent<LineRenderer>();
        var h = b.AddComponent<Base_Station_Health>();
        h.Health = Img("BaseBar", b.transform);
        // The base bar starts empty.
        h.Health.fillAmount = 0;
        h.W = Img("BaseFrame", b.transform);
        Obj("Destroyed", b.transform, null, false);
        h.BaseStation = Art("base_station");
        h.BaseAni = Img("BaseIcon", prefabs).gameObject;
        return b;
    }

    static BossHealthBar BossBody(GameObject b, GameObject shot)
    {
        b.AddComponent<Animator>();
        b.AddComponent<BossAnimation>();
        var h = b.AddComponent<BossHealthBar>();
        // The boss health slider runs from 0 to 100 and starts full.
        h.BossHealth = Obj("BossHealth", b.transform).AddComponent<Slider>();
        h.BossHealth.maxValue = 100;
        h.BossHealth.value = 100;
        h.explosion = Explosion(b.name + "Explosion");
        h.damage3 = 10;
        // Bosses fire at rate 1.5, against 5 for plain enemies.
        Guns(b, shot, 1.5f);
        return h;
    }

    static GameObject Boss(string name, GameObject shot)
    {
        var b = Obj(name, prefabs, "Boss").Box(30, 40, 20);
        BossBody(b, shot);
        // The spline mover is added after BossBody, so wandering bosses move along paths.
        b.AddComponent<SWS.splineMove>();
        return b;
    }

    // The bosses of levels 5, 10, 15 and 20 come in at their own place with parts that take bolts.
    static GameObject BossLevelBoss(string name, string[] parts, GameObject[] pickups, GameObject shot)
    {
        // Level bosses start at x 180 z 10, inside the play area. The Turret must be created
        // before BossBody so that it stays child 0.
        var b = Obj(name, prefabs, "Boss").At(180, 54, 10).Box(30, 40, 20);
        Obj("Turret", b.transform);
        BossBody(b, shot);
        for (int i = 0; i < parts.Length; i++)
        {
            // The parts sit 8 behind the centre, at x -10, 0 and 10 in list order, each with
            // health 30.
            var p = Obj(parts[i], b.transform, "Enemy").At(-10 + 10 * i, 0, -8).Box(6, 40, 6);
            Health(p, 30, pickups);
        }
        return b;
    }
}
