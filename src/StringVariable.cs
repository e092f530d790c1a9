using UnityEngine;

[CreateAssetMenu(menuName = "Variable References/String")]
public class StringVariable : Variable<string> { }
