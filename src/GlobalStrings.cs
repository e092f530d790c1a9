using System.Collections.Generic;

public static class GlobalStrings
{
    /// <summary>
    /// EXP that each ability level costs, keyed by the level as text.
    /// </summary>
    public static readonly Dictionary<string, int> LevelRamp = new Dictionary<string, int>
    {
        { "2", 100 }, { "3", 200 }, { "4", 300 }, { "5", 400 }, { "6", 500 },
        { "7", 600 }, { "8", 700 }, { "9", 800 }, { "10", 900 },
    };
}
