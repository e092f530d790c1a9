using UnityEngine;

public class Variable<T> : ScriptableObject
{
    public T Value;

    public void SetValue(T value)
    {
        Value = value;
    }
}
