/*
 * Component that only holds a currency amount as a FloatReference and defines no behaviour of its
 * own.
 */
using UnityEngine;

public class CurrencyEarner : MonoBehaviour {
    public FloatReference currencyAmount;
}
