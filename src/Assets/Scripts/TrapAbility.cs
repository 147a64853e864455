/*
 * Damages non-flying enemies that stand in a trap trigger, and plays an attack sound while one is
 * inside. The enter and exit handlers manage the _triggered flag and the sound. The stay handler
 * runs on every physics step of an overlap and applies damage and the impact effect whatever the
 * flag is.
 */
using UnityEngine;

public class TrapAbility : MonoBehaviour
{
    public ParticleSystem impactEffect;
    public AudioSource attackSound;
    public AudioClip GrinderOut;
    public AudioSource audioSource;
    public float slowAmount = 0.5f;
    public float damage = 10f;
    private bool _triggered = false;
	
	void Start () 
	{
		if (impactEffect != null)
        {
            impactEffect.Stop();
        }
	}

    private void OnTriggerEnter2D(Collider2D hit)
    {
        EnemyAI droneUnit = hit.GetComponent<EnemyAI>();

        // Only the first EnemyAI to enter starts the sound. Later ones are ignored until an exit
        // clears the flag.
        if (_triggered || droneUnit == null)
        {
            return;
        }
        else
        {
            _triggered = true;
            if (!droneUnit.isFlyerUnit && attackSound != null)
            {
                attackSound.Play();
            }
        }
    }

    private void OnTriggerExit2D(Collider2D hit)
    {
        EnemyAI droneUnit = hit.GetComponent<EnemyAI>();

        // Reads as droneUnit == null || (!_triggered && isFlyerUnit). Any other EnemyAI that
        // leaves clears the flag and stops attackSound, which must then be assigned.
        if (droneUnit == null || !_triggered && droneUnit.isFlyerUnit)
        {
            Debug.Log("0");
            return;
        }
        else
        {
            _triggered = false;
            attackSound.Stop();
        }
    }

    private void OnTriggerStay2D(Collider2D other)
    {
        if (other.CompareTag("Enemy"))
        {
            EnemyAI DroneUnit1 = other.GetComponent<EnemyAI>();
            EnemyAI DroneUnity1 = other.GetComponent<EnemyAI>();

            // The melee and ranged checks are separate, so a non-flying unit flagged as both is
            // damaged twice per step. At 50 steps per second and damage 10, a melee unit loses 500
            // health per second.
            if (DroneUnit1 != null && DroneUnity1 != null && DroneUnity1.isMeleeUnit && !DroneUnity1.isFlyerUnit)
            {
                if (impactEffect != null)
                {
                    impactEffect.Play();
                }
                DroneUnit1.TakeDamage(damage);
            }

            Boss1 DroneUnitBoss = other.GetComponent<Boss1>();
            Boss1 DroneUnitybos = other.GetComponent<Boss1>();

            if (DroneUnitBoss != null && DroneUnitybos != null && !DroneUnitBoss.isFlyerUnit)
            {
                if (impactEffect != null)
                {
                    impactEffect.Play();
                }
                DroneUnitybos.TakeDamage(damage);
            }

            if (DroneUnit1 != null && DroneUnity1 != null && DroneUnity1.isRangedUnit && !DroneUnity1.isFlyerUnit)
            {
                if (impactEffect != null)
                {
                    impactEffect.Play();
                }
                DroneUnit1.TakeDamage(damage);
            }

            if (DroneUnity1 == null && impactEffect != null)
            {
                impactEffect.Stop();
            }
        }
    }
}
