/*
 * Serializable description of one biome: its unlock distance, x and y ranges, length, obstacle
 * patterns, the biome types it connects to, and its road, side and background sprites and colours.
 */
using System.Collections.Generic;
using UnityEngine;

[System.Serializable]
public class Biome {
    public int UnlockDistance;
    public string name = "New Biome";

    public enum BiomeType { Intro, GoobyGreens, SnewpeeShore, Snowfield, DolanDrive, Nixxiomville, SeaOfTea, Tutorial }

    public BiomeType type;
    public UnityEngine.Vector2 xRange, yRange;
    public List<UnityEngine.Sprite> sideDetails;
    public int biomeLength = 30;
    public List<ObstaclePattern> obstaclePatterns;
    public List<BiomeType> connectedBiomes;

    public List<Sprite> roadSprites;
    public List<Sprite> sideSprites;
    public List<Color32> roadColours;
    public List<Color32> sideColours;

    public Sprite BGFull, BG0, BG1, BG2;

    /// <summary>
    /// Sets only type, patterns, connected types and road colours, storing the passed lists
    /// themselves; name stays "New Biome", biomeLength stays 30, and the other fields keep their
    /// defaults.
    /// </summary>
    public Biome (BiomeType t, List<ObstaclePattern> pat, List<BiomeType> types, List<Color32> cols) {
        type = t;
        obstaclePatterns = pat;
        connectedBiomes = types;
        roadColours = cols;
    }
}
