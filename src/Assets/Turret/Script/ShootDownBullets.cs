/*
 * Burns down the nearest object tagged enemyTag (EnemyBullet by default) with a laser beam, then
 * removes itself after a set lifetime. On each enable it refills ammo, runs UpdateTarget every 0.1
 * seconds, sets its lifetime from purchased upgrades and starts the DeSpawn timer. UpdateTarget
 * picks the target, and Update fires Laser each frame while a target exists, spending ammo until
 * Reload pauses it.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public class ShootDownBullets : MonoBehaviour {

    private Transform target;

    private EnemyBullet2 targetEnemy;

    [Header("Setup")]
    public string enemyTag = "EnemyBullet";
    public float range = 15f;
  
    [Header("Bullets (Default)")]
    public float fireRate = 1f;
    public float fireCountDown = 0f;

    [Header("RELOADING ARMA")]
    public float maxAmmo = 15f;
    private float currentAmmo;
    public float reloadTime = 3f;
    private bool isReloading;

    [Header("Laser")]
    public bool useLaser = false;
    public LineRenderer lineRenderer;
    public ParticleSystem impactEffect;
    public GameObject bulletPrefab;
    public Transform firePoint;
    public AudioSource Laserattack;
    public int damageOverTime = 30;

    public static ChequeoDeMejorasCompradas TechStatus;

    [Header("Time")]
    public float timeInactive = 30f;

    // Start is called before the first frame update
    void OnEnable()
    {
        TechStatus = ChequeoDeMejorasCompradas.Instance;
        currentAmmo = maxAmmo;
        InvokeRepeating("UpdateTarget", 0f, 0.1f);
        LifeSpawn();

        StartCoroutine(DeSpawn());
    }


    /// <summary>
    /// A DronesBatteryMk1 value of 0 gives 20 seconds and a value of 1 gives 40; any other value
    /// keeps the current timeInactive. This must run before DeSpawn reads the value.
    /// </summary>
    public void LifeSpawn()
    {
        TechStatus = ChequeoDeMejorasCompradas.Instance;

        if (TechStatus.DronesBatteryMk1 == 0)
        {
            timeInactive = 20f;
            
        }

        if (TechStatus.DronesBatteryMk1 == 1)
        {
            timeInactive = 40f;

        }
    }

    IEnumerator DeSpawn()
    {
        yield return new WaitForSeconds(timeInactive);
        Destroy(gameObject);
    }
    /// <summary>
    /// Scans every tagged object for the nearest one and keeps it only if it lies within range.
    /// Otherwise target is cleared, while targetEnemy keeps its last value.
    /// </summary>
    private void UpdateTarget()
    {
        GameObject[] enemies = GameObject.FindGameObjectsWithTag(enemyTag);
        float shortestDistance = Mathf.Infinity;
        GameObject nearestEnemy = null;
        foreach (GameObject enemy in enemies)
        {
            float distanceToEnemy = Vector3.Distance(transform.position, enemy.transform.position);
            if (distanceToEnemy < shortestDistance)
            {
                shortestDistance = distanceToEnemy;
                nearestEnemy = enemy;
            }
        }

        if (nearestEnemy != null && shortestDistance <= range)
        {
            target = nearestEnemy.transform;
            targetEnemy = nearestEnemy.GetComponent<EnemyBullet2>();
        }
        else
        {
            target = null;
        }
  
        }


    // Update is called once per frame
    void Update()
    {
        if (target == null)
        {
            if (useLaser)
            {
                if (lineRenderer.enabled)
                {
                    lineRenderer.enabled = false;
                    Laserattack.Stop();
                    impactEffect.Stop();

                }
            }

            return;
        }

        // During a reload the beam and effects are switched off and nothing is fired.
        if (isReloading == true)
        {
            lineRenderer.enabled = false;
            if (Laserattack != null)
                Laserattack.Stop();

            if (impactEffect != null)
                impactEffect.Stop();

            return;
        }


        // This check comes after the reload guard, so an empty unit starts only one Reload at a
        // time.
        if (currentAmmo <= 0)
        {
            StartCoroutine(Reload());
            return;

        }

        if (target != null)
        {
            impactEffect.Play();
            Laser();
            impactEffect.transform.position = target.position;
        }
        else
        {

            if(impactEffect != null)
            impactEffect.Stop();
        }
    }


    void Laser()
    {
        // Ammo counts frames of firing, not shots, so maxAmmo 15 lasts 15 frames. Damage scales
        // with frame time: damageOverTime 30 deals 30 per second, about 0.5 per frame at 60 frames
        // per second.
        currentAmmo--;
        targetEnemy.GetComponent<EnemyBullet2>().TakeDamage(damageOverTime * Time.deltaTime);

        // The sound and impact effect start once, when the beam turns on; the beam's two ends are
        // updated every frame.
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

    IEnumerator Reload()
    {
        isReloading = true;

        yield return new WaitForSeconds(reloadTime);

        currentAmmo = maxAmmo;

        isReloading = false;
    }

    /// <summary>
    /// Draws the targeting range as a blue wire sphere in the editor.
    /// </summary>
    void OnDrawGizmosSelected()
    {
        Gizmos.color = Color.blue;
        Gizmos.DrawWireSphere(transform.position, range);
    }
}
