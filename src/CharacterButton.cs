using UnityEngine;
using UnityEngine.UI;

public class CharacterButton : MonoBehaviour
{
    public Character selectedCharacter;
    public Character currentCharacter;
    public Image imgSale;
    public UnityEngine.Events.UnityEvent OnSelected;
    public FloatVariable selectedSkinIndex;
    Button btn;
    private string price; // kalo doi diisi +- price nya, kalo ngga kosongin aja

    void Start()
    {
        // Each button resets the shared skin index to 0 when it starts.
        selectedSkinIndex.Value = 0;
        btn = GetComponent<Button>();
    }

    void Update()
    {
        
    }

    public void OnClick()
    {
        if (selectedCharacter.owned)
        {
            // The JSON round trip copies serialized fields into currentCharacter instead of
            // sharing the selectedCharacter reference.
            JsonUtility.FromJsonOverwrite(JsonUtility.ToJson(selectedCharacter), currentCharacter); // agar si current character punya list nya sendiri yg masi ngikut, bukan pointer yg berubah2 krn lagi selected
            OnSelected.Invoke();
        }
        else
        {
            // Unowned characters still fire OnSelected but leave currentCharacter unchanged.
            OnSelected.Invoke(); // langsung arahkan ke iap popup
        }
        
    }
}
