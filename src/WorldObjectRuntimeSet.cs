using UnityEngine;

[CreateAssetMenu]
public class WorldObjectRuntimeSet : RuntimeSet<GameObject> { }
