[System.Serializable]
public class FloatReference : Reference<float, FloatVariable> { }
