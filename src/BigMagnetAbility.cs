/*
 * Ability that starts itself when enabled. For length seconds, each frame it pulls every Currency
 * object along x toward the object holding UnitCurrency, then deactivates. Activate must run
 * first, since it sets player and timer before the activated branch reads them.
 */
using UnityEngine;

public class BigMagnetAbility : Ability
{
    private bool activated = false;
    private GameObject player; 
    private void OnEnable()
    {
        Activate();
    }
    // Update is called once per frame
    public override void Update()
    {
        base.Update();
        if (activated)
        {
            timer -= Time.deltaTime;
            // The scene is searched every frame. Only x changes, at 0.6 units per second; at 60
            // fps that is 0.01 units per frame.
            foreach (Currency collectable in FindObjectsOfType<Currency>())
            {
                // A collectable already at the player's exact x is left in place.
                if (collectable.transform.position.x > player.transform.position.x)
                {
                    collectable.transform.position -= new Vector3(0.6f * Time.deltaTime, 0, 0);
                }
                else if (collectable.transform.position.x < player.transform.position.x)
                {
                    collectable.transform.position += new Vector3(0.6f * Time.deltaTime, 0, 0);
                }
                
            }

            if (timer <= 0)
            {
                activated = false;
                Deactivate();
            }
        }   
    }
    public override void Activate()
    {
        base.Activate();
        player = FindObjectOfType<UnitCurrency>().gameObject; 
        timer = length;
        activated = true;
    }
    public override void Deactivate()
    {
        base.Deactivate();
    }
    private void OnDestroy()
    {
        base.Deactivate();
    }
}
