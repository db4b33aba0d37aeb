// Small replacement for the UI tween kit that the scenes use (TweenSequence, TweenTransforms,
// TweenAlpha): components with inspector fields that tween their own object from one value to
// another over a duration, after a delay, in scaled time.
using UnityEngine;
using UnityEngine.UI;

public abstract class TweenBase : MonoBehaviour
{
    public float duration = 1;
    public float delay;
    float time;
    bool running;

    public void Begin()
    {
        time = -delay;
        running = true;
    }

    void Update()
    {
        if (!running || (time += Time.deltaTime) < 0)
        {
            return;
        }
        float k = duration > 0 ? System.Math.Min(time / duration, 1) : 1;
        Apply(k);
        running = k < 1;
    }

    protected abstract void Apply(float k);
}

/// <summary>Moves, scales or rotates its own transform (local values).</summary>
public class TweenTransforms : TweenBase
{
    public enum Property { Position, Scale, Rotation }
    public Property property;
    public Vector3 from, to;

    protected override void Apply(float k)
    {
        var value = Vector3.LerpUnclamped(from, to, k);
        if (property == Property.Position)
        {
            transform.localPosition = value;
        }
        else if (property == Property.Scale)
        {
            transform.localScale = value;
        }
        else
        {
            transform.eulerAngles = value;
        }
    }
}

/// <summary>Fades the alpha of the Image or Text on its own object.</summary>
public class TweenAlpha : TweenBase
{
    public float from, to = 1;

    protected override void Apply(float k)
    {
        var graphic = GetComponent<Graphic>();
        var color = graphic.color;
        color.a = from * (1 - k) + to * k;
        graphic.color = color;
    }
}

public class TweenSequence : MonoBehaviour
{
    public TweenBase[] tweens;

    /// <summary>Begins each tween listed.</summary>
    public void BeginSequence()
    {
        foreach (var tween in tweens)
        {
            tween.Begin();
        }
    }
}
