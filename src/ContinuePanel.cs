/*
 * Runs a continue-or-quit countdown panel. On enable it restarts the timer, shows the remaining
 * continues and works out the currency available. Update counts the timer down and raises
 * onTimeOut once it reaches zero, unless an ad has been requested. AdRequested pauses the
 * countdown and OnAdClosed restarts it at full length. ContinueShinies spends shinyCost from the
 * banked shinies and one continue, then raises onContinue.
 */
using TMPro;
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.Events;

public class ContinuePanel : MonoBehaviour
{
    public TextMeshProUGUI txtCountdown;

    public TextMeshProUGUI txtRemaining;
    public FloatReference ContinuesRemaining;

    public Button watchAd;

    public float countdownTime;
    private float timer;

    public bool adRequested;

    public UnityEvent onTimeOut;

    public Button btnShiniesContinue;
    public TextMeshProUGUI txtShinyAmount;
    public int shinyCost;

    public FloatVariable totalShinies;
    public FloatVariable collectedCurrency;
    public FloatVariable InProgressCurrency;

    public UnityEvent onCurrencyCalculated;
    public UnityEvent onContinue;

    void OnEnable()
    {
        adRequested = false;

        timer = countdownTime;

        txtRemaining.text = "Continues Remaining: " + ContinuesRemaining.Value;

        watchAd.interactable = true;

        // In-progress currency is the banked total plus this run's pickups; the button and
        // listeners of onCurrencyCalculated read it.
        InProgressCurrency.Value = totalShinies.Value + collectedCurrency.Value; //kind of sloppy hack

        // With shinyCost 50, 30 banked and 25 collected, InProgressCurrency is 55 and the button
        // is enabled; with no continues left, both buttons are disabled anyway.
        btnShiniesContinue.interactable = InProgressCurrency.Value >= shinyCost;
        if(ContinuesRemaining <= 0)
        {
            btnShiniesContinue.interactable = false;
            watchAd.interactable = false;
        }
        
        txtShinyAmount.text = shinyCost + " x";

        onCurrencyCalculated.Invoke();
    }

    void RewardedVideoAvailabilityChangedEvent(bool obj)
    {
        watchAd.interactable = obj;
    }

    void Update()
    {
        // This is recomputed every frame, so it replaces the ad button state set in OnEnable.
        watchAd.interactable = AdController.Instance.IsAnyAdReady() && ContinuesRemaining > 0;
        if (!adRequested)
        {
            timer -= Time.deltaTime;
            // F2 keeps two decimals, so 3.14159 shows as 3.14.
            txtCountdown.text = timer.ToString("F2");

            // Nothing here resets the timer, so this fires on every frame while it stays at or
            // below zero and no ad is pending.
            if (timer <= 0)
            {
                onTimeOut.Invoke();
            }
        }
    }

    public void AdRequested(bool b)
    {
        adRequested = b;
    }

    public void OnAdClosed()
    {
        adRequested = false;
        timer = countdownTime;
    }

    public void Skip()
    {
        onTimeOut.Invoke();
    }

    public void ContinueShinies()
    {
        if(totalShinies.Value >= shinyCost)
        {
            ContinuesRemaining.Variable.Value--;
            totalShinies.Value -= shinyCost;
            onContinue.Invoke();
        }
    }
}
