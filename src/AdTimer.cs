/*
 * Counts the shared timer down by frame time while it is positive.
 */
using UnityEngine;
using UnityEngine.UI;

public class AdTimer : MonoBehaviour
{
    public FloatReference timer;

    private void Update()
    {
        if (timer.Value > 0) timer.Variable.Value -= Time.deltaTime;
    }
}
