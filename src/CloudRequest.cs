[System.Serializable]
public class CloudRequest { }
