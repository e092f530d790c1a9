/*
 * Clears hazards that enter this trigger: it fires the hazard's DamageDealer hit event when there
 * is one, raises onObstacleRemoved and destroys the hazard. StartDestroy winds down this object.
 */
using UnityEngine;
using UnityEngine.Events;

public class WaterfallBox : MonoBehaviour
{
    public UnityEvent onObstacleRemoved = null;

    void OnTriggerEnter(Collider other)
    {
        if(other.gameObject.GetComponent<Hazard>() != null)
        {            
            var dmg = other.gameObject.GetComponent<DamageDealer>();
            if(dmg != null)
            {
                dmg.hitEvent.Invoke();
            }    
            onObstacleRemoved.Invoke();
            Destroy(other.gameObject);
        }
    }

    public void   StartDestroy()
    {
        GameObject go = GetComponentInChildren<ParticleSystem>().gameObject;
        var emission = GetComponentInChildren<ParticleSystem>().emission;
        emission.rateOverTime = 0f;
        // Unparenting keeps the particle object alive when this object is destroyed five seconds
        // later, with its emission already stopped.
        go.transform.SetParent(null, true);
        go.transform.localScale = new Vector3(1f, 1f, 1f);
        GameObject.FindObjectOfType<InvulnerableSpriteToggle>().Init(2f);
        Destroy(this.gameObject, 5f);
    }
}
