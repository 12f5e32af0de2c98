/*
 * Builds the Main scene for GameController: a canvas with score and state texts, player and boss
 * marker objects, and three hazard templates and two stone templates under a Prefabs holder.
 * Hazards and stones both come from Hazard, which gives each a Rigidbody and a Mover at speed -10;
 * the third hazard also weaves and the stones tumble.
 */
using System.Linq;
using UnityEngine;
using UnityEngine.UI;
using static SceneKit;

/// <summary>
/// The older Main scene, run by GameController: its waves are picked by the scene's name.
/// </summary>
public static class MainScene
{
    public static void Build()
    {
        var prefabs = Obj("Prefabs", null, null, false).transform;
        var canvas = Obj("Canvas").transform;
        var gcObject = Obj("GameController");
        gcObject.AddComponent<AudioSource>();
        var gc = gcObject.AddComponent<GameController>();
        gc.scoretext = Txt("Score", canvas);
        gc.restarttext = Txt("RestartText", canvas);
        gc.gameovertext = Txt("GameOverText", canvas);
        gc.levellll = Obj("LevelLabel", canvas);
        Img("LevelCompleted", canvas);
        Img("GameOverScreen", canvas);
        Obj("Player", null, "Player").At(0, 0, -10);
        Obj("Boss", null, "Boss").At(0, 0, 15);
        Obj("BossHeart", null, "BossHeart");
        Obj("BossHealth", canvas, "BossHealth");
        gc.star1 = Art("star1"); gc.star2 = Art("star2"); gc.star3 = Art("star3");
        gc.hazards = Enumerable.Range(1, 3).Select(i => Hazard("Hazard" + i, prefabs)).ToArray();
        gc.hazards[2].AddComponent<Evassivemeneuver>();
        // A single empty array is shared by the level 2, 3 and 4 lists.
        gc.Hazardslevel2 = gc.Hazardslevel3 = gc.Hazardslevel4 = new GameObject[0];
        gc.stones = Enumerable.Range(1, 2).Select(i => Hazard("Stone" + i, prefabs)).ToArray();
        foreach (var stone in gc.stones)
        {
            stone.AddComponent<RandomRotator>().tumble = 5;
            stone.AddComponent<MoveTurrets>().speed = -10;
        }
        gc.spawnvalues = new Vector3(0, 0, 20);
        gc.stonspawn = new Vector3(10, 0, 20);
        // Spawning uses five per wave, a first wait of 1 and a gap of 0.5 between spawns.
        gc.count = 5;
        gc.startwait = 1;
        gc.spawnwait = 0.5f;
    }

    static GameObject Hazard(string name, Transform prefabs)
    {
        var h = Obj(name, prefabs, "Enemy");
        h.AddComponent<Rigidbody>();
        h.AddComponent<Mover>().speed = -10;
        return h;
    }
}
