/*
 * Hitscan weapon driven by the Fire1 button. When fireRate is zero it fires once per press.
 * Otherwise it fires repeatedly while the button is held, with shots 1/fireRate seconds apart.
 * Each shot casts a 2D ray from firePoint toward the mouse's world position, limited by Range and
 * whatToHit. A hit damages any EnemyAI on the collider and pushes its rigidbody against the
 * surface normal. Muzzle flash and bullet trail are limited separately by effectSpawnRate.
 * GameMaster's onToggleAbility switches this script and ArmRotation off while an ability is
 * active.
 */
using System.Collections;
using UnityEngine;

public class AbilityRaycast : MonoBehaviour
{
    public float fireRate = 0f;

    public float Damage = 10;
    public float StopingPower = 400;
    public float Range = 500;

    public LayerMask whatToHit;

    public Transform BulletTrailPrefab;
    public Transform MuzzeflashPrefab;

    public GameObject hitParticles;

    public float shotLength = 2;
    public float effectSpawnRate = 10;

    /// <summary>
    /// Earliest Time.time at which the next muzzle flash and trail may appear.
    /// </summary>
    float timeToSpawnEffect = 0;

    public AudioSource shootSound;

    /// <summary>
    /// Earliest Time.time at which the next held-button shot may fire.
    /// </summary>
    float timeToFire = 0;

    public Transform firePoint;

    // Use this for initialization
    void Awake()
    {
        if (firePoint == null)
        {
            Debug.LogError("No firePoint? WHAT?!");
        }
        // Awake runs even while the script is disabled, so this handler can still switch the
        // weapon back on.
        GameMaster.gm.onToggleAbility += onAbilityRaycastToggle;
    }
    void onAbilityRaycastToggle(bool active)
    {
        AbilityRaycast raycast = GetComponent<AbilityRaycast>();
        // active true disables shooting and arm aiming; false restores both.
        raycast.enabled = !active;
        ArmRotation rotation = GetComponent<ArmRotation>();
        if (rotation != null) rotation.enabled = !active;
    }
    // Update is called once per frame
    void Update()
    {
        // After game over the component disables itself and stops reading input.
        if (GameManager.GameIsOver)
        {
            this.enabled = false;
            return;
        }
        if (fireRate == 0)
        {
            if (Input.GetButtonDown("Fire1"))
            {
                Shoot();
            }

        }

        else
        {

            if (Input.GetButton("Fire1") && Time.time > timeToFire)
            {
                // Example: fireRate 5 sets the next allowed shot 0.2 seconds later.
                timeToFire = Time.time + 1 / fireRate;
                shootSound.Play();
                Shoot();

            }

        }

    }

    void Shoot()
    {

        Vector2 mousePosition = new Vector2(Camera.main.ScreenToWorldPoint(Input.mousePosition).x, Camera.main.ScreenToWorldPoint(Input.mousePosition).y);
        Vector2 firePointPosition = new Vector2(firePoint.position.x, firePoint.position.y);
        // The direction vector is not normalised; the ray length comes from Range alone, however
        // far the cursor is.
        RaycastHit2D hit = Physics2D.Raycast(firePointPosition, mousePosition - firePointPosition, Range, whatToHit);

        if (Time.time >= timeToSpawnEffect)
        {

            Effect();
            // Example: effectSpawnRate 10 allows at most one flash and trail per 0.1 seconds,
            // whatever the fire rate.
            timeToSpawnEffect = Time.time + 1 / effectSpawnRate;


        }

        if (hit.collider != null)
        {

            StartCoroutine(ShootEffect());

            EnemyAI health = hit.collider.GetComponent<EnemyAI>();

            if (health != null)
            {
                health.TakeDamage(Damage);
            }

            if (hit.rigidbody != null)
            {
                // The force points opposite the surface normal, pushing the hit body away from the
                // shooter.
                hit.rigidbody.AddForce(-hit.normal * StopingPower);
            }
        }
    }

    void Effect()
    {

        // The flash is parented to firePoint so it follows the gun, given a random size, and
        // removed after 0.01 seconds.
        Transform clone = Instantiate(MuzzeflashPrefab, firePoint.position, firePoint.rotation);
        clone.parent = firePoint;
        float size = Random.Range(0.09f, 0.2f);
        clone.localScale = new Vector3(size, size, size);
        Transform bulletTrailEffect = Instantiate(BulletTrailPrefab, firePoint.position, firePoint.rotation);
        Destroy(clone.gameObject, 0.01f);

    }

    IEnumerator ShootEffect()
    {

        yield return shotLength;

    }


}
