/*
 * ScriptableObject asset describing one ability: its kind, linked Ability behaviour, display text
 * and icon, availability and activation flags, level and duration values. CreateAssetMenu lets
 * designers create these assets from Unity's Create menu.
 */
using UnityEngine;

[CreateAssetMenu]
public class AbilitySO : ScriptableObject
{
    public AbilityType type; 
    public Ability ability;
    public string abilityName;
    public string abilityDesc;
    public string abilityStat;
    public bool Available;
    public bool Activated;
    public int abilityLevel;
    public float baseLength;
    public float perLevelLength;
    public Sprite icon; 




    public enum AbilityType
    {
        Dash,
        Shield,
        Flight,
        DolanDrive,
        Chicken,
        Waterfall,
        DarkMagic,
        DeepFreeze, 
        NoAbility, 
        BigMagnet, 
        MegaPringleShield
    }
}
