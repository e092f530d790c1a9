using UnityEngine;

/// <summary>
/// Base of the powers. Enabling the component starts the power again, as Deactivate disables it.
/// </summary>
public class Ability : MonoBehaviour
{
    public AbilitySO abilityScriptableObject;
    public float timer;
    public float length;

    public virtual void Update()
    {
    }

    public virtual void Activate()
    {
        abilityScriptableObject.Activated = true;
        length = abilityScriptableObject.baseLength + abilityScriptableObject.perLevelLength * abilityScriptableObject.abilityLevel;
    }

    public virtual void Deactivate()
    {
        abilityScriptableObject.Activated = false;
        enabled = false;
    }
}
