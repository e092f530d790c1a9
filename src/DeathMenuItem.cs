/*
 * Init asks the first Rewards object found for a shiny amount and puts it in the label.
 */
using UnityEngine;
using TMPro;
using UnityEngine.UI;

public class DeathMenuItem : MonoBehaviour
{
    public Button btnAction;

    public TextMeshProUGUI txtLabel;

    int shinies;
    public void Init()
    {
        shinies = FindObjectOfType<Rewards>().GetRewardShinies();
        txtLabel.text = $"{shinies} Free Shinies!";
    }
}
