/*
 * Runs a targeted ability on a cooldown. Start reads the purchased upgrades from the shared
 * ChequeoDeMejorasCompradas instance to set the cooldown length, the burst size and the prefab to
 * spawn. Update drains the cooldown and drives the button and its fill image. Once the cooldown
 * reaches zero, the ShortCut key calls Shoot, which starts aiming. A left click then fixes the
 * target, restarts the cooldown and starts the shoot coroutine, while a right click cancels
 * aiming.
 */
using UnityEngine;
using System.Collections;
using UnityEngine.UI;

// Freeze ability: after the cooldown, the player picks a target with the mouse
// and a burst of projectiles is fired at that point.

public class FrozenAbility : MonoBehaviour
{
    private GameObject prefab;
    public GameObject FrozenPrefab;
    public GameObject FrozenPrefabTimeMk1;
    public float fireRate = 0.8f;
    public string ShortCut;
    public Transform firePoint;

    private Transform objetivo;
    private float nextFireTime;
    private int currentAmmo;
    private int maxAmmo;

    private Vector3 targetPosition;
    private bool esperando;


    [Header("Ability UI Stuff")]
    public Button Ability1;
    private float AbilityCoolDown;
    public float AbilityCoolDownStart = 3.00f;
    public Image abilityCoolDownImage;
    public GameObject AbilityMouse;
    public GameObject AbilityMouseFollow;


    public static ChequeoDeMejorasCompradas TechStatus;

    void Start()
    {
        targetPosition = firePoint.position;

        AbilityCoolDown = AbilityCoolDownStart;
        Ability1.interactable = false;

        

        TechStatus = ChequeoDeMejorasCompradas.Instance;

        

        // Without upgrade data, maxAmmo stays 0 and prefab stays unset, so a burst spawns nothing.
        if (TechStatus != null)
        {
            if (TechStatus.AbilityRechargeMk1 == 1)
            {
                AbilityCoolDownStart = AbilityCoolDownStart - 7f;
            }

            if (TechStatus.AbilityRechargeMk2 == 1)
            {
                AbilityCoolDownStart = AbilityCoolDownStart - 7f;
            }

            Debug.Log("Esta levantando user data FROZEN" + TechStatus);
            if (TechStatus.FrozenMk1 == 1)
            {
                maxAmmo = 7;
            }
            // Checked after Mk1, so owning Mk2 gives 13 projectiles whatever the Mk1 value is.
            if (TechStatus.FrozenMk2 == 1)
            {
                maxAmmo = 13;
            }

            if (TechStatus.FrozenMk2 == 0)
            {
                prefab = FrozenPrefab;


            }
            if (TechStatus.FrozenMk2 == 1)
            {
                prefab = FrozenPrefabTimeMk1;


            }


        }
        else
        {
            Debug.Log("No esta levantando user data FROZEN" + TechStatus);

        }

        currentAmmo = maxAmmo;
        AbilityCoolDown = AbilityCoolDownStart; //The recharge upgrades shorten every cooldown, not only the first
    }

    void Update()
    {

        // With a 3 s cooldown and 1.5 s left, the fill is 0.5, and it falls to 0 when the ability
        // is ready.
        abilityCoolDownImage.fillAmount = AbilityCoolDown / AbilityCoolDownStart;
        float roundedCD = Mathf.Round(AbilityCoolDown);
        if (AbilityCoolDown > 0)
        {
            Ability1.interactable = false;
            AbilityCoolDown -= Time.deltaTime;
        }
        // Clamping the overshoot to exactly 0 is what lets the equality test below pass.
        if (AbilityCoolDown < 0)
        {
            AbilityCoolDown = 0;
            Ability1.interactable = true;
        }

        if (AbilityCoolDown == 0 && Input.GetKeyDown(ShortCut))
        {

            Shoot();
        }


        if (esperando == true && Input.GetKeyDown(KeyCode.Mouse0))
        {
            AbilityMouseFollow.SetActive(false);
            esperando = false;
            AbilityCoolDown = AbilityCoolDownStart;
            // The cooldown restarts only once a target is confirmed. The screen point becomes a
            // world point with this object's z, so the target lies on its plane.
            targetPosition = Camera.main.ScreenToWorldPoint(Input.mousePosition);
            targetPosition.z = transform.position.z;
            AbilityMouse.transform.position = targetPosition;


            AbilityMouse.SetActive(true);
            StartCoroutine(shoot());
            

        }

        // Leaves aiming without touching the cooldown, so the ability stays ready.
        if (esperando == true && Input.GetKeyDown(KeyCode.Mouse1))
        {
            AbilityMouseFollow.SetActive(false);
            esperando = false;



        }
    }


    public void Shoot()
    {


        AbilityMouseFollow.SetActive(true);
        esperando = true;
       

    }

    IEnumerator shoot()
    {
       
            // With maxAmmo 7 and fireRate 0.8, projectiles leave 0.5, 1.3 and so on up to 5.3 s
            // after the click, and the marker hides at 6.1 s.
            yield return new WaitForSeconds(0.5f);
            for (int i = 0; i < maxAmmo; i++)
            {
                GameObject rocketGO = Instantiate(prefab, firePoint.position, firePoint.rotation);
                rocket Rocket = rocketGO.GetComponent<rocket>();
                if (Rocket != null)
                {

                    // Each projectile reads targetPosition when it spawns and steers only if it
                    // has a rocket component.
                    Rocket.seek(targetPosition);
                }
                yield return new WaitForSeconds(fireRate);
                nextFireTime = Time.time + fireRate;
                currentAmmo -= 1;
            }
        AbilityMouse.SetActive(false);
    }
}
