/*
 * Animates the abilities button when at least one unlocked ability (available, level above zero)
 * can be raised a level with the EXP on hand, by turning its scale and rotation tweens on, and
 * restores a plain pose otherwise. Refresh runs at Start and can be called again after EXP or
 * levels change.
 */
using UnityEngine;
using UnityEngine.UI;

public class AbilitiesButton : MonoBehaviour
{
    public FloatVariable TotalEXP;
    public AbilitySet abilitySet;
    public TweenScale scale;
    public TweenRot rot;

    private bool abilityUpgradable = false;

    private void Start()
    {
        Refresh();
    }

    public void Refresh()
    {
        // Cleared first so a stale true from an earlier call cannot keep the button animating.
        abilityUpgradable = false;

        foreach (var a in abilitySet.Items)
        {
            if (a.Available && a.abilityLevel > 0)
            {
                // Ramp keys are level numbers as strings: an ability at level 2 looks up "3" and
                // counts if TotalEXP is at least that entry's value.
                var nextLevel = string.Format("{0}", a.abilityLevel + 1);
                int expForThatLevel = 0;
                // A missing key means there is no next level, so the ability is not upgradable.
                if (GlobalStrings.LevelRamp.ContainsKey(nextLevel))
                {
                    GlobalStrings.LevelRamp.TryGetValue(nextLevel, out expForThatLevel);
                }

                if (GlobalStrings.LevelRamp.ContainsKey(nextLevel) && TotalEXP.Value >= expForThatLevel)
                {
                    abilityUpgradable = true;
                }
                   
            }
        }

        scale.enabled = rot.enabled = abilityUpgradable;

        if(!abilityUpgradable)
        {
            transform.rotation = Quaternion.identity;
            transform.localScale = new Vector3(1, 1, 1);
        }
    }
}
