/*
 * Data asset for one achievement: an icon and name, a tracked stat with its maximum, a required
 * character, character, shinies and experience rewards, and completed and collected flags.
 */
using System;
using UnityEngine;

[Serializable]
[CreateAssetMenu]
public class Achievement : ScriptableObject {
    public Sprite icon;
    public string achievementName;

    public FloatVariable statValue;
    public int maxStatValue;
    //statValue should be set the same as matchingStatistic in UserData
    [Tooltip ("Statistic variable name on PlayFab")]
    public string matchingStatistic;

    public Character requiredCharacter;
    public Character rewardCharacter;
    public int rewardShinies;
    public int rewardExp;

    public bool completed;
    public bool collected;
}
