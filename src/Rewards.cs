using UnityEngine;

public class Rewards : MonoBehaviour
{
    public FloatVariable collectedCurrency;

    /// <summary>
    /// The free shinies offered on death: as many as this run collected.
    /// </summary>
    public int GetRewardShinies()
    {
        return (int)collectedCurrency.Value;
    }
}
