/*
 * Lets a field hold a Biome either directly or through a shared ScriptableObject asset, so every
 * object reading the same BiomeVariable sees the value SetValue last wrote.
 */
using UnityEngine;

[System.Serializable]
public class BiomeReference
{
    public bool UseConstant = true;
    public Biome ConstantValue;
    public BiomeVariable Variable;

    public BiomeReference() { }

    public BiomeReference(Biome value)
    {
        UseConstant = true;
        ConstantValue = value;
    }

    public Biome Value
    {
        // With UseConstant false this reads the asset, so Variable must be assigned or a
        // NullReferenceException is thrown.
        get { return UseConstant ? ConstantValue : Variable.Value; }
    }

    public static implicit operator Biome(BiomeReference reference)
    {
        return reference.Value;
    }
}

[CreateAssetMenu(menuName = "Variable References/Biome")]
public class BiomeVariable : ScriptableObject
{
    public Biome Value;

    public void SetValue(Biome value)
    {
        Value = value;
    }

    public void SetValue(BiomeVariable value)
    {
        Value = value.Value;
    }
}
