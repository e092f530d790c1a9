// Stand-in for the UI tween package (TweenAlpha, TweenScale, TweenRot): each plays from `from` to `to`
// over `duration` while enabled; PlayForward and PlayReverse set the direction and play on from where
// the tween stands. A forward play that ends raises onFinished; a ping-pong tween turns at each end.
using UnityEngine;
using UnityEngine.Events;
using UnityEngine.UI;

public abstract class UITweener : MonoBehaviour
{
    public float duration = 1f;
    public bool pingPong;
    public UnityEvent onFinished;
    float factor;
    int direction = 1;

    public void PlayForward() => Play(1);
    public void PlayReverse() => Play(-1);

    void Play(int dir)
    {
        direction = dir;
        enabled = true;
    }

    void Update()
    {
        factor += direction * Time.deltaTime / duration;
        var ended = factor >= 1f && direction > 0 || factor <= 0f && direction < 0;
        factor = System.Math.Clamp(factor, 0f, 1f);
        Apply(factor);
        if (!ended) return;
        if (pingPong)
        {
            direction = -direction;
            return;
        }
        enabled = false;
        if (direction > 0) onFinished.Invoke();
    }

    protected abstract void Apply(float f);
}

public class TweenAlpha : UITweener
{
    public float from, to = 1f;

    protected override void Apply(float f)
    {
        var image = GetComponent<Image>();
        image.color = new Color(image.color.r, image.color.g, image.color.b, Mathf.Lerp(from, to, f));
    }
}

public class TweenScale : UITweener
{
    public Vector3 from = new Vector3(1, 1, 1), to = new Vector3(1, 1, 1);

    protected override void Apply(float f) => transform.localScale = from + (to - from) * f;
}

public class TweenRot : UITweener
{
    public Vector3 from, to;

    protected override void Apply(float f) => transform.rotation = Quaternion.Euler(from + (to - from) * f);
}
