/*
 * Trigger damage for an attack. Objects tagged DamageableObject that are marked as defences take
 * damageWalls, and objects tagged Base take damage. Both cases play the impact effect and the
 * optional sound.
 */
using UnityEngine;


public class rayDamage : MonoBehaviour {
    public GameObject impactEffect;
    public string AudioSplashName;
    public int damage = 50;
    public int damageWalls = 150;

    void OnTriggerEnter2D(Collider2D collision)
    {
        // A defence needs both the tag and a DamageableObject with isDefence set. Other tagged
        // objects are ignored, with no effect or sound.
        if (collision.gameObject.tag == "DamageableObject")
        {
            DamageableObject defenceObject = collision.GetComponent<DamageableObject>();
            if (defenceObject != null && defenceObject.isDefence)
            {
                instanciateFX(collision);
                // The sound name is only checked against null before it is passed to AudioManager.
                if (AudioSplashName != null)
                {
                    AudioManager.instance.Play(AudioSplashName);
                }
                defenceObject.TakeDamage(damageWalls);
            }
        }
        if (collision.gameObject.tag == "Base")
        {
            instanciateFX(collision);
            if (AudioSplashName != null)
            {
                AudioManager.instance.Play(AudioSplashName);
            }
            // An object tagged Base is expected to carry a Base component.
            Base Base = collision.GetComponent<Base>();
            Base.TakeDamageBase(damage);
        }
    }
    /// <summary>
    /// Takes the impact effect from the pool by the prefab's name and places it at the struck
    /// object's position with no rotation. If there is no prefab, or the pool returns null, nothing
    /// is shown.
    /// </summary>
    void instanciateFX(Collider2D collision)
    {
        if (impactEffect != null)
        {

            GameObject atkFx = ObjectPooler.SharedInstance.GetPooledObject(impactEffect.name);
            if (atkFx != null)
            {
                atkFx.transform.position = collision.transform.position;
                atkFx.transform.rotation = Quaternion.identity;
                atkFx.SetActive(true);
            }
        }
    }
}
