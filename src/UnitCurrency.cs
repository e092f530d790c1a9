using UnityEngine;

public class UnitCurrency : MonoBehaviour { }
