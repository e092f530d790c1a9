/*
 * Component that holds a damage amount and a hit UnityEvent; nothing here applies the damage or
 * invokes the event.
 */
using UnityEngine;
using UnityEngine.Events;

public class DamageDealer : MonoBehaviour {
    public FloatReference DamageAmount;
    public UnityEvent hitEvent;
}
