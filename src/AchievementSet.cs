using UnityEngine;

[CreateAssetMenu]
public class AchievementSet : RuntimeSet<Achievement> { }
