using UnityEngine;

[CreateAssetMenu]
public class GameplayItem : ScriptableObject
{
    public enum ItemTypes { DoubleShinies, DoubleExp }

    public string itemId;
    public ItemTypes itemType;
    public Sprite icon;
    public int remainingUses;
}
