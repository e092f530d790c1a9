/*
 * On each enable, sums every ability's level in the set and shows it; the total restarts at zero
 * so repeats don't accumulate.
 */
using TMPro;
using UnityEngine;

public class AbilityStat : MonoBehaviour
{
    public AbilitySet abilitySet;
    public TextMeshProUGUI txtValue;
    private int totalLevels = 0;

    private void OnEnable()
    {
        totalLevels = 0;

        foreach (var a in abilitySet.Items)
        {
            totalLevels += a.abilityLevel;
        }

        txtValue.text = totalLevels.ToString();
    }

}
