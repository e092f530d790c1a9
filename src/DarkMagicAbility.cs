/*
 * Dark-world ability with a two-step fade. Activate starts the fade-in tween and a one-second
 * invulnerability toggle. onFadeIn then sets darkWorld to 1 and notifies every Hazard. Update
 * counts timer down and calls Deactivate, which starts the fade-out tween. onFadeOut resets
 * darkWorld to 0 and runs the base deactivation.
 */
using UnityEngine;
using UnityEngine.UI;

[System.Serializable]
public class DarkMagicAbility : Ability {
    public FloatReference darkWorld;
    public bool activated;
    GameObject fadeIn, fadeOut;

   private void OnEnable () {
      Activate ();
   }
    public override void Update() {
        base.Update();
        // Counting starts only once onFadeIn sets activated, so the fade-in time is not taken from
        // length.
        if (activated) {
            timer -= Time.deltaTime;
            if (timer<=0) {
                Deactivate();
            }
        }
    }
    public override void Activate() {
        base.Activate();
        timer = length;
        
        //Sets fade overlay on darkworld turn on.
        fadeIn = GameObject.Find("imgFadeIn");
        fadeIn.GetComponent<TweenAlpha>().enabled = true;
        fadeIn.GetComponent<TweenAlpha>().PlayForward();
        
        FindObjectOfType<InvulnerableSpriteToggle> ().Init (1f);
    }
    public void onFadeIn() {
        activated = true;
        darkWorld.Variable.Value = 1;
        foreach (var item in FindObjectsOfType<Hazard>()) {
            item.DetectDarkWorld();
        }
        fadeIn.GetComponent<TweenAlpha>().PlayReverse();
    }

    public override void Deactivate () {
        fadeOut = GameObject.Find("imgFadeOut");
        if (fadeOut != null) {
            TweenAlpha fade = fadeOut.GetComponent<TweenAlpha>();
            if (fade != null) {
                fade.enabled = true;
                fade.PlayForward();
            }

        }
        
    }
    public void onFadeOut() {
        activated = false;
        darkWorld.Variable.Value = 0;
        fadeOut.GetComponent<TweenAlpha>().PlayReverse();
        // The base deactivation runs here, after the fade-out finishes, rather than in Deactivate.
        base.Deactivate();
    }
}
