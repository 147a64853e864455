/*
 * Drives a stationary turret that attacks the nearest enemy in range with pooled bullets or a
 * continuous laser. On enable and on Start it loads per-mech stats, refills ammo and starts a
 * target search every 0.3 seconds that fills target and targetEnemy. FixedUpdate reads those
 * fields each physics step to reload, idle, fire the laser or count down to the next bullet. The
 * Reload coroutine and the isReloading flag pause firing until ammo is refilled.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.SceneManagement;

public class Turret : MonoBehaviour
{
    private Transform target;
    private EnemyAI targetEnemy;
    private Boss1 targetEnemyBoss;
    /// <summary>
    /// LoadStats matches this ordinally against MechStats.Nombre. When no stats list exists, it is
    /// compared with two fixed names instead.
    /// </summary>
    public string Nombre;
    /// <summary>
    /// Seconds left before the next bullet may be fired. It is set to 1/fireRate after each shot.
    /// </summary>
    public float fireCountDown;
    [Header("Turret Attributes")]
    public float range = 15f;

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
    /// <summary>
    /// LoadStats picks this from the four Mk prefabs. Its name is the key that Shoot passes to the
    /// object pooler.
    /// </summary>
    private GameObject bulletPrefab;
    public GameObject bulletPrefabMk0;
    public GameObject bulletPrefabMk1;
    public GameObject bulletPrefabMk2;
    public GameObject bulletPrefabMk3;
    public int damageOverTime = 30;
    public float slowAmount = 0.5f;

    public Transform firePoint;
    private Animator animator;

    [Header("Setup")]
    public string enemyTag = "Enemy";
    
	void Start()
    {
        LoadStats();
        currentAmmo = maxAmmo;
        animator = GetComponent<Animator>();
        InvokeRepeating("UpdateTarget", 0f, 0.3f);

    }
    void OnEnable()
    {
        isReloading = false; //A reload stopped by disabling the turret ends here, the ammo is refilled below
        LoadStats();
        currentAmmo = maxAmmo;
        animator = GetComponent<Animator>();
        InvokeRepeating("UpdateTarget", 0f, 0.3f);
    }
    void LoadStats(){
        this.bulletPrefab = bulletPrefabMk0; //Damage level 0 unless the stats say otherwise
        var lista = userData.Instance.mechsStats;
        Debug.Log("listaMechStats" + lista);
        if(lista!= null)
        {
            // The first entry with a matching name overrides range, fire rate, reload time and
            // ammo. If none matches, the inspector values stay.
            foreach(MechStats stat in lista.ListaMechsStats){
                Debug.Log("mechstats" + stat);
                if(string.Equals(this.Nombre,stat.Nombre, System.StringComparison.Ordinal))
                {
                    this.range = stat.Range;
                    this.fireRate = stat.FireRate;
                    this.reloadTime = stat.ReloadTime;
                    this.maxAmmo = stat.MaxAmmo;
                 
                    // DamageLevel 0 to 3 selects the matching bullet prefab. Any other level keeps
                    // the Mk0 prefab set above.
                    if (stat.DamageLevel == 0){
                        this.bulletPrefab = bulletPrefabMk0;
                    }
                     if (stat.DamageLevel == 1){
                        this.bulletPrefab = bulletPrefabMk1;
                    }
                    if (stat.DamageLevel == 2)
                    {
                        this.bulletPrefab = bulletPrefabMk2;
                    }
                    if (stat.DamageLevel == 3)
                    {
                        this.bulletPrefab = bulletPrefabMk3;
                    }
                    break;
                    
                            
                } 
             }
         }
        else {
            // Without a stats list, only KAPPA and ABRAXAS get fallback stats. Other turrets keep
            // their inspector values and the Mk0 bullet.
            Debug.Log("Cargo la falsa lista mechs ");
            if (this.Nombre == "KAPPA")
            {
                this.range = 125f;
                this.fireRate = 5f;
                this.reloadTime = 2f;
                this.maxAmmo = 5f;
            }
            if (this.Nombre == "ABRAXAS")
            {
                this.range = 135f;
                this.fireRate = 8f;
                this.reloadTime = 2f;
                this.maxAmmo = 1f;
            }
            
        }
        
    }

    void UpdateTarget()
    {
        GameObject[] enemies = GameObject.FindGameObjectsWithTag(enemyTag);
        float shortestDistance = Mathf.Infinity;
        GameObject nearestEnemy = null;
        foreach (GameObject enemy in enemies)
        {
            float distanceToEnemy = Vector3.Distance(transform.position, enemy.transform.position);
            // Strict less-than keeps the first-found enemy when two are at the same distance.
            if (distanceToEnemy < shortestDistance)
            {
                shortestDistance = distanceToEnemy;
                nearestEnemy = enemy;
            }
        }

        // The nearest enemy is taken only if it is within range. A farther one clears target but
        // leaves targetEnemy at its last value.
        if (nearestEnemy != null && shortestDistance <= range)
        {
            target = nearestEnemy.transform;
            targetEnemy = nearestEnemy.GetComponent<EnemyAI>();
        }
        else
        {
            target = null;
        }
    }

    void FixedUpdate()
    {

        if(isReloading)
        {
            animator.SetTrigger("isReloading");
            return;
        }

        // StartCoroutine runs Reload up to its first yield at once, so isReloading is already true
        // on the next step and no second reload starts.
        if (currentAmmo <= 0)
        {
            AudioManager.instance.Play("ReoadingMechs");
            StartCoroutine(Reload());
            return;
        }

        if (target == null)
        {
            if(!isReloading)
            {
                animator.SetTrigger("isIdle");
            }
            if (useLaser)
            {
                if(lineRenderer.enabled)
                {
                    lineRenderer.enabled = false;
                    impactEffect.Stop();
                }
            }
            return;
        }

        if (useLaser)
        {
            Laser();
        }
        else
        {
            // fireRate is shots per second, so at 5 the countdown resets to 0.2 seconds. Inside
            // FixedUpdate, Time.deltaTime is the fixed step length.
            if (fireCountDown <= 0f)
            {
                Shoot();
                animator.SetTrigger("isIdle");
                fireCountDown = 1f / fireRate;
            }
            fireCountDown -= Time.deltaTime;
        }
    }

    void Laser()
    {
        // Damage scales with the step length, so damageOverTime 30 deals 30 per second of beam. A
        // Boss1 on the same object is damaged as well.
        targetEnemy.GetComponent<EnemyAI>().TakeDamage(damageOverTime * Time.deltaTime);
        Boss1 boss = targetEnemy.GetComponent<Boss1>();
        if (boss != null)
        {
            boss.TakeDamage(damageOverTime * Time.deltaTime);
        }

        animator.SetTrigger("IsAttacking");

        if (!lineRenderer.enabled)
        {
            lineRenderer.enabled = true;
            impactEffect.Play();
        }

        lineRenderer.SetPosition(0, firePoint.position);
        lineRenderer.SetPosition(1, target.position);

        impactEffect.transform.position = target.position;
    }

    void Shoot()
    {
        animator.SetTrigger("IsAttacking");

        AudioManager.instance.Play("GatillingShoot");

        // Ammo is spent even when the pool returns no bullet.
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
        isReloading=true;
        animator.SetTrigger("isReloading");
        Debug.Log("Reloading");

        // WaitForSeconds uses scaled time, so slow motion lengthens the reload.
        yield return new WaitForSeconds(reloadTime);

        currentAmmo=maxAmmo;
        isReloading=false;
    }
    void OnDrawGizmosSelected()
    {
        Gizmos.color = Color.blue;
        Gizmos.DrawWireSphere(transform.position, range);
    }
}
