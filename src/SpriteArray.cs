[System.Serializable]
public class SpriteArray { }
