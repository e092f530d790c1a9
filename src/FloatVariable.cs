using UnityEngine;

[CreateAssetMenu(menuName = "Variable References/Float")]
public class FloatVariable : Variable<float> { }
