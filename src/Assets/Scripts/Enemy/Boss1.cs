/*
 * Boss that walks the shared Waypoints path and stops at each waypoint to spawn a batch of pooled
 * enemies, with type and count set by its progress along the path. Overlapping DamageableObject
 * targets take damage each physics step, and touching the Base starts timed melee hits on it.
 * Death pays goldValue and deactivates it, while reaching the last waypoint destroys it.
 */
using System.Collections;
using UnityEngine;
using UnityEngine.UI;

public class Boss1 : MonoBehaviour
{

	[Header("Enemy Spawn")]
	public GameObject EnemyCat1, EnemyCat2, EnemyCat3, EnemyCat4, EnemyCat5, EnemyCat6, EnemyCat7;
	private GameObject EnemySpawn;
	public Vector3 spawnValues;
	private float health;
	private int randEnemy;
	private bool isSpawning = false;
	[Header("Enemy Stuff")]
	public Image heathbar;
	public Transform firePoint;
	private Animator animator;
	private bool isDead = false;
	public bool isRangedUnit, isFlyerUnit;

	[Header("Enemy Attributes")]
	public float startHealth = 500f;
	public float meleeDamage = 5f;
	public float DoObjectDamage = 5f;
	public float fireRate = 5f;

	public float startSpeed = 1f;
	private float speed = 1f;
	public int spawnNumber = 10;
	public int goldValue = 1000;
	[Header("Enemy Type")]
	public bool isMeleeUnit = true;
	private float fireCountDown = 2f;
	
	private bool isAttacking;
	private float spawnRate;
	private Transform target;
	private int wavepointIndex = 0;

	/// <summary>
	/// Resets per-life state so a deactivated boss can be enabled again; needs an Animator and at
	/// least one waypoint.
	/// </summary>
	void OnEnable()
	{
		WaveSpawner.EnemiesAlive++;
		isSpawning = false;
		isDead = false;
		wavepointIndex = 0;
		health = startHealth;
		speed = startSpeed;
		animator = GetComponent<Animator>();
		target = Waypoints.points[0];
		animator.SetTrigger("IsWalking");

	}
	public void TakeDamage(float damageAmount)
	{
		health -= damageAmount;

		// isDead makes Die run once; damage after that only lowers health.
		if (health <= 0f && !isDead)
		{
			Die();
		}
	}
	void Die()
	{
		isDead = true;
		animator.SetTrigger("IsDead");
		StartCoroutine(KillOnAnimationEnd());

	}

	void OnTriggerStay2D(Collider2D collision)
	{
		if (collision.CompareTag("DamageableObject"))
		{
			DamageableObject wall = collision.GetComponent<DamageableObject>();
			if (wall != null && wall.isDefence == false)
			{

				wall.TakeDamage(DoObjectDamage);
			}
			// Both kinds of wall take DoObjectDamage on every physics step they overlap; only
			// defensive ones trigger the attack animation.
			if (wall != null && wall.isDefence == true)
			{
				animator.SetTrigger("IsAttacking");
				wall.TakeDamage(DoObjectDamage);
				
			}

		}
		if (collision.CompareTag("Base"))
			{

				animator.SetTrigger("IsAttacking");
				if (collision.gameObject.tag == "Base")
				{
				isAttacking = true;
				}
			}

	}

	void OnCollisionExit2D(Collision2D collision)
	{

		speed = startSpeed;
		animator.SetTrigger("IsWalking");
	}
	void FixedUpdate()
	{
		heathbar.fillAmount = health / startHealth;
		Vector2 direction = target.position - transform.position;
		transform.Translate(direction.normalized * speed * Time.deltaTime, Space.World);
		// Within 0.4 units the boss moves on to the next target and starts a spawn burst, which
		// sets speed to 0 so it stays put until the burst ends.
		if (Vector2.Distance(transform.position, target.position) <= 0.4f)
		{
			GetNextWaypoint();
			StartCoroutine(SpawnAbility());
		}
		if (speed >= 1f && isSpawning == false)
		{
			animator.SetTrigger("IsWalking");
		}
		if (isSpawning == true)
		{
			animator.SetTrigger("IsSpawning");
		}
		if (fireCountDown <= 0f)
		{	
			if(isAttacking == true){
			MeleeAttack();
			// fireRate is hits per second: 5 gives a 0.2 s gap between base hits.
			fireCountDown = 1f / fireRate;
			}
		}
		fireCountDown -= Time.deltaTime;
		// Re-rolled every step; SpawnAbility reads the current value before each wait, so gaps
		// vary between 0.1 and 0.35 s.
		spawnRate = Random.Range(0.1f, 0.35f);
		
	}


