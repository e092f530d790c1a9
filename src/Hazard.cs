using UnityEngine;

public class Hazard : MonoBehaviour
{
    public FloatReference darkWorld;
    public GameObject normalLook, darkLook;

    /// <summary>
    /// Shows the dark-world look while darkWorld is 1, the normal look otherwise.
    /// </summary>
    public void DetectDarkWorld()
    {
        darkLook.SetActive(darkWorld.Value == 1);
        normalLook.SetActive(darkWorld.Value != 1);
    }
}
