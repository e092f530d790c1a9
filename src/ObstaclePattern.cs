[System.Serializable]
public class ObstaclePattern { }
