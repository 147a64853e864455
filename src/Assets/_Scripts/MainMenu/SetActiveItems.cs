/*
 * Drives the mech upgrade menu: shows or hides menu objects and lights the level boxes for fire
 * rate, damage, ammo and range. Levels are kept in static fields. Start resets them to zero, and
 * SetMaxLevels can set them from any script. UpdateUpgradeLevelBoxes then turns on one sprite per
 * level and disables an upgrade's button at level 3. Because it only ever turns sprites on,
 * DeactivateAllBoxes has to run first when a lower level is shown after a higher one. Otherwise
 * boxes from the earlier mech stay lit.
 */
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.EventSystems;

public class SetActiveItems : MonoBehaviour
{
    public AudioSource notMonetSound;
    public AudioSource upgradeComplete;

    //boxes upgrades
   
    public GameObject FireRateImageL1;
    public GameObject FireRateImageL2;
    public GameObject FireRateImageL3;

    public GameObject DamageImageL1;
    public GameObject DamageImageL2;
    public GameObject DamageImageL3;


    public GameObject AmmoImageL1;
    public GameObject AmmoImageL2;
    public GameObject AmmoImageL3;

    public GameObject RangeImageL1;
    public GameObject RangeImageL2;
    public GameObject RangeImageL3;

    public Button FireRateButton;
    public Button DamageButton;
    public Button AmmoButton;
    public Button RangeButton;

    /// <summary>
    /// Static, so every instance shares these levels and the last call to SetMaxLevels or Start
    /// wins.
    /// </summary>
    public static int ReloadTimeMaxLevel;
    public static int AmmoMaxLevel;
    public static int DamageMaxLevel;
    public static int FireRateMaxLevel;
    public static int RangeLevel;

    public GameObject items1Active;
    public GameObject items1Deactive;
    public GameObject items2Deactive;

    public GameObject MenuMech;

    public GameObject upgradesPlaceHolder;

void Start()
    {
        // Resetting on Start means levels set before this scene object starts are lost.
        ReloadTimeMaxLevel = 0;
        AmmoMaxLevel = 0;
        DamageMaxLevel = 0;
        FireRateMaxLevel = 0;
        RangeLevel = 0;
        // The mech menu starts hidden until ActivateItems shows it.
        if(MenuMech != null)
        {
            MenuMech.SetActive(false);
        }
        
    }
    /// <summary>
    /// Each target is optional; a missing one is skipped rather than raising an error.
    /// </summary>
    public void ActivateItems()
    {
        if(items1Active != null)
        {
            items1Active.SetActive(true);
        }

        if (MenuMech != null)
        {
            MenuMech.SetActive(true);
        }

    }
    
    /// <summary>
    /// Only hides objects; nothing here shows them again except ActivateItems for items1Active and
    /// MenuMech.
    /// </summary>
    public void DeactivateItems()
    {
        if (items1Deactive != null)
        {
            items1Deactive.SetActive(false);
        }
       
        if (items2Deactive != null)
        {
            items2Deactive.SetActive(false);
        }

        if (upgradesPlaceHolder != null)
        {
            upgradesPlaceHolder.SetActive(false);
        }


    }

    /// <summary>
    /// Parameter order is ammo, damage, reload time, fire rate, range, which differs from the field
    /// order, so callers must pass values in this order.
    /// </summary>
    public static void SetMaxLevels (int newAmmoMaxLevel, int newDamageMaxLevel, int newReloadTimeMaxLevel, int newFireRateMaxLevel, int newRangeLevel)
    {
        ReloadTimeMaxLevel = newReloadTimeMaxLevel;
        AmmoMaxLevel = newAmmoMaxLevel;
        DamageMaxLevel = newDamageMaxLevel;
        FireRateMaxLevel = newFireRateMaxLevel;
        RangeLevel = newRangeLevel;
    }

