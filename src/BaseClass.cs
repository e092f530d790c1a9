/*
 * Plain data holders for a playable character class and a saved character, which bundles the class
 * description with a PlayFab character result, custom character data and vitals.
 */
using PlayFab.ClientModels;

public class DK_CharacterData {
    public DK_ClassDetail ClassDetails;
    public string CustomAvatar;

}

[System.Serializable]
public class DK_ClassDetail {
    public string Name;
    public string Id;
    public int Version;
    public bool visible;
    public string iosCost;
    public string androidCost;
}

public class DK_SavedCharacter{
    public DK_ClassDetail baseClass;
    public CharacterResult characterDetails;
    public DK_CharacterData characterData;
    public PlayerVitals PlayerVitals;
}
