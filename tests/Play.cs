using System;
using System.IO;
using System.Linq;
using UnityEngine;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

/// <summary>
/// Each test starts the player afresh, as the example does, from a new PlayerPrefs file, and drives it
/// with the example's steps.
/// </summary>
public abstract class Play : IDisposable
{
    readonly string prefs = Path.Combine(Path.GetTempPath(), "prefs-" + Guid.NewGuid() + ".txt");

    protected Play()
    {
        Environment.SetEnvironmentVariable("PLAYERPREFS_PATH", prefs);
        Environment.SetEnvironmentVariable("RANDOM_SEED", "7");
        Environment.SetEnvironmentVariable("START_SCENE", null);
        Host.Start();
    }

    public void Dispose() => File.Delete(prefs);

    /// <summary>Quits and starts the player again on the same saved values.</summary>
    protected static void Restart()
    {
        PlayerPrefs.Save();
        Host.Start();
    }

    /// <summary>Runs the steps and returns what they printed.</summary>
    protected static string Do(params string[] steps) => string.Concat(steps.Select(Host.Run));

    protected static GameObject Obj(string name) => Engine.AllObjects().First(g => g.name == name);
    protected static T Get<T>(string name) => Obj(name).GetComponent<T>();
    protected static int Pref(string key) => PlayerPrefs.GetInt(key);
    protected static int Count(string name) => Engine.ActiveObjects().Count(g => g.name == name);
    protected static string Text(string name) => Get<UnityEngine.UI.Text>(name).text;
    protected static bool Shown(string name) => Obj(name).activeInHierarchy;

    protected static GameObject Spawn(GameObject template, float x, float z) =>
        UnityEngine.Object.Instantiate(template, new Vector3(x, 54, z), Quaternion.identity);
    protected static GameObject Template(string name) => Obj("Prefabs").transform.Cast<Transform>().First(t => t.name == name).gameObject;
    protected static GameObject Ship => PlayerController.Inst.gameObject;
    protected static AudioClip[] Played => DDOL.Inst.GetComponent<AudioSource>().played.ToArray();

    /// <summary>Stops the ship's fire and lets the bolts in flight leave the play area.</summary>
    protected static void HoldFire()
    {
        PlayerController.Inst.next_fire = 1e9f;
        Do("wait 1");
    }

    /// <summary>From the menu into level n of the Game scene.</summary>
    protected static GameControllerFinal StartLevel(int n)
    {
        Do("call UI_Controller.OpenLevel " + n, "call UI_Controller.OnPlay", "wait 0.1");
        return GameControllerFinal.Inst;
    }
}
