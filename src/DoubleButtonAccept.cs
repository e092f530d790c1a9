/*
 * Shows a countdown to a stored end time and gates a button on it: each frame the button is
 * enabled only when under ten minutes remain and an ad is ready, and a click moves the end time
 * ten minutes later, then raises the event.
 */
using System;
using TMPro;
using UnityEngine;
using UnityEngine.UI;

public class DoubleButtonAccept : MonoBehaviour
{
    public GameEvent gameEvent;
    public StringVariable timerEnd; // Set this variable in the inspector.
    public TextMeshProUGUI timer; // Reference to the Text component to display the countdown.



    private Button btn;

    void OnEnable()
    {
        btn = this.GetComponent<Button>();
    }

    void Update()
    {


        if (string.IsNullOrEmpty(timerEnd.Value))
        {
            // Today's date string parses back as midnight, so later frames treat the timer as
            // expired.
            timerEnd.Value = DateTime.Now.ToLongDateString();
            timer.text = "00:00:00";
            return;
        }

        TimeSpan time = Convert.ToDateTime(timerEnd.Value) - DateTime.Now;
        btn.interactable = time.TotalMinutes < 10 && AdController.Instance.IsAnyAdReady();

        if (Convert.ToDateTime(timerEnd.Value) > DateTime.Now)
        {
            timer.text = string.Format("{0:D2}:{1:D2}:{2:D2}",
                                       time.Hours,
                                       time.Minutes,
                                       time.Seconds);
        }
        else
        {
            timer.text = "00:00:00";
        }
    }

    public void OnClick()
    {
        // An expired or unset timer restarts from now; a running one gains ten minutes.
        if (String.IsNullOrEmpty(timerEnd.Value) || Convert.ToDateTime(timerEnd.Value) < DateTime.Now)
        {
            timerEnd.Value = DateTime.Now.AddMinutes(10).ToString();
        }
        else
        {
            timerEnd.Value = Convert.ToDateTime(timerEnd.Value).AddMinutes(10).ToString();
        }

        gameEvent.Raise();
    }
}
