using UnityEngine;
using UnityEngine.UI;

public class AchievementController : MonoBehaviour
{
    public AchievementSet achievementSet;
    public GameObject entryPrefab;
    public Transform listView;

    public void Init()
    {
        foreach (var a in achievementSet.Items)
        {
            if (a.statValue.Value >= a.maxStatValue)
            {
                a.completed = true;
            }

            var entry = Instantiate(entryPrefab, listView);
            entry.GetComponentInChildren<Text>().text = a.achievementName + " " + a.statValue.Value + "/" + a.maxStatValue;
        }
    }
}
