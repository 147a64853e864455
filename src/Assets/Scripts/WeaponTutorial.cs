/*
 * Handles a raycast gun aimed at the mouse. Each frame it reads input, enforces the fire rate, and
 * fires a 2D ray from firePoint toward the cursor, which damages any EnemyAI or Boss1 it hits.
 * Ammo is counted per shot, and a Reload coroutine blocks all input while it refills the magazine.
 * Animator triggers, camera shake, muzzle flash and bullet trail effects go with each shot. A
 * GameMaster menu event turns this component and ArmRotation off while the deploy menu is open.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;
using UnityEngine.UI;

public class WeaponTutorial : MonoBehaviour {
    public static Weapon instance = null;
    [Header("PARAMETROS ARMA")]
    public float OdinFireRate;
    public float OdinDamage;
    public float StopingPower = 400f;
    public float Range = 500f;
    public float shotLength = 2f;
    public LayerMask whatToHit;

    [Header("RELOADING ARMA")]
    public float OdinMaxAmmo = 15f;
    public float reloadTime = 3f;
    float currentAmmo;
    bool isReloading;

    [Header("COSMETICS")]
    public Transform BulletTrailPrefab;
    public Transform MuzzeflashPrefab;
    public GameObject hitParticles;
    public Image reloadingBar; 
    float timeToSpawnEffect;
    float effectSpawnRate = 10;

    Animator animator;
    bool isShooting;

    [Header("CamShake")]
    public bool Shake = true;
    public float camShakeAmt = 0.1f;
    CameraShake camShake;

    public PlayerStatistics localPlayerData = new PlayerStatistics();

    float timeToFire;
    public Transform firePoint;

    void Awake()
    {
        if (instance == null)
        {
            // GetComponentInParent searches this object and then its parents, so the Animator can
            // sit on a parent rig.
            animator = gameObject.GetComponentInParent(typeof(Animator)) as Animator;
        }

        if (firePoint == null)
        {
            Debug.LogError("No firePoint? WHAT?!");
        }
    }

    void Start()
    {
        // Subscribes to the deploy-menu event so the weapon and arm rotation stop while the menu
        // is open and resume when it closes.
        GameMaster.gm.onToggleDeployMenu += onUpgradeMenuToggle;

        OdinDamage = OdinDamage;        
        OdinFireRate = OdinFireRate;
        // The weapon starts with a full magazine.
        currentAmmo = OdinMaxAmmo;
        camShake = GameMaster.gm.GetComponent<CameraShake>();
        if (camShake == null)
        {
            Debug.LogError("No camShake en Game Master, Gm object");
        }
    }

    void onUpgradeMenuToggle( bool active )
    {
        // While the menu is active, this component is disabled, so Update stops firing and
        // reloading until the event reports the menu closed.
        GetComponent<WeaponTutorial>().enabled = !active;
        //arm rotation
        ArmRotation ar = GetComponent<ArmRotation>();
        if (ar != null)
        {
            ar.enabled = !active;
        }

    }
    void onAbilityToggle(bool active)
    {
        GetComponent<Weapon>().enabled = !active;
        //arm rotation
        ArmRotation ar = GetComponent<ArmRotation>();
        if (ar != null)
        {
            ar.enabled = !active;
        }

    }
    void Update()
    {
        // The idle trigger is set every frame the weapon is not reloading.
        if (!isReloading){
            animator.SetTrigger ("isIdle");
        }
        // During a reload, the frame ends here after setting the reload trigger. No firing, manual
        // reload or game-over check happens until Reload clears isReloading.
        while(isReloading){
            animator.SetTrigger ("isReloading");
            return;
        }
        // The R key starts a manual reload at any ammo count. It is checked before the game-over
        // test.
        if (Input.GetKeyDown(KeyCode.R)) {
            animator.SetTrigger ("isReloading");
            AudioManager.instance.Play ("ReloadingPlayer");
            StartCoroutine(Reload());
        }
        if (GameManager.GameIsOver)
        {
            this.enabled = false;
            return;
        }
        //Reload
        if (currentAmmo <= 0)
        {
            // An empty magazine starts an automatic reload. Reload sets isReloading before its
            // first wait, so later frames return early and only one reload starts.
            AudioManager.instance.Play ("ReloadingPlayer");
            StartCoroutine(Reload());
            return;
        }

        ///////////////////
        if (OdinFireRate == 0)
        {
            // A fire rate of 0 means one shot per press of Fire1, with no shot sound played here.
            if (Input.GetButtonDown("Fire1"))
            {
                Shoot();
            }
        }
        else
        {
            if (Input.GetButton("Fire1") && Time.time > timeToFire)
            {
                // Holding Fire1 fires at most OdinFireRate shots per second. For example, a rate
                // of 4 sets the next allowed shot 0.25 s later.
                timeToFire = Time.time + 1 / OdinFireRate;
                AudioManager.instance.Play ("SniperShoot");
                Shoot();
            }

        }
        //  INDICADOR BAR DE RELOAD
            reloadingBar.fillAmount = (currentAmmo / OdinMaxAmmo);
    }

    void Shoot()
    {
        isShooting = true;
        animator.SetTrigger("IsAttacking");
        // The cursor is converted from screen to world space, and z is dropped so the ray stays in
        // the 2D plane.
        Vector2 mousePosition = new Vector2(Camera.main.ScreenToWorldPoint(Input.mousePosition).x, Camera.main.ScreenToWorldPoint(Input.mousePosition).y);
        Vector2 firePointPosition = new Vector2(firePoint.position.x, firePoint.position.y);
        // The ray goes from the fire point toward the cursor, up to Range units long, and only
        // hits colliders on whatToHit layers.
        RaycastHit2D hit = Physics2D.Raycast(firePointPosition, mousePosition - firePointPosition, Range, whatToHit);
        

        // Every shot shakes the camera by camShakeAmt for 0.1 s, whether or not it hits.
        camShake.Shake(camShakeAmt, 0.10f);
        
        // EFFECTS //
        if (Time.time >= timeToSpawnEffect)
        {
            // Effects are limited to effectSpawnRate per second: at 10, at most one flash and
            // trail every 0.1 s, even at higher fire rates.
            Effect();
            timeToSpawnEffect = Time.time + 1 / effectSpawnRate;
        }
        // Ammo drops on every shot, hit or miss.
        currentAmmo--;

        if (hit.collider != null)
        {
            StartCoroutine(ShootEffect());

            // EnemyAI and Boss1 are checked separately, so a collider with both components is
            // damaged by each.
            EnemyAI enemy = hit.collider.GetComponent<EnemyAI>();
            if (enemy != null)
            {
                enemy.TakeDamage(OdinDamage);        
            }
            Boss1 boss = hit.collider.GetComponent<Boss1>();
            if (boss != null)
            {
                boss.TakeDamage(OdinDamage);
            }
        }
    }


    void Effect()
    {
        // The muzzle flash is parented to firePoint so it follows the barrel. It gets a random
        // uniform scale from 0.09 to 0.2 and is destroyed after 0.01 s. The trail is not parented
        // and is not destroyed here.
        Transform clone = Instantiate(MuzzeflashPrefab, firePoint.position, firePoint.rotation);
        clone.parent = firePoint;
        float size = Random.Range(0.09f, 0.2f);
        clone.localScale = new Vector3(size, size, size);

        Transform clone2 = Instantiate(BulletTrailPrefab, firePoint.position, firePoint.rotation);

        Destroy(clone.gameObject, 0.01f);
    }

    /// <summary>
    /// Lets a UI button start the same reload as the R key.
    /// </summary>
    public void ReloadButton()
    {
        AudioManager.instance.Play ("ReloadingPlayer");
        StartCoroutine(Reload());
    }

    /// <summary>
    /// Reload waits reloadTime seconds, 3 by default, then refills to OdinMaxAmmo and lets Update
    /// accept input again.
    /// </summary>
    IEnumerator Reload()
    {
        isShooting = false;
        isReloading = true;
        Debug.Log("Reloading");
        yield return new WaitForSeconds(reloadTime);
        currentAmmo = OdinMaxAmmo;
        isReloading = false;
    }
    IEnumerator ShootEffect()
    {
        yield return shotLength;
    }


    /// <summary>
    /// Works like Shoot without camera shake, and also pushes a hit rigidbody along the reverse of
    /// the surface normal. With StopingPower 400, that is a force of 400 into the surface.
    /// </summary>
    void ShootPiercing()
    {
        isShooting = true;
        animator.SetTrigger("IsAttacking");
        Vector2 mousePosition = new Vector2(Camera.main.ScreenToWorldPoint(Input.mousePosition).x, Camera.main.ScreenToWorldPoint(Input.mousePosition).y);
        Vector2 firePointPosition = new Vector2(firePoint.position.x, firePoint.position.y);
        RaycastHit2D hit = Physics2D.Raycast(firePointPosition, mousePosition - firePointPosition, Range, whatToHit);
        
        // EFFECTS //
        if (Time.time >= timeToSpawnEffect)
        {
            Effect();
            timeToSpawnEffect = Time.time + 1 / effectSpawnRate;

        }
        currentAmmo--;

        if (hit.collider != null)
        {
            StartCoroutine(ShootEffect());

            EnemyAI enemy = hit.collider.GetComponent<EnemyAI>();
            if (enemy != null)
            {
                enemy.TakeDamage(OdinDamage);
            }
            Boss1 boss = hit.collider.GetComponent<Boss1>();
            if (boss != null)
            {
                boss.TakeDamage(OdinDamage);
            }
            if (hit.rigidbody != null)
            {
                hit.rigidbody.AddForce(-hit.normal * StopingPower);
            }
        }
    }
}
