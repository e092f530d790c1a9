/*
 * Registers this object in RuntimeSet while enabled and removes it on disable.
 */
using UnityEngine;

public class WorldObject : MonoBehaviour {

	public WorldObjectRuntimeSet RuntimeSet;

    private void OnEnable()
    {
        RuntimeSet.Add(this.gameObject);
    }

    private void OnDisable()
    {
        RuntimeSet.Remove(this.gameObject);
    }
}
