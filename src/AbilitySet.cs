using UnityEngine;

[CreateAssetMenu]
public class AbilitySet : RuntimeSet<AbilitySO> { }
