// Small replacement for iTween: Hash, MoveTo and MoveBy with the keys that the game passes (x, y,
// easetype in any case, loopType none, delay, and time, 1 s unless given), handed on to the DOTween
// replacement, which moves the object over time through the frame loop.
using System;
using System.Collections;
using DG.Tweening;
using UnityEngine;

public class iTween
{
    public static Hashtable Hash(params object[] args)
    {
        var hash = new Hashtable(StringComparer.OrdinalIgnoreCase);
        for (int i = 0; i + 1 < args.Length; i += 2)
        {
            hash[args[i]] = args[i + 1];
        }
        return hash;
    }

    /// <summary>To the given x and y of the world position; an axis not given stays.</summary>
    public static void MoveTo(GameObject target, Hashtable args) =>
        Move(target, args, a => new Vector3(Get(args, "x", a.x), Get(args, "y", a.y), Get(args, "z", a.z)));

    public static void MoveBy(GameObject target, Hashtable args) =>
        Move(target, args, a => a + new Vector3(Get(args, "x", 0), Get(args, "y", 0), Get(args, "z", 0)));

    static void Move(GameObject target, Hashtable args, Func<Vector3, Vector3> end)
    {
        var transform = target.transform;
        // iTween's names are DOTween's with "ease" before them: easeInOutExpo is InOutExpo.
        var ease = Enum.Parse<Ease>(((string)args["easetype"]).Substring(4), true);
        DOTween.To(() => transform.position, p => transform.position = p, (t, a) => end(a), Get(args, "time", 1))
            .SetDelay(Get(args, "delay", 0)).SetEase(ease);
    }

    static float Get(Hashtable args, string key, float otherwise) => args.ContainsKey(key) ? Convert.ToSingle(args[key]) : otherwise;
}
