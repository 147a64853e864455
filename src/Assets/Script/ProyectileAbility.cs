using System.Collections;
using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// Fires a burst of projectiles on Fire1, then reloads once ammo runs out.
/// </summary>
public class ProyectileAbility : MonoBehaviour
{
    // Prefab del proyectil que se lanzará
    public Rigidbody2D projectile;

    // Posición de lanzamiento del proyectil
    public Transform bulletSpawn;

    // Fuerza con la que se disparará el proyectil
    public float projectileForce = 500f;

    public float fireRate = 0.8f;

    public int maxAmmo = 5;

    public float reloadTime = 3f;

    private float nextFireTime;

    public GameObject misileLauncher;

    private int currentAmmo;

    private bool isReloading;

    private bool isShooting;

    private bool isReady; 

    private bool onAbilityTogglee;

    //Cosmetics
    public Image abilityTime;
    // Start is called before the first frame update

    void Start()
    {
        // Ammo starts full. A change to maxAmmo after Start only takes effect at the next reload.
        currentAmmo = maxAmmo;
    }

    private void OnEnable()
    {
        isReloading = false;
        isShooting = false;
    }

    private void Awake()
    {
       
    }

    public void onAbilityToggle(bool active)
    {
        Debug.Log("onAbilityToggle");
        if (isReady == true)
        {
            Update();
        }
            
    }

    void Update()
    {
        // Si "Fire1" es presionado, el tiempo jugado es mayod que cuando ultimo fuego hubo, inicializa el proyectil.
        if (isReloading)
        {
            return;
        }

        // Reload sets isReloading before its first wait, so later frames return early and a second
        // reload does not start.
        if (currentAmmo <= 0)
        {
            StartCoroutine(Reload());
            return;

        }
        if (Input.GetButtonDown("Fire1") && Time.time > nextFireTime && !isShooting)
        {
            //Misil.
            Debug.Log("Fire1");
            StartCoroutine(shoot());
            
        }
    }

    IEnumerator shoot()
    {
        isShooting = true;
        // One press fires the whole burst: maxAmmo shots fireRate apart. For example, 5 shots at
        // 0.8 s take 4 s, then there is a 1 s tail.
        for (int i = 0; i < maxAmmo; i++)
        {
            // Fuerza hacia delante e instancia la Prefab del proyectil en la posición apuntada
            Rigidbody2D cloneRb = Instantiate(projectile, bulletSpawn.position, Quaternion.identity);

            cloneRb.AddForce(bulletSpawn.transform.right * projectileForce);

            yield return new WaitForSeconds(fireRate);

            nextFireTime = Time.time + fireRate;
            currentAmmo--;

        }
        // isShooting stays true one more second, so Fire1 cannot start a new burst straight away.
        yield return new WaitForSeconds(1f);
        isShooting = false;
    }
    IEnumerator Reload()
    {
        isReloading = true;
        Debug.Log("Realoading Ability");

        yield return new WaitForSeconds(reloadTime);

        currentAmmo = maxAmmo;

        isReloading = false;
        Debug.Log("Realoading Ability Complete");
    }

   
    
}
