// Working replacement for the iTween tweening library, written from its callers: Hash, MoveTo and
// ScaleTo with the keys x, y, z, position, islocal, time and easetype (linear). As in iTween, each
// tween is a component on its target; it moves the named axes over scaled time and ends exactly on
// the target.
using System.Collections;
using UnityEngine;

public class iTween : MonoBehaviour
{
    bool scale, local, begun;
    float duration, elapsed;
    Vector3 from;
    float?[] to = new float?[3];

    public static Hashtable Hash(params object[] args)
    {
        var h = new Hashtable();
        for (int i = 0; i + 1 < args.Length; i += 2) h[args[i]] = args[i + 1];
        return h;
    }

    public static void MoveTo(GameObject target, Hashtable args) => Add(target, args, false);
    public static void ScaleTo(GameObject target, Hashtable args) => Add(target, args, true);

    static void Add(GameObject target, Hashtable args, bool scale)
    {
        var t = target.AddComponent<iTween>();
        t.scale = scale;
        t.local = scale || (args["islocal"] is bool b && b);
        t.duration = args.ContainsKey("time") ? System.Convert.ToSingle(args["time"]) : 1f;
        if (args["position"] is Vector3 p) t.to = new float?[] { p.x, p.y, p.z };
        string[] axes = { "x", "y", "z" };
        for (int i = 0; i < 3; i++)
            if (args.ContainsKey(axes[i])) t.to[i] = System.Convert.ToSingle(args[axes[i]]);
    }

    Vector3 Current
    {
        get => scale ? transform.localScale : local ? transform.localPosition : transform.position;
        set { if (scale) transform.localScale = value; else if (local) transform.localPosition = value; else transform.position = value; }
    }

    void Update()
    {
        if (!begun) { begun = true; from = Current; }
        elapsed += Time.deltaTime;
        float k = duration <= 0 ? 1 : Mathf.Clamp01(elapsed / duration);
        Vector3 v = Current;
        v.x = to[0].HasValue ? from.x + (to[0].Value - from.x) * k : v.x;
        v.y = to[1].HasValue ? from.y + (to[1].Value - from.y) * k : v.y;
        v.z = to[2].HasValue ? from.z + (to[2].Value - from.z) * k : v.z;
        Current = v;
        if (k >= 1) Destroy(this);
    }
}
