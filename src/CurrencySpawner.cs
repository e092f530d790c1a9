/*
 * While the game is playing, spawns bursts of ten currency objects, one every spawnFrequency
 * seconds, at z 45 and an x that swings between -1 and 1 with level time.
 */
using UnityEngine;

public class CurrencySpawner : MonoBehaviour
{
    public float spawnFrequency = 0.5f;

    public GameObject currency;

    float xPos;

    float timer;
    float spawnTimer;
    int currencyRemaining;

    void Update()
    {
        if (GameState.Instance.state == GameState.State.Playing)
        {
            xPos = Mathf.Sin(Time.timeSinceLevelLoad);

            timer -= Time.deltaTime;

            // The timer starts at zero, so the first burst begins on the first playing frame, and
            // a new one is queued every 5 seconds.
            if(timer < 0)
            {
                currencyRemaining = 10;
                timer = 5f;
            }

            if(currencyRemaining > 0)
            {
                spawnTimer -= Time.deltaTime;
                if(spawnTimer < 0)
                {
                    SpawnCurrency();
                    spawnTimer = spawnFrequency;
                }
            }
        }
    }

    void SpawnCurrency()
    {
        Instantiate(currency, new Vector3(xPos, 0, 45), Quaternion.identity);

        currencyRemaining--;
    }
}
