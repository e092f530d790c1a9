using UnityEngine;

[CreateAssetMenu(menuName = "Variable References/Vector")]
public class VectorVariable : Variable<Vector3> { }
