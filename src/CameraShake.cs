/*
 * Jitters the object's local x and y by up to magnitude every frame for duration seconds, then
 * restores the position captured in Start. The z axis is left unchanged.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public class CameraShake : MonoBehaviour
{
    public float duration;
    public float magnitude;

    Vector3 originalPos;

    private void Start()
    {
        originalPos = transform.localPosition;
    }

    public void DoShake()
    {
        StartCoroutine(Shake());
    }

    public IEnumerator Shake()
    {
        float timer = 0;
        while (timer < duration)
        {
            float x = Random.Range(-1f, 1f) * magnitude;
            float y = Random.Range(-1f, 1f) * magnitude;

            transform.localPosition = new Vector3(originalPos.x + x, originalPos.y + y, originalPos.z);
            timer += Time.deltaTime;

            yield return null;
        }

        transform.localPosition = originalPos;
    }
}
