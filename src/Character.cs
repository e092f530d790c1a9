/*
 * Character asset data: set and base-character links, an ability, identity and store fields, FMOD
 * voice-line event paths, sprites and ownership flags.
 */
using UnityEngine;

[System.Serializable]
[CreateAssetMenu]
public class Character : ScriptableObject {
    public CharacterSet set;
    public Character baseCharacter;
    public AbilitySO ability;

    public string id;
    /// <summary>
    /// This field hides the name property inherited from Unity's Object, so it is separate from the
    /// asset's own object name.
    /// </summary>
    public string name;
    public string twitterURL;
    public float price;
    public string desc;

    //sound files
    [FMODUnity.EventRef]
    public string playVO;
    [FMODUnity.EventRef]
    public string endVO;
    [FMODUnity.EventRef]
    public string SelectVO;

    public Sprite kartSprite, portraitSprite, inGameKart;
    public float animTime;
    public SpriteArray[] sprites;
    public bool owned, rare, visible, purchasable;
    public int totalSkins, ownedSkins;
}
