/*
 * Applies the constant-or-shared-asset pattern to Chunk: a ChunkReference resolves to its own
 * ConstantValue or to a ChunkVariable asset's Value.
 */
using UnityEngine;

[System.Serializable]
public class ChunkReference
{
    public bool UseConstant = true;
    public Chunk ConstantValue;
    public ChunkVariable Variable;

    public ChunkReference() { }

    public ChunkReference(Chunk value)
    {
        UseConstant = true;
        ConstantValue = value;
    }

    public Chunk Value
    {
        get { return UseConstant ? ConstantValue : Variable.Value; }
    }

    public static implicit operator Chunk(ChunkReference reference)
    {
        return reference.Value;
    }
}

[CreateAssetMenu(menuName = "Variable References/Chunk")]
public class ChunkVariable : ScriptableObject
{
    public Chunk Value;

    public void SetValue(Chunk value)
    {
        Value = value;
    }

    /// <summary>
    /// Copies whatever the reference currently resolves to, constant or shared, into this asset;
    /// the Biome version instead takes another asset.
    /// </summary>
    public void SetValue(ChunkReference value)
    {
        Value = value.Value;
    }
}
