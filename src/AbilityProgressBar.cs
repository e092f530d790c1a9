/*
 * Each frame shows the bar only while the tracked ability is activated, fills it with timer
 * divided by length (timer 3 of length 6 fills half), and shows the ability's name.
 */
using UnityEngine;
using UnityEngine.UI;

public class AbilityProgressBar : MonoBehaviour
{
    public AbilitySO currentAbility;
    public GameObject progressBar;
    public Text abilityName;
    public Image progress;

    void Start()
    {
    }

    
    void Update()
    {
        progressBar.SetActive(currentAbility.Activated);
        progress.fillAmount = currentAbility.ability.abilityScriptableObject.ability.timer / currentAbility.ability.abilityScriptableObject.ability.length;
        
        abilityName.text = currentAbility.ability.abilityScriptableObject.abilityName;
    }
}
