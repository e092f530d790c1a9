using UnityEngine;
using UnityEngine.Events;

[CreateAssetMenu]
public class GameEvent : ScriptableObject
{
    public UnityEvent onRaised;

    public void Raise()
    {
        onRaised.Invoke();
    }
}
