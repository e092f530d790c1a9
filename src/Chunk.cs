/// <summary>
/// Empty serializable type that ChunkReference and ChunkVariable store as their value.
/// </summary>
[System.Serializable]
public class Chunk { }