	void MeleeAttack()
	{
		Base theBase = (Base)FindObjectOfType(typeof(Base));
		theBase.TakeDamageBase(meleeDamage);
		
	}
	void GetNextWaypoint()
	{
		// At the last waypoint the boss is removed from the alive count and destroyed instead of
		// advancing.
		if (wavepointIndex >= Waypoints.points.Length - 1)
		{
			WaveSpawner.EnemiesAlive--;
			Destroy(gameObject);
			return;
		}
		wavepointIndex++;
		target = Waypoints.points[wavepointIndex];

	}
	IEnumerator SpawnAbility()
	{
		// Later matches overwrite earlier ones, so the highest threshold reached wins: index 12
		// gives 40 spawns.
		if(wavepointIndex >= 0 ){
			spawnNumber = 35;
		}
		if(wavepointIndex >= 5){
			spawnNumber = 50;
		}
		if(wavepointIndex >= 10){
			spawnNumber = 40;
		}
		if(wavepointIndex >= 15){
			spawnNumber = 30;
		}
		if(wavepointIndex >= 20){
			spawnNumber = 25;
		}
		if(wavepointIndex >= 25){
			spawnNumber = 20;
		}
		if(wavepointIndex >= 30){
			spawnNumber = 10;
		}
		{
		isSpawning = true;
		speed = 0;
		for (int i = 0; i < spawnNumber; i++)
		{
			yield return new WaitForSeconds(spawnRate);
			SpawnRandom();
		}
		yield return new WaitForSeconds(0.8f);
		speed = startSpeed;
		isSpawning = false;

		}
	}
	void SpawnRandom()
	{

		// Same ladder as the count: index 12 picks EnemyCat3.
		if(wavepointIndex >= 0){
			EnemySpawn = EnemyCat1;
		}
		if(wavepointIndex >= 5){
			EnemySpawn = EnemyCat2;
		}
		if(wavepointIndex >= 10){
			EnemySpawn = EnemyCat3;
		}
		if(wavepointIndex >= 15){
			EnemySpawn = EnemyCat4;
		}
		if(wavepointIndex >= 20){
			EnemySpawn = EnemyCat5;
		}
		if(wavepointIndex >= 25){
			EnemySpawn = EnemyCat6;
		}
		if(wavepointIndex >= 30){
			EnemySpawn = EnemyCat7;
		}
	
	// With spawnValues.x 100, x falls in -150..20 around the boss; TransformPoint(0,0,0) is the
	// boss's world position.
	Vector3 spawnPosition = new Vector3((Random.Range(-spawnValues.x - 50, spawnValues.x - 80)), (Random.Range(-spawnValues.y, spawnValues.y)), 0);
	
	// The pool is searched by prefab name; when it returns null, nothing is spawned for that step.
	GameObject enemy = ObjectPooler.SharedInstance.GetPooledObject(EnemySpawn.name);
	Debug.Log("Enemy Egg BOSS " + EnemySpawn.name);
	if (enemy != null)
	{
		Debug.Log("Enemy Egg BOSS " + enemy.name);
		enemy.transform.position = spawnPosition + transform.TransformPoint(0, 0, 0);
		enemy.transform.rotation = Quaternion.identity;
		enemy.SetActive(true);
	}
	}
	
	IEnumerator KillOnAnimationEnd()
	{

		// Waits for the death animation before paying goldValue and lowering both spawners' alive
		// counters.
		yield return new WaitForSeconds(1.958f);
		PlayerStats.Money += goldValue;
		WaveSpawner.EnemiesAlive--;
		WaveSpawnerSurvival.EnemiesAlive--;
		gameObject.SetActive(false);
	}
	private void OnDrawGizmosSelected()
    {

        Gizmos.color = Color.red;
        Gizmos.DrawWireCube(transform.position, spawnValues);
    }
}
