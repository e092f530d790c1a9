/*
 * Fades the sprite material's _Colour alpha from start to end over one second, then disables
 * itself.
 */
using UnityEngine;

public class AlphaLerp : MonoBehaviour {
    public float start, end;
    float timer, duration = 1f;
    SpriteRenderer sprite;
    Color c;

    private void Awake () {
        sprite = GetComponent<SpriteRenderer> ();
        c = sprite.color;
        sprite.material.SetColor ("_Colour", new Color (c.r, c.g, c.b, 0.0f));
    }

    private void Update () {
        if (timer < duration) {
            // timer is used directly as the lerp fraction, which works because duration is 1; with
            // start 0 and end 1, timer 0.5 gives alpha 0.5.
            sprite.material.SetColor ("_Colour", new Color (c.r, c.g, c.b, Mathf.Lerp (start, end, timer)));
            timer += Time.deltaTime;
        } else {
            this.enabled = false;
        }
    }
}
