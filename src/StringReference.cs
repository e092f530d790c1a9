[System.Serializable]
public class StringReference : Reference<string, StringVariable> { }
