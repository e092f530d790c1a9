using System.Collections;
using UnityEngine;

public class InvulnerableSpriteToggle : MonoBehaviour
{
    public bool invulnerable;
    public float blinkInterval = 0.1f;
    float until;

    /// <summary>
    /// Invulnerable and blinking for the given seconds; a later call can only lengthen it.
    /// </summary>
    public void Init(float seconds)
    {
        var running = invulnerable;
        until = Mathf.Max(until, Time.timeSinceLevelLoad + seconds);
        invulnerable = true;
        if (!running) StartCoroutine(Blink());
    }

    IEnumerator Blink()
    {
        var sprite = GetComponent<SpriteRenderer>();
        var c = sprite.color;
        while (Time.timeSinceLevelLoad < until)
        {
            var shown = (int)(Time.timeSinceLevelLoad / blinkInterval) % 2 == 0;
            sprite.color = new Color(c.r, c.g, c.b, shown ? c.a : 0f);
            yield return null;
        }
        sprite.color = c;
        invulnerable = false;
    }
}
