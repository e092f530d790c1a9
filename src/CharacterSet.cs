using UnityEngine;

[CreateAssetMenu]
public class CharacterSet : RuntimeSet<Character> { }
