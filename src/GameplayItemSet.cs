using UnityEngine;

[CreateAssetMenu]
public class GameplayItemSet : RuntimeSet<GameplayItem> { }
