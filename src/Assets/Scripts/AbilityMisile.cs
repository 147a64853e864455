/*
 * Steers a projectile and applies its damage on contact. Each frame it turns to face away from the
 * firePoint position. Touching an Enemy-tagged collider detonates it at once. Any other contact
 * detonates it 0.9 seconds later. Detonation spawns an impact effect that is removed after two
 * seconds, applies damage, then destroys the projectile. With a positive ExplosionRadius, every
 * Enemy-tagged collider in range is hit, through both EnemyAI and Boss1. Otherwise only the struck
 * target's EnemyAI is hit.
 */
using System.Collections;
using UnityEngine;

public class AbilityMisile : MonoBehaviour
{
    private Transform target;
    public float ExplosionRadius;
    public GameObject impactEffect;
    /// <summary>
    /// Position the missile started from, set from outside; its heading is measured from this
    /// point.
    /// </summary>
    public Vector3 firePoint;
    public float speed = 70f;
    public int damage = 50;
    // Update is called once per frame
    void Update()
    {

        // Example: missile at (3,3,0) and firePoint at the origin gives a difference of (3,3,0),
        // so rotationZ is 45 degrees.
        Vector3 difference = gameObject.transform.position - firePoint;

        // At the spawn point the difference is zero and has no direction, so the previous rotation
        // is kept.
        if (difference != Vector3.zero)
        {
            float rotationZ = Mathf.Atan2(difference.y, difference.x) * Mathf.Rad2Deg;
            transform.rotation = Quaternion.AngleAxis(rotationZ, Vector3.forward);
        }

    }

    private void OnTriggerEnter2D(Collider2D collision)
    {
        if (collision.GetComponent<Collider2D>().CompareTag("Enemy"))
        {
            target = collision.transform;
            HitTarget();
        }
        else
        {
            // The delayed detonation also goes through HitTarget, so the impact effect and any
            // area damage still happen.
            StartCoroutine(Die());
        }

    }

    void HitTarget()
    {

        GameObject effectIns = Instantiate(impactEffect, transform.position, transform.rotation);
        Destroy(effectIns, 2f);
        // Any positive radius selects area damage; single-target damage reaches EnemyAI components
        // only, not Boss1.
        if (ExplosionRadius > 0f)
        {
            Explode();
        }
        else if (target != null)
        {
            Damage(target);
        }
        Destroy(gameObject);
    }


    void Explode()
    {

        Collider2D[] colliders = Physics2D.OverlapCircleAll(transform.position, ExplosionRadius);
        foreach (Collider2D collider in colliders)
        {
            if (collider.tag == "Enemy")
            {

                Damage(collider.transform);
                // Both calls run for every enemy in range, and each deals damage only if its
                // component is present.
                DamageBoss(collider.transform);
            }

        }

    }


    void Damage(Transform enemy)
    {

        EnemyAI e = enemy.GetComponent<EnemyAI>();
        if (e != null)
        {
            e.TakeDamage(damage);
        }
    }


    void DamageBoss(Transform enemy)
    {

        Boss1 e = enemy.GetComponent<Boss1>();
        if (e != null)
        {
            e.TakeDamage(damage);
        }
    }

    void OnDrawGizmos()
    {
        Gizmos.color = Color.red;
        Gizmos.DrawWireSphere(transform.position, ExplosionRadius);
    }

    IEnumerator Die()
    {
        yield return new WaitForSeconds(0.9f);
        HitTarget();

    }
}
