/*
 * Animates the achievements button while any achievement is completed but not yet collected;
 * otherwise it stops both tweens and restores unit scale and the rotation captured at Start.
 */
using UnityEngine;
using UnityEngine.UI;

public class AchievementButton : MonoBehaviour
{
    public AchievementSet achSet;
    public TweenScale scale;
    public TweenRot rot;

    Quaternion initialRot;
    void Start()
    {
        initialRot = transform.rotation;
        Refresh();
    }

    public void Refresh()
    {
        var uncollected = achSet.Items.FindAll(f => f.completed && !f.collected);

        scale.enabled = uncollected.Count > 0;
        rot.enabled = uncollected.Count > 0; 

        if (uncollected.Count == 0)
        {
            transform.localScale = new Vector3(1, 1, 1);
            transform.rotation = initialRot;
        }
    }
}
