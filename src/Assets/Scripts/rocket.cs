/*
 * A projectile that flies toward a point set by seek. On arrival it spawns an impact effect and
 * either damages everything tagged Enemy inside its explosion radius, or, with a radius of zero or
 * less, a single target. Then it destroys itself. Start enlarges the radius according to the
 * bought missile upgrades.
 */
using UnityEngine;

public class rocket : MonoBehaviour {
    Vector3 spawnpoint; 
    Vector3 target;
    Transform Atarget;

    public float ExplosionRadius;
    public float speed = 700f;
    public GameObject impactEffect;
    public int damage = 50;

    public Vector3 direction = new Vector3();
    public Vector3 position = new Vector3();
    /// <summary>
    /// Read in Start to get the upgrade levels that set the explosion radius.
    /// </summary>
    public static ChequeoDeMejorasCompradas TechStatus;
    void Start()
    {
        spawnpoint = transform.position;
        // The upgrades add up. A base radius of 10 becomes 15 with the first, and 21 with both. If
        // there is no upgrade instance, the base radius is kept and a log is written.
        TechStatus =  ChequeoDeMejorasCompradas.Instance;
        if(TechStatus != null)
        {
            if(TechStatus.MisilesRadiumk1 == 0)
            {
                this.ExplosionRadius = ExplosionRadius;
            }
            else if(TechStatus.MisilesRadiumk1 == 1)
            {
                this.ExplosionRadius = ExplosionRadius + 5f ;
            }
            if (TechStatus.MisilesRadiumk2 == 0)
            {
                this.ExplosionRadius = ExplosionRadius;
            }
            else if (TechStatus.MisilesRadiumk2 == 1)
            {
                this.ExplosionRadius = ExplosionRadius + 6f;
            }

        }
        else { Debug.Log("ERROR: Misiles Radius"+ TechStatus); }
    }


	/// <summary>
	/// Must be called before the projectile moves. Until then, target is the zero vector and the
	/// rocket heads to the world origin.
	/// </summary>
	public void seek(Vector3 _target)
	{
		target = _target;	
	}

	// Update is called once per frame
	void Update () {
		// MoveTowards never overshoots, so the position lands on the target and the equality check
		// below then fires. speed is in units per second.
		transform.position = Vector3.MoveTowards (transform.position, target, Time.deltaTime * speed);
		// LookAt turns the rocket's forward axis toward the target.
		transform.LookAt (target);
		
		if(transform.position == target) 
		{
			HitTarget();
		}

    }

	void HitTarget()
	{
		GameObject effectIns = Instantiate (impactEffect, transform.position, transform.rotation);
		// The impact effect is removed 2 s after it is created.
		Destroy (effectIns, 2f);

		if (ExplosionRadius > 0f) 
		{
			Explode ();
		} 
		else if (Atarget != null)
		{
			Damage (Atarget);
		}
		
		// The rocket is destroyed on every hit, whichever damage path ran.
		Destroy (gameObject);
	}
	void Explode() 
	{
		// OverlapCircleAll returns every 2D collider within the radius of the impact point, and
		// only those tagged Enemy are damaged.
		Collider2D[] collidersEnemies = Physics2D.OverlapCircleAll (transform.position, ExplosionRadius);
		foreach (Collider2D collider in collidersEnemies) 
		{
			if (collider.tag == "Enemy")
			{
				// Each enemy is offered damage as an EnemyAI, a Boss1 and a TutorialEnemy. Every
				// one of those components it has takes the full damage.
				Damage (collider.transform);
                DamageBoss(collider.transform);
                BullseyeDamage(collider.transform);
			}
		}
	}
	void Damage (Transform enemy)
	{
		EnemyAI enemiesDamage = enemy.GetComponent<EnemyAI>();
		if (enemiesDamage != null) 
		{
			enemiesDamage.TakeDamage(damage);
		}
	}
    void DamageBoss(Transform enemy)
    {
        Boss1 bossDamage = enemy.GetComponent<Boss1>();

        if (bossDamage != null)
        {
            bossDamage.TakeDamage(damage);
        }
    }
    void BullseyeDamage(Transform enemy)
    {
        TutorialEnemy bossDamage = enemy.GetComponent<TutorialEnemy>();

        if (bossDamage != null)
        {
            bossDamage.TakeDamage(damage);
        }
    }
}
