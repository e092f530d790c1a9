[System.Serializable]
public class Reference<T, TVariable> where TVariable : Variable<T>
{
    public bool UseConstant = true;
    public T ConstantValue;
    public TVariable Variable;

    public T Value
    {
        // With UseConstant false, Variable must be assigned, or reading Value throws.
        get { return UseConstant ? ConstantValue : Variable.Value; }
    }

    public static implicit operator T(Reference<T, TVariable> reference)
    {
        return reference.Value;
    }
}
