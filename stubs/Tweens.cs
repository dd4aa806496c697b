// Small replacement for TweenPosition and TweenScale, components of an outside tween library: each
// moves its object from `from` to `to` over `duration` seconds of unscaled time (RealTime), so it
// still runs while the game is paused, and calls onFinished at the end.
using System;
using UnityEngine;

public abstract class Tweener : MonoBehaviour
{
    public Vector3 from, to;
    public float duration = 1;
    public Action onFinished;
    float factor;
    int direction = 1;

    public void ResetToBeginning()
    {
        factor = direction > 0 ? 0 : 1;
        Apply(factor);
    }

    public void PlayForward() => Play(1);

    public void PlayReverse() => Play(-1);

    void Play(int towards)
    {
        direction = towards;
        enabled = true;
    }

    protected void Update()
    {
        factor = Math.Clamp(factor + direction * RealTime.deltaTime / duration, 0, 1);
        Apply(factor);
        if (factor == (direction > 0 ? 1 : 0))
        {
            enabled = false;
            onFinished?.Invoke();
        }
    }

    protected abstract void Apply(float factor);
}

public class TweenPosition : Tweener
{
    protected override void Apply(float factor) => transform.localPosition = Vector3.Lerp(from, to, factor);
}

public class TweenScale : Tweener
{
    protected override void Apply(float factor) => transform.localScale = Vector3.Lerp(from, to, factor);
}
