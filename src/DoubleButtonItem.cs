/*
 * Binds a button to the gameplay item of the chosen type, showing its icon and remaining uses and
 * enabling it only while uses remain.
 */
using System;
using TMPro;
using UnityEngine;
using UnityEngine.UI;
using static GameplayItem;

public class DoubleButtonItem : MonoBehaviour
{
    public GameplayItemSet gameplayItemSet;

    private GameplayItem item;
    public StringVariable timerEnd; // Set this variable in the inspector.
    public GameplayItem.ItemTypes itemType;
    public Image imgIcon;
    public TextMeshProUGUI txtQuantity;

    private Button button;

    void OnEnable()
    {
        item = gameplayItemSet.Items.Find(f => f.itemType == itemType);
        imgIcon.sprite = item.icon;
        button = GetComponent<Button>();
    }

    void Update()
    {
        button.interactable = item.remainingUses > 0;
        txtQuantity.text = item.remainingUses.ToString();
    }

    public void OnClick()
    {
        if (item.remainingUses > 0)
        {
           
                // The end time is reset to twenty minutes from now rather than extended, then one
                // use of the item is consumed.
                timerEnd.Value = DateTime.Now.AddMinutes(20).ToString();

            GameData.Instance.UseItem(item.itemId, 1);
        }
    }
}
