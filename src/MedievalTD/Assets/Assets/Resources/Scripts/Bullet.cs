/*
 * Moves a projectile toward the Transform given to seek and deactivates it on impact. Impact
 * spawns an effect that is destroyed after 2 s, then deals damage. With ExplosionRadius above zero
 * every 2D collider tagged Enemy inside the circle is damaged; at zero only the target is. Damage
 * reaches an enemy through its EnemyAI component.
 */
using UnityEngine;

public class Bullet : MonoBehaviour
{
    private Transform target;

    public float ExplosionRadius = 0f;
    public GameObject impactEffect;

    public float speed = 70f;
    public int damage = 50;

    public void seek (Transform _target)
    {
        target = _target;
    }

    void Update()
    {
        // If the target is gone before impact, the bullet switches off with no effect or damage.
        if (target == null)
        {
            gameObject.SetActive(false);
            return;
        }

        Vector3 dir = target.position - transform.position;
        float distanceThisFrame = speed * Time.deltaTime;

        // The step is speed times frame time, e.g. 70 × 0.02 s = 1.4 units. When the target is
        // nearer than one step, the bullet hits instead of moving, so it never overshoots.
        if(dir.magnitude <= distanceThisFrame)
        {
            HitTarget();
            return;
        }

        transform.Translate(dir.normalized * distanceThisFrame, Space.World);
    }

    void HitTarget()
    {
        GameObject effectIns = Instantiate(impactEffect, transform.position, transform.rotation);
        Destroy(effectIns, 2f);

        if (ExplosionRadius > 0f)
        {
            Explode();
        }
        else
        {
            Damage(target);
        }
        
        gameObject.SetActive(false);
    }

    void Explode()
    {
        Collider2D[] ColliderTouched = Physics2D.OverlapCircleAll(transform.position, ExplosionRadius);
        foreach (Collider2D collider in ColliderTouched)
        {
            if (collider.tag == "Enemy")
                Damage(collider.transform);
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

    private void OnDrawGizmos()
    {
        Gizmos.color = Color.red;
        Gizmos.DrawWireSphere(transform.position, ExplosionRadius);
    }
}
