/*
 * Toggles the daily spin button: UnlockUI writes the ticket balance, such as "x3", enables the
 * button and shows the next-spin label, while LockUI disables it and hides both labels.
 */
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.Purchasing;
using TMPro;

public class DailyRewardButton : MonoBehaviour
{
    public Button btn;
    public TextMeshProUGUI timeUntilNextSpin;
    public TextMeshProUGUI spinTicketBalance;

    public FloatReference dailySpinTickets;
    public FloatReference items;
    public StringReference nextFreeSpin;

    void Awake()
    {
        
    }
    public void UnlockUI()
    {
        spinTicketBalance.text = $"x{dailySpinTickets.Value}";
        btn.interactable = true;
        timeUntilNextSpin.gameObject.SetActive(true);
    }

    void LockUI()
    {
        btn.interactable = false;
        timeUntilNextSpin.gameObject.SetActive(false);
        spinTicketBalance.gameObject.SetActive(false);
    }
}
