/*
 * Drives the player's hitscan gun. It aims at the mouse, casts a 2D ray from firePoint, damages
 * what the ray hits, and manages a magazine with timed reloads. Awake claims the static instance.
 * Start loads damage, fire rate and ammo from userData.Instance and subscribes to GameMaster's
 * deploy-menu toggle. Update turns input into Shoot or Reload calls. When esMenu is set, none of
 * these do gameplay work.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

[System.Serializable]
public class PlayerStatistics
{
    public float OdinDamage;
    public float OdinFireRate;
    public float OdinAmmo;
}

public class Weapon : MonoBehaviour {
    /// <summary>
    /// The first non-menu Weapon to wake, or any Weapon that calls StartWeapon while instance is
    /// empty, becomes instance; later ones leave it unchanged.
    /// </summary>
    public static Weapon instance;
    [Header("Solo para menu")]
    public bool esMenu;

    [Header("PARAMETROS ARMA")]
    public float OdinFireRate;
    public float OdinDamage;
    public LayerMask whatToHit;
    private float currentAmmo;
    private bool isReloading;
    [Header("COSMETICS")]
    public Transform BulletTrailPrefab;
    public Transform MuzzeflashPrefab;
    public GameObject hitParticles;
    public Image reloadingBar;
    private float timeToSpawnEffect;
    Animator animator;
    bool isShooting;
    float timeToFire;
    public Transform firePoint;
    CameraShake camShake;
    public float StopingPower = 400f;
    public float Range = 500f;
    public float shotLength = 2f;

    [Header("RELOADING ARMA")]
    public float OdinMaxAmmo = 15f;
    public float reloadTime = 3f;
    float effectSpawnRate = 10;

    [Header("CamShake")]
    public bool Shake = true;
    public float camShakeAmt = 0.1f;

    public PlayerStatistics localPlayerData = new PlayerStatistics();

    void Awake()
    {
        if (esMenu == false)
            {
                if (instance == null)
                    {
                        instance = this;
                    }

                if (instance == null) {
                    Debug.LogError(" WHAT?! " + instance);
                }

                // GetComponentInParent also checks this object itself, so the Animator may be here
                // or on any ancestor.
                animator = this.gameObject.GetComponentInParent(typeof(Animator)) as Animator;
                if (firePoint == null)
                {
                    Debug.LogError("No firePoint? WHAT?!");
                }
            }   

    }

    public void StartWeapon()
    {
        if(instance == null)
        {
            instance = this;
        }
    }

    void Start()
    {
        if (esMenu == false)
        {
            //Listen to the ugrade menu toggle event from game master class.
            GameMaster.gm.onToggleDeployMenu += onUpgradeMenuToggle;

            // These user-data values replace the Inspector values, so userData.Instance must exist
            // before the first non-menu Start runs.
            OdinDamage = userData.Instance.OdinDamage;
            OdinFireRate = userData.Instance.OdinFireRate;
            OdinMaxAmmo = userData.Instance.OdinAmmo;

            currentAmmo = OdinMaxAmmo;

            camShake = GameMaster.gm.GetComponent<CameraShake>();

            if (camShake == null) {
                Debug.LogError("No camShake en Game Master, Gm object");
            }
        }
            
    }

    /// <summary>
    /// Switches this Weapon and any ArmRotation on the same object off while the menu is open and
    /// back on when it closes, so the player cannot shoot or aim through the menu.
    /// </summary>
    void onUpgradeMenuToggle(bool active)
    {
        //Disable the Gameplay controller when the deploy menu is active
        GetComponent<Weapon>().enabled = !active;

        //Disable the Rotate Around Point Script
        ArmRotation a = GetComponent<ArmRotation>();

        if (a != null)
        {
            a.enabled = !active;
        }
    }

    void onAbilityToggle(bool active)
    {
        GetComponent<Weapon>()
            .enabled = !active;

        //Disable the Rotate Around Point Script
        ArmRotation a = GetComponent<ArmRotation>();

        if (a != null)
        {
            a.enabled =
                !active;
        }
    }


    void Update()
    {

        if(esMenu == false)
        {
            if (isReloading == false)
            {
                if (animator != null)
                    animator.SetTrigger("isIdle");
            }

            // The return ends the loop on its first pass, so this works as an if: during a reload
            // it retriggers the animation and skips all input.
            while (isReloading)
            {
                animator.SetTrigger("isReloading");
                return;
            }
            // R starts a reload whatever the ammo count, and it is read before the game-over
            // check.
            if (Input.GetKeyDown(KeyCode.R))
            {
                animator.SetTrigger("isReloading");
                AudioManager.instance.Play("ReloadingPlayer");
                StartCoroutine(Reload());
            }

            if (GameManager.GameIsOver)
            {
                this.enabled = false;
                return;
            }


            // StartCoroutine runs Reload up to its first yield straight away, so isReloading is
            // already true on the next frame and an empty magazine starts only one reload.
            if (currentAmmo <= 0)
            {
                AudioManager.instance.Play("ReloadingPlayer");
                StartCoroutine(Reload());
                return;
            }

            //! Off Auto fire
            if(OdinFireRate == 0)
            {
                // A fire rate of 0 means semi-automatic fire: one shot per press, with no delay
                // and no shot sound.
                if (Input.GetButtonDown("Fire1"))
                {
                    Shoot();
                    
                }
            }
            //!On Auto Fire
            else
            {     
                if (Input.GetButton("Fire1") && Time.time > timeToFire)
                {
                    // While the button is held, shots are spaced 1 / OdinFireRate seconds apart; a
                    // rate of 4 gives 0.25 seconds.
                    timeToFire = Time.time + 1 / OdinFireRate;
                    AudioManager.instance.Play("SniperShoot");
                    Shoot();
                }
            }

            if (reloadingBar)
            {
                reloadingBar.fillAmount = currentAmmo/OdinMaxAmmo;
            }
        }      

        
    }

    void Shoot()
    {
            isShooting = true;
            animator.SetTrigger("IsAttacking");

            Vector2 mousePosition = new Vector2(Camera.main.ScreenToWorldPoint(Input.mousePosition).x, Camera.main.ScreenToWorldPoint(Input.mousePosition).y);
            Vector2 firingPointPosition = new Vector2(firePoint.position.x, firePoint.position.y);
            // The direction runs from firePoint to the mouse's world point; the ray reaches up to
            // Range units and only hits layers in whatToHit.
            RaycastHit2D hit = Physics2D.Raycast(firingPointPosition, mousePosition - firingPointPosition, Range, whatToHit);

            camShake.Shake(camShakeAmt, .1f);

            // With effectSpawnRate 10, the muzzle flash and trail appear at most once every 0.1
            // seconds, however fast the shots come.
            if (Time.time >= timeToSpawnEffect)
            {
                Effect();
                timeToSpawnEffect = Time.time + 1 / effectSpawnRate;
            }

            currentAmmo--;


            // Trail de disparo
            if (hit.collider != null)
            {
                StartCoroutine(ShootEffect());

                // A hit collider may carry EnemyAI, Boss1 or both, and each component found takes
                // OdinDamage.
                EnemyAI enemy = hit.collider.GetComponent<EnemyAI>();
                if(enemy != null)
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
        // The flash follows firePoint as its child, gets a random uniform scale between 0.09 and
        // 0.2, and is destroyed 0.01 seconds later; the trail is not destroyed here.
        Transform Muzzeflash = Instantiate(MuzzeflashPrefab, firePoint.position, firePoint.rotation);
        Muzzeflash.parent = firePoint;
        float size = UnityEngine.Random.Range(0.09f, 0.2f);
        Muzzeflash.localScale = new Vector3(size, size, size);

        Transform bullettrail = Instantiate(BulletTrailPrefab, firePoint.position, firePoint.rotation);
        Destroy(Muzzeflash.gameObject, 0.01f);
    }

    /// <summary>
    /// UI entry for reloading; unlike the R key, it plays the sound without setting the reload
    /// animation trigger.
    /// </summary>
    public void ReloadButton()
    {
        AudioManager.instance.Play("ReloadingPlayer");
        StartCoroutine(Reload());
    }
    /// <summary>
    /// While isReloading is true, Update returns early; after reloadTime the magazine is refilled
    /// to OdinMaxAmmo, whatever the count was before.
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
    /// Uses the same ray, effects and damage as Shoot but without camera shake. It also pushes a
    /// hit rigidbody against the surface normal with StopingPower, driving the target along the
    /// shot.
    /// </summary>
    void ShootPiercing()
    {
            isShooting = true;
            animator.SetTrigger("IsAttacking");

            Vector2 mousePosition = new Vector2(Camera.main.ScreenToWorldPoint(Input.mousePosition).x, Camera.main.ScreenToWorldPoint(Input.mousePosition).y);
            Vector2 firingPointPosition = new Vector2(firePoint.position.x, firePoint.position.y);
            RaycastHit2D hit = Physics2D.Raycast(firingPointPosition, mousePosition - firingPointPosition, Range, whatToHit);

            if (Time.time >= timeToSpawnEffect)
            {
                Effect();
                timeToSpawnEffect = Time.time + 1 / effectSpawnRate;
            }

            currentAmmo--;


            // Trail de disparo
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
