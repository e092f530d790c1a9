/*
 * Keeps a layered background in step with the current biome and the world's bend. A biome change
 * starts a coroutine that waits a computed delay and then enables and plays the fade tween
 * forward; DoChange copies the biome's four sprites into the images. Every frame the three layered
 * images slide horizontally by the bend's x times each layer's multiplier.
 */
using System.Collections;
using UnityEngine;
using UnityEngine.UI;
public class Background : MonoBehaviour
{
    public BiomeVariable currentBiome;
    public Image BG0, BG1, BG2, BGFull;
    public VectorVariable WorldBend;
    public float BG0Multiplier, BG1Multiplier, BG2Multiplier;
    public float timerInstant;
    public FloatVariable speed;
    public TweenAlpha fade;
    float timer;
    public float timerDelay = 60f;
    public void OnBiomeChange()
    {
        timer = 0;
        StartCoroutine(Change());
    }
    public void BiomeChangeDelay()
    {
        // Delay in seconds scales with this frame's deltaTime and inversely with speed, e.g. 60 *
        // 0.02 / 2 - 0.125 = 0.475.
        timer = timerDelay * Time.deltaTime / speed.Value - 0.125f;
        StartCoroutine(Change());
    }
    public void DoChange()
    {
        BG0.sprite = currentBiome.Value.BG0; BG1.sprite = currentBiome.Value.BG1; BG2.sprite = currentBiome.Value.BG2; BGFull.sprite = currentBiome.Value.BGFull;
        // Images whose biome sprite is null are disabled, since an enabled Image without a sprite
        // draws a plain rectangle.
        BG0.enabled = currentBiome.Value.BG0 != null; BG1.enabled = currentBiome.Value.BG1 != null; BG2.enabled = currentBiome.Value.BG2 != null; BGFull.enabled = currentBiome.Value.BGFull != null;
    }
    IEnumerator Change()
    {
        // Each call starts its own coroutine, so repeated changes each trigger the fade.
        yield return new WaitForSeconds(timer);
        fade.enabled = true;
        fade.PlayForward();
    }
    void Update()
    {
        // Only x is replaced; y and z are kept from the current position.
        BG0.transform.localPosition = new Vector3(WorldBend.Value.x * BG0Multiplier, BG0.transform.localPosition.y, BG0.transform.localPosition.z);
        BG1.transform.localPosition = new Vector3(WorldBend.Value.x * BG1Multiplier, BG1.transform.localPosition.y, BG1.transform.localPosition.z);
        BG2.transform.localPosition = new Vector3(WorldBend.Value.x * BG2Multiplier, BG2.transform.localPosition.y, BG2.transform.localPosition.z);
    }
}
