using TMPro;
using UnityEngine;

public class CharacterStat : MonoBehaviour
{
    public CharacterSet characterSet;
    public TextMeshProUGUI txtValue;
    public GameObject objCheck; // centang, kalo udah semua terbuka

    int baseCharacters;
    int ownedBaseCharacters;

    private void OnEnable()
    {
        // Counts are rebuilt every time the panel is enabled.
        baseCharacters = characterSet.Items.FindAll(f => f.baseCharacter == null).Count; // hanya base character (bukan sokin)
        ownedBaseCharacters = characterSet.Items.FindAll(f => f.baseCharacter == null && f.owned).Count; // hanya base character (bukan sokin) yg udh dimiliki

        txtValue.text = ownedBaseCharacters + "/" + baseCharacters;

        // With no base characters (0/0) the check still shows.
        objCheck.SetActive(ownedBaseCharacters >= baseCharacters);
    }
}
