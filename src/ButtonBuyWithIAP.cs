/*
 * Shows the store price for the selected character and starts a purchase on click. OnEnable builds
 * the label once from the login flag and the store's product metadata. Update then sets the
 * button's interactable state and a Locked label from ownership each frame. OnClick reuses the
 * stored price string to decide whether to buy.
 */
using UnityEngine;

public class ButtonBuyWithIAP : MonoBehaviour
    {
        public TMPro.TextMeshProUGUI text;
        public Character currentCharacter;
        public Character selectedCharacter;
        public FloatReference isLoggedIn;
        public UnityEngine.UI.Button button;
        string price = string.Empty;

        private void OnEnable()
        {
            // Only a value of exactly 1 counts as logged in; any other value shows the offline
            // message.
            if (isLoggedIn.Variable.Value == 1) // sudah login
            {
                price = string.Empty;
                try
                {
                    // For this id no lookup is made, so the price and the label stay empty.
                    if (selectedCharacter.id != "dolan001")
                    {
                        price = "Buy Now " + Purchasing.m_StoreController.products.WithID(selectedCharacter.id).metadata.localizedPriceString;
                    }
                }
                catch
                {
                    // Any exception from the store product lookup ends here, with the same offline
                    // message as a logged-out user.
                    price = "Price not available offline";
                }

            }
            else
            {
                price = "Price not available offline";
            }

            text.text = price;
        }

        private void Update()
        {
            if (button != null && selectedCharacter.baseCharacter != null && selectedCharacter.ability.type != AbilitySO.AbilityType.NoAbility)
            {
                button.interactable = selectedCharacter.baseCharacter.owned;
            } else if(button != null)
            {
                button.interactable = true;
            }

            // Runs after OnEnable, so while the base character is unowned this overwrites the
            // price label every frame.
            if (selectedCharacter.baseCharacter != null && !selectedCharacter.baseCharacter.owned && selectedCharacter.ability.type != AbilitySO.AbilityType.NoAbility)
            {
                text.text = "Locked";
            }
        }

        public void OnClick()
        {
            // An empty price still passes this check and calls BuyProduct.
            if(price != "Price not available offline")
            {
                FindObjectOfType<Purchasing>().BuyProduct(selectedCharacter.id); // id sokin yang di set di editor
            }
        }
    }
