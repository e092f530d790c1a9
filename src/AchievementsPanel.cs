/*
 * On each enable, clears the viewport of old entries, then has the scene's AchievementController
 * rebuild its list into it through Init.
 */
using UnityEngine;

public class AchievementsPanel : MonoBehaviour
{
    public Transform ViewPort;

    public GameObject revealedSkinPanel;

    private void OnEnable()
    {
        foreach (Transform item in ViewPort)
        {
            Destroy(item.gameObject);
        }

        var ac = FindObjectOfType<AchievementController>();
        ac.listView = ViewPort;
        ac.Init();
    }
}