    public void UpdateUpgradeLevelBoxes()
    {


        Debug.Log("RangeLevel " + RangeLevel);


        //Rate of Fire
        if (FireRateMaxLevel == 3)
        {
            FireRateButton.interactable = false;
        }
        else
        {
            FireRateButton.interactable = true;
        }

        // Levels 1 to 3 light that many boxes; with level 2, L1 and L2 are enabled. A level of 0
        // or above 3 enables none, and boxes already lit stay lit.
        if (FireRateMaxLevel == 1)
        {
            // The box objects need a SpriteRenderer; GetComponent returns null otherwise and the
            // assignment throws.
            FireRateImageL1.GetComponent<SpriteRenderer>().enabled = true;
        }
        if (FireRateMaxLevel == 2)
        {
            FireRateImageL1.GetComponent<SpriteRenderer>().enabled = true;
            FireRateImageL2.GetComponent<SpriteRenderer>().enabled = true;
        }
        if (FireRateMaxLevel == 3)
        {
            FireRateImageL1.GetComponent<SpriteRenderer>().enabled = true;
            FireRateImageL2.GetComponent<SpriteRenderer>().enabled = true;
            FireRateImageL3.GetComponent<SpriteRenderer>().enabled = true;
        }


        //Damage

        if (DamageMaxLevel == 3)
        {
            DamageButton.interactable = false;
        }
        else
        {
            DamageButton.interactable = true;
        }

        if (DamageMaxLevel == 1)
        {
            DamageImageL1.GetComponent<SpriteRenderer>().enabled = true;
        }
        if (DamageMaxLevel == 2)
        {
            DamageImageL1.GetComponent<SpriteRenderer>().enabled = true;
            DamageImageL2.GetComponent<SpriteRenderer>().enabled = true;
        }
        if (DamageMaxLevel == 3)
        {
            DamageImageL1.GetComponent<SpriteRenderer>().enabled = true;
            DamageImageL2.GetComponent<SpriteRenderer>().enabled = true;
            DamageImageL3.GetComponent<SpriteRenderer>().enabled = true;
        }


        //Ammo

        if (AmmoMaxLevel == 3)
        {
            AmmoButton.interactable = false;
        }
        else
        {
            AmmoButton.interactable = true;
        }

        if (AmmoMaxLevel == 1)
        {
            AmmoImageL1.GetComponent<SpriteRenderer>().enabled = true;
        }
        if (AmmoMaxLevel == 2)
        {
            AmmoImageL1.GetComponent<SpriteRenderer>().enabled = true;
            AmmoImageL2.GetComponent<SpriteRenderer>().enabled = true;
        }
        if (AmmoMaxLevel == 3)
        {
            AmmoImageL1.GetComponent<SpriteRenderer>().enabled = true;
            AmmoImageL2.GetComponent<SpriteRenderer>().enabled = true;
            AmmoImageL3.GetComponent<SpriteRenderer>().enabled = true;
        }

        //Range

        if (RangeLevel == 3)
        {
            RangeButton.interactable = false;
        }
        else
        {
            RangeButton.interactable = true;
        }

        if (RangeLevel == 1)
        {
            RangeImageL1.GetComponent<SpriteRenderer>().enabled = true;
        }
        if (RangeLevel == 2)
        {
            RangeImageL1.GetComponent<SpriteRenderer>().enabled = true;
            RangeImageL2.GetComponent<SpriteRenderer>().enabled = true;
        }
        if (RangeLevel == 3)
        {
            RangeImageL1.GetComponent<SpriteRenderer>().enabled = true;
            RangeImageL2.GetComponent<SpriteRenderer>().enabled = true;
            RangeImageL3.GetComponent<SpriteRenderer>().enabled = true;
        }

    }

    /// <summary>
    /// Turns off all twelve boxes, giving UpdateUpgradeLevelBoxes a blank start for the next set of
    /// levels.
    /// </summary>
    public void DeactivateAllBoxes()
    {
        Debug.Log("Deactivate");
        FireRateImageL1.GetComponent<SpriteRenderer>().enabled = false;
        FireRateImageL2.GetComponent<SpriteRenderer>().enabled = false;
        FireRateImageL3.GetComponent<SpriteRenderer>().enabled = false;

        DamageImageL1.GetComponent<SpriteRenderer>().enabled = false;
        DamageImageL2.GetComponent<SpriteRenderer>().enabled = false;
        DamageImageL3.GetComponent<SpriteRenderer>().enabled = false;

        AmmoImageL1.GetComponent<SpriteRenderer>().enabled = false;
        AmmoImageL2.GetComponent<SpriteRenderer>().enabled = false;
        AmmoImageL3.GetComponent<SpriteRenderer>().enabled = false;

        RangeImageL1.GetComponent<SpriteRenderer>().enabled = false;
        RangeImageL2.GetComponent<SpriteRenderer>().enabled = false;
        RangeImageL3.GetComponent<SpriteRenderer>().enabled = false;
    }

}
