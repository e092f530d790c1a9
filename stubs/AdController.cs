// Ad service stand-in: there is no ad network here, so no ad is ready unless a test says so.
using UnityEngine;

public class AdController : MonoBehaviour
{
    static AdController instance;
    public bool adReady;

    public static AdController Instance => instance != null ? instance : instance = new GameObject("AdController").AddComponent<AdController>();

    public bool IsAnyAdReady() => adReady;
}
