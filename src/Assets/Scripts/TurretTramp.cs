/*
 * Runs a turret that can be limited to air or ground targets and attacks the nearest allowed enemy
 * with bullets or a laser. A search every 0.5 seconds sets target, targetEnemy and
 * targetEnemyBoss. FixedUpdate aims at flyers, pauses during Reload, then chooses laser, boss or
 * bullet handling. Update keeps the impact effect on the target while the beam is shown. Each shot
 * and each laser step spends one unit of ammo.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public class TurretTramp : MonoBehaviour
{
    private Transform target;
    private EnemyAI targetEnemy;
    private Boss1 targetEnemyBoss;
    public float fireCountDown;
    [Header("Turret Attributes")]
    public float range = 15f;
    /// <summary>
    /// With both flags true, any enemy is accepted. With both false, UpdateTarget finds no target.
    /// </summary>
    public bool canAttackAir = true;
    public bool canAttackLand = true;

    [Header("Bullets (Default)")]
    public float fireRate = 1f;
    private float currentAmmo;
    [Header("RELOADING ARMA")]
    public float maxAmmo = 15f;
    public float reloadTime=3f;
    private bool isReloading;

    [Header("Laser")]
    public bool useLaser = false;
    public LineRenderer lineRenderer;
    public ParticleSystem impactEffect;
    public GameObject bulletPrefab;
    public int damageOverTime = 30;
    public float slowAmount = 0.5f;

    [Header("Setup")]
    public string enemyTag = "Enemy";

    public Transform partToRotate;
    public float turnSpeed = 5f;

    public Transform firePoint;
    public AudioSource Laserattack;
    public string AudioName;
    void Start()
    {
        currentAmmo = maxAmmo;
        InvokeRepeating("UpdateTarget", 0f, 0.5f);
    }

    void UpdateTarget()
    {
        GameObject[] enemies = GameObject.FindGameObjectsWithTag(enemyTag);
        EnemyAI currentEnemy = null;
        float shortestDistance = Mathf.Infinity;
        GameObject nearestEnemy = null;
        foreach (GameObject enemy in enemies)
        {
            currentEnemy = enemy.GetComponent<EnemyAI>();
            // Reads as: a melee or ranged unit when the turret is ground-only, a flyer when it is
            // air-only, or any unit when it does both. Each tagged object must carry EnemyAI,
            // since the result is used without a null check.
            if ((currentEnemy.isMeleeUnit || currentEnemy.isRangedUnit) && !canAttackAir && canAttackLand || (currentEnemy.isFlyerUnit && canAttackAir && !canAttackLand || canAttackAir && canAttackLand)) {
                float distanceToEnemy = Vector3.Distance(transform.position, enemy.transform.position);
                if (distanceToEnemy < shortestDistance)
                {
                    shortestDistance = distanceToEnemy;
                    nearestEnemy = enemy;
                }
            }
        }

        if (nearestEnemy != null && shortestDistance <= range)
        {
            target = nearestEnemy.transform;
            targetEnemy = nearestEnemy.GetComponent<EnemyAI>();
        }

        // The same test runs again so that the chosen enemy's Boss1 is stored too. For a plain
        // enemy it is null, which the boss branches treat as false.
        if(nearestEnemy != null && shortestDistance <= range)
        {
            target = nearestEnemy.transform;
            targetEnemyBoss = nearestEnemy.GetComponent<Boss1>();
        }
        else
        {
            // targetEnemy and targetEnemyBoss keep their old values; only target is cleared.
            target = null;
        }
    }
    void Update()
    {
        // Play is called each frame while the beam is shown, so the effect follows the target.
        if (lineRenderer.enabled && target != null)
        {
            impactEffect.Play();
            impactEffect.transform.position = target.position;
        }
        else
        { 
            if (impactEffect != null)
            {
                impactEffect.Stop();
                
            }
        }
    }
    void FixedUpdate()
    {
        if (target == null)
        {
            if (useLaser && lineRenderer.enabled)
            {
                lineRenderer.enabled = false;
                Laserattack.Stop();
            }
            return;
        }

        if (canAttackAir && targetEnemy.isFlyerUnit)
        {
            if (partToRotate != null)
            {
                Vector3 dir = target.position - transform.position;
                Quaternion lookRotation = Quaternion.LookRotation(dir);
                Vector3 rotation = Quaternion.Lerp(partToRotate.rotation, lookRotation, Time.deltaTime * turnSpeed).eulerAngles;
                // Turns the sprite's up axis toward the target. A target straight above gives
                // atan2 90 degrees and a z rotation of 0.
                float angle = Mathf.Atan2(dir.y, dir.x) * Mathf.Rad2Deg;
                this.partToRotate.rotation = Quaternion.Euler(0f, 0f, angle - 90.0f);
            }
        }

        // Checked after aiming, so the turret keeps tracking flyers while reloading. The beam,
        // sound and effect stay off for the whole reload.
        if (isReloading)
        {
            lineRenderer.enabled = false;
            if (Laserattack != null)
            {
                Laserattack.Stop();
            }
            
            if (impactEffect != null)
            {
                impactEffect.Stop();
            }
            return;
        }

        if (currentAmmo <= 0)
        {
            StartCoroutine(Reload());
            return;
        }

        if (useLaser)
        {
            // The laser never hits flyers. The target is dropped until the next search, which may
            // pick it again.
            if (targetEnemy.isFlyerUnit)
            {
                target = null;
                return;
            }

            if (targetEnemyBoss)
            {
                LaserBoss();
            }
            else if (canAttackLand && !targetEnemy.isFlyerUnit)
            {
                Laser();
            }
            
        }

        // In bullet mode, a Boss1 target uses this branch alone and returns, so the air and ground
        // checks below apply only to plain enemies.
        if (targetEnemyBoss && !useLaser)
        {
            if (fireCountDown <= 0f)
            {
                Shoot();
                fireCountDown = 1f / fireRate;
                return;
            }
            else
            {
                fireCountDown -= Time.deltaTime;
                return;
            }
        }

        if (!useLaser)
        {
            if (canAttackAir && targetEnemy.isFlyerUnit)
            {
                if (fireCountDown <= 0f)
                {
                    Shoot();
                    fireCountDown = 1f / fireRate;
                }
            }

            if (canAttackLand && !targetEnemy.isFlyerUnit)
            {
                if (fireCountDown <= 0f)
                {
                    Shoot();
                    fireCountDown = 1f / fireRate;
                }
            }
            // Both checks share one countdown. After a shot, it is set to 1/fireRate and then
            // reduced in the same step.
            fireCountDown -= Time.deltaTime;
        }
    }

    void Laser()
    {
        // Ammo drops by one per physics step of beam. At 50 steps per second, maxAmmo 15 lasts 0.3
        // seconds before a reload.
        currentAmmo--;
        // At damageOverTime 30 and a 0.02 step, the enemy loses 0.6 per step, or 30 per second.
        targetEnemy.GetComponent<EnemyAI>().TakeDamage(damageOverTime * Time.deltaTime);


        if (!lineRenderer.enabled)
        {
            lineRenderer.enabled = true;
            Laserattack.Play();
            impactEffect.Play();
        }

        lineRenderer.SetPosition(0, firePoint.position);
        lineRenderer.SetPosition(1, target.position);

        impactEffect.transform.position = target.position;
    }

    /// <summary>
    /// Same beam as Laser, but damage goes only to the Boss1 component.
    /// </summary>
    void LaserBoss()
    {
        currentAmmo--;
        targetEnemyBoss.GetComponent<Boss1>().TakeDamage(damageOverTime * Time.deltaTime);

        if (!lineRenderer.enabled)
        {
            lineRenderer.enabled = true;
            Laserattack.Play();
            impactEffect.Play();
            
        }

        lineRenderer.SetPosition(0, firePoint.position);
        lineRenderer.SetPosition(1, target.position);

        impactEffect.transform.position = target.position;
    }

    void Shoot()
    {
        AudioManager.instance.Play(AudioName);
        currentAmmo--;

        GameObject bulletGO = ObjectPooler.SharedInstance.GetPooledObject(bulletPrefab.name);

        if (bulletGO != null)
        {
            bulletGO.transform.position = firePoint.position;
            bulletGO.transform.rotation = firePoint.rotation;

            bulletGO.SetActive(true);
            Bullet bullet = bulletGO.GetComponent<Bullet>();

            if (bullet != null)
            {
                bullet.seek(target);
            }
        }
    }

    IEnumerator Reload()
    {
        isReloading = true;
        yield return new WaitForSeconds(reloadTime);

        currentAmmo = maxAmmo;
        isReloading = false;
    }

    void OnDrawGizmosSelected()
    {
        Gizmos.color = Color.blue;
        Gizmos.DrawWireSphere(transform.position, range);
    }
}
