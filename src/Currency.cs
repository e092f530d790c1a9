using UnityEngine;

public class Currency : MonoBehaviour { }
