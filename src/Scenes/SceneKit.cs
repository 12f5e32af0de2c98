using System.Linq;
using UnityEngine;
using UnityEngine.Events;
using UnityEngine.UI;

/// <summary>
/// Registers the project's scenes and holds the small helpers their builders use to lay out objects
/// as Unity would load them from a scene file. Art and sounds are blank placeholders that carry a name.
/// </summary>
public static class SceneKit
{
    public static void RegisterScenes()
    {
        Engine.RegisterScene("Menu", MenuScene.Build);
        Engine.RegisterScene("Game", GameScene.Build);
        Engine.RegisterScene("Main", MainScene.Build);
    }

    public static GameObject Obj(string name, Transform parent = null, string tag = null, bool active = true)
    {
        var g = new GameObject(name);
        if (parent != null) g.transform.SetParent(parent, false);
        if (tag != null) g.tag = tag;
        g.SetActive(active);
        return g;
    }

    public static GameObject At(this GameObject g, float x, float y, float z)
    {
        g.transform.localPosition = new Vector3(x, y, z);
        return g;
    }

    public static GameObject Box(this GameObject g, float x, float y, float z)
    {
        g.AddComponent<BoxCollider>().size = new Vector3(x, y, z);
        return g;
    }

    public static GameObject Body(this GameObject g, float vz = 0)
    {
        g.AddComponent<Rigidbody>().velocity = new Vector3(0, 0, vz);
        return g;
    }

    public static Text Txt(string name, Transform parent, string text = "")
    {
        var t = Obj(name, parent).AddComponent<Text>();
        t.text = text;
        return t;
    }

    public static Image Img(string name, Transform parent, string sprite = null, bool active = true)
    {
        var i = Obj(name, parent, null, active).AddComponent<Image>();
        if (sprite != null) i.sprite = Art(sprite);
        return i;
    }

    /// <summary>A button with its Image; with an icon, child 0 is an Image showing it.</summary>
    public static Button Btn(string name, Transform parent, string icon = null)
    {
        var g = Obj(name, parent);
        g.AddComponent<Image>();
        if (icon != null) Img("Icon", g.transform, icon);
        return g.AddComponent<Button>();
    }

    /// <summary>A button with the persistent call that the scene file hands it.</summary>
    public static Button Btn(string name, Transform parent, UnityAction click)
    {
        var b = Btn(name, parent);
        b.onClick.AddListener(click);
        return b;
    }

    public static Sprite Art(string name) => new Sprite(name);
    public static AudioClip Clip(string name) => new AudioClip(name);
    static AudioClip[] Clips(string name, int n) => Enumerable.Range(0, n).Select(i => Clip(name + i)).ToArray();

    public static AudioManager Audio()
    {
        var a = Obj("AudioManager").AddComponent<AudioManager>();
        foreach (var f in typeof(AudioManager).GetFields().Where(f => f.FieldType == typeof(AudioClip)))
            f.SetValue(a, Clip(f.Name));
        a.Blast = Clips("Blast", 2);
        a.Boss = Clips("Boss", 2);
        a.Fire = Clips("Fire", 2);
        a.ss_sound = Clips("Level", 4).Append(Clip("Menu")).ToArray();
        return a;
    }
}
