/*
 * Runs the shop panel for three Odin stats: fire rate, damage and max ammo. Each has up to three
 * levels, stored on the userData singleton and paid for with stars. Enabling the panel redraws the
 * level pips and sets each price from the current level. Update then keeps the price texts, button
 * states and pips in step with those levels every frame. The button-bound Upgrade methods spend
 * stars, raise a stat and its level, and recompute that price. SaveOdinUpgrades calls userData's
 * save methods and copies the three values onto the Weapon instance that Start cached.
 */
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.SceneManagement;

public class OdinUpgrades : MonoBehaviour
{
    /// <summary>
    /// Played whenever a purchase is refused, either for too few stars or because the stat is
    /// already at level 3.
    /// </summary>
    public AudioSource notMonetSound;
    public AudioSource upgradeComplete;

    [Header("ODIN FireRate Stuff")]
    public Button OdinFireRateButton;
    /// <summary>
    /// The Inspector value is the level-0 price; from level 1 on, updateOdinFireratePrice replaces
    /// it with a fixed amount.
    /// </summary>
    public int OdinFireRatePrice;
    public Text OdinFireRatePriceText;
    /// <summary>
    /// The three pip objects show the fire-rate level; their SpriteRenderers are toggled rather
    /// than the objects themselves.
    /// </summary>
    public GameObject OdinFireRateImageL1;
    public GameObject OdinFireRateImageL2;
    public GameObject OdinFireRateImageL3;

    [Header("ODIN Damage Stuff")]
    public Button OdinDamageButton;
    /// <summary>
    /// The Inspector value serves only at level 0; updateOdinDamagePrice sets 300 or 500 for higher
    /// levels.
    /// </summary>
    public int OdinDamagePrice;
    public Text OdinDamagePriceText;
    public GameObject OdinDamageImageL1;
    public GameObject OdinDamageImageL2;
    public GameObject OdinDamageImageL3;

    [Header("ODIN Ammo Stuff")]
    public Button OdinAmmoButton;
    /// <summary>
    /// The Inspector value serves only at level 0; updateOdinAmmoPrice sets 200 or 350 for higher
    /// levels.
    /// </summary>
    public int OdinAmmoPrice;
    public Text OdinAmmoPriceText;
    public GameObject OdinAmmoImageL1;
    public GameObject OdinAmmoImageL2;
    public GameObject OdinAmmoImageL3;

    /// <summary>
    /// Static references set in Start and shared by every instance; SaveOdinUpgrades writes to
    /// stats, so a Weapon must exist by then.
    /// </summary>
    public static Weapon stats;
    public static userData userData;

    /// <summary>
    /// On the first enable this runs before Start, which is why it reads levels through
    /// userData.Instance rather than relying on the cached field.
    /// </summary>
    void OnEnable()
    {
        ShowUpgradeFireRate();
        ShowUpgradeDamage();
        ShowUpgradeAmmo();

        OdinFireRatePriceText.text = "$ " + OdinFireRatePrice.ToString();
        OdinDamagePriceText.text = "$ " + OdinDamagePrice.ToString();
        OdinAmmoPriceText.text = "$ " + OdinAmmoPrice.ToString();

        // This block hides every pip again right after the Show calls; the next Update lights the
        // earned ones back up.
        OdinFireRateImageL1.GetComponent<SpriteRenderer>().enabled = false;
        OdinFireRateImageL2.GetComponent<SpriteRenderer>().enabled = false;
        OdinFireRateImageL3.GetComponent<SpriteRenderer>().enabled = false;

        OdinDamageImageL1.GetComponent<SpriteRenderer>().enabled = false;
        OdinDamageImageL2.GetComponent<SpriteRenderer>().enabled = false;
        OdinDamageImageL3.GetComponent<SpriteRenderer>().enabled = false;

        OdinAmmoImageL1.GetComponent<SpriteRenderer>().enabled = false;
        OdinAmmoImageL2.GetComponent<SpriteRenderer>().enabled = false;
        OdinAmmoImageL3.GetComponent<SpriteRenderer>().enabled = false;

        // Prices are recomputed last, so reopening the panel after purchases shows the price for
        // the next level, not the Inspector value.
        updateOdinDamagePrice();
        updateOdinAmmoPrice();
        updateOdinFireratePrice();
    }

    void Update()
    {
        // Texts are refreshed every frame because the Upgrade methods change prices without
        // touching the labels.
        OdinFireRatePriceText.text = "$ " + OdinFireRatePrice.ToString();
        OdinDamagePriceText.text = "$ " + OdinDamagePrice.ToString();
        OdinAmmoPriceText.text = "$ " + OdinAmmoPrice.ToString();
        // Level 3 is the cap; the button is made non-interactive there, matching the below-3 check
        // in UpgradeFireRateOne.
        if (userData.Instance.OdinFireRateLevel == 3)
        {
            OdinFireRateButton.interactable = false;
        }

        else
        {
            OdinFireRateButton.interactable = true;
        }

        // Only level 0 switches pips off; levels 1 to 3 only switch pips on, so a pip already lit
        // stays lit until ShowUpgradeFireRate runs.
        if (userData.Instance.OdinFireRateLevel == 0)
        {
            OdinFireRateImageL1.GetComponent<SpriteRenderer>().enabled = false;
            OdinFireRateImageL2.GetComponent<SpriteRenderer>().enabled = false;
            OdinFireRateImageL3.GetComponent<SpriteRenderer>().enabled = false;
        }
        if (userData.Instance.OdinFireRateLevel == 1)
        {
            OdinFireRateImageL1.GetComponent<SpriteRenderer>().enabled = true;
        }
        if (userData.Instance.OdinFireRateLevel == 2)
        {
            OdinFireRateImageL2.GetComponent<SpriteRenderer>().enabled = true;
            OdinFireRateImageL1.GetComponent<SpriteRenderer>().enabled = true;
        }
        if (userData.Instance.OdinFireRateLevel == 3)
        {
            OdinFireRateImageL1.GetComponent<SpriteRenderer>().enabled = true;
            OdinFireRateImageL2.GetComponent<SpriteRenderer>().enabled = true;
            OdinFireRateImageL3.GetComponent<SpriteRenderer>().enabled = true;
        }


        // Same cap and pip rules as fire rate, driven by OdinDamageLevel.
        if (userData.Instance.OdinDamageLevel == 3)
        {
            OdinDamageButton.interactable = false;
        }

        else
        {
            OdinDamageButton.interactable = true;
        }

        if (userData.Instance.OdinDamageLevel == 0)
        {
            OdinDamageImageL1.GetComponent<SpriteRenderer>().enabled = false;
            OdinDamageImageL2.GetComponent<SpriteRenderer>().enabled = false;
            OdinDamageImageL3.GetComponent<SpriteRenderer>().enabled = false;
        }
        if (userData.Instance.OdinDamageLevel == 1)
        {
            OdinDamageImageL1.GetComponent<SpriteRenderer>().enabled = true;
        }
        if (userData.Instance.OdinDamageLevel == 2)
        {
            OdinDamageImageL1.GetComponent<SpriteRenderer>().enabled = true;
            OdinDamageImageL2.GetComponent<SpriteRenderer>().enabled = true;
        }
        if (userData.Instance.OdinDamageLevel == 3)
        {
            OdinDamageImageL1.GetComponent<SpriteRenderer>().enabled = true;
            OdinDamageImageL2.GetComponent<SpriteRenderer>().enabled = true;
            OdinDamageImageL3.GetComponent<SpriteRenderer>().enabled = true;
        }

        // Same cap and pip rules again, driven by OdinMaxAmmoLevel, which UpgradeAmmo raises.
        if (userData.Instance.OdinMaxAmmoLevel == 3)
        {
            OdinAmmoButton.interactable = false;
        }

        else
        {
            OdinAmmoButton.interactable = true;
        }

        if (userData.Instance.OdinMaxAmmoLevel == 0)
        {
            OdinAmmoImageL1.GetComponent<SpriteRenderer>().enabled = false;
            OdinAmmoImageL2.GetComponent<SpriteRenderer>().enabled = false;
            OdinAmmoImageL3.GetComponent<SpriteRenderer>().enabled = false;
        }
        if (userData.Instance.OdinMaxAmmoLevel == 1)
        {
            OdinAmmoImageL1.GetComponent<SpriteRenderer>().enabled = true;
        }
        if (userData.Instance.OdinMaxAmmoLevel == 2)
        {
            OdinAmmoImageL1.GetComponent<SpriteRenderer>().enabled = true;
            OdinAmmoImageL2.GetComponent<SpriteRenderer>().enabled = true;
        }
        if (userData.Instance.OdinMaxAmmoLevel == 3)
        {
            OdinAmmoImageL1.GetComponent<SpriteRenderer>().enabled = true;
            OdinAmmoImageL2.GetComponent<SpriteRenderer>().enabled = true;
            OdinAmmoImageL3.GetComponent<SpriteRenderer>().enabled = true;
        }
    }

    /// <summary>
    /// Maps the current level to the price of the next step: level 0 keeps the current value, level
    /// 1 gives 300, level 2 gives 500, and level 3 keeps 500 while the button is disabled.
    /// </summary>
    void updateOdinDamagePrice()
    {
        if (userData.Instance.OdinDamageLevel == 0)
        {

            OdinDamagePrice = OdinDamagePrice;
        }
        if (userData.Instance.OdinDamageLevel == 1)
        {
            OdinDamagePrice = OdinDamagePrice = 300;
        }
        if (userData.Instance.OdinDamageLevel == 2)
        {
            OdinDamagePrice = OdinDamagePrice = 500;
        }
        if (userData.Instance.OdinDamageLevel == 3)
        {
            OdinDamagePrice = OdinDamagePrice = 500;
        }
    }
    /// <summary>
    /// Level 0 keeps the current value, level 1 gives 200, and levels 2 and 3 give 350.
    /// </summary>
    void updateOdinAmmoPrice()
    {
        if (userData.Instance.OdinMaxAmmoLevel == 0)
        {

            OdinAmmoPrice = OdinAmmoPrice;
        }
        if (userData.Instance.OdinMaxAmmoLevel == 1)
        {
            OdinAmmoPrice = OdinAmmoPrice = 200;
        }
        if (userData.Instance.OdinMaxAmmoLevel == 2)
        {
            OdinAmmoPrice = OdinAmmoPrice = 350;
        }
        if (userData.Instance.OdinMaxAmmoLevel == 3)
        {
            OdinAmmoPrice = OdinAmmoPrice = 350;
        }
    }
    /// <summary>
    /// Level 0 keeps the current value, level 1 gives 350, and levels 2 and 3 give 550.
    /// </summary>
    void updateOdinFireratePrice()
    {
        if (userData.Instance.OdinFireRateLevel == 0)
        {
            OdinFireRatePrice = OdinFireRatePrice;
        }
        if (userData.Instance.OdinFireRateLevel == 1)
        {
            OdinFireRatePrice = OdinFireRatePrice = 350;
        }
        if (userData.Instance.OdinFireRateLevel == 2)
        {
            OdinFireRatePrice = OdinFireRatePrice = 550;
        }
        if (userData.Instance.OdinFireRateLevel == 3)
        {
            OdinFireRatePrice = OdinFireRatePrice = 550;
        }
    }
    // Start is called before the first frame update
    void Start()
    {
        // Weapon.instance is read once here; if it is null, only a log message follows and stats
        // stays null.
        stats = Weapon.instance;
        if (stats == null)
        {

            stats = Weapon.instance;

        }
        if (stats == null)
        {

            Debug.Log("NO tengo Weapon!");

        }

        // Caches the userData singleton in the static field used by the purchase and save methods.
        userData = userData.Instance;
        if (userData)
        {
            Debug.Log("tengo user data odin!");
        }
    }

    public void UpgradeDamageOne()
    {
        // Example: 400 stars at level 1 with price 300 adds 150 damage, moves to level 2, leaves
        // 100 stars, and the price becomes 500.
        if (userData.stars >= OdinDamagePrice && userData.Instance.OdinDamageLevel < 3)
        {
            userData.Instance.OdinDamage = userData.Instance.OdinDamage + 150;
            userData.Instance.OdinDamageLevel = userData.Instance.OdinDamageLevel + 1;
            userData.stars = userData.stars - OdinDamagePrice;
            upgradeComplete.Play();
            // Recomputing after the level change makes the price shown the one for the next
            // purchase.
            updateOdinDamagePrice();
        }

        else
        {
            notMonetSound.Play();
        }
    }
    public void UpgradeFireRateOne()
    {
        if (userData.stars >= OdinFireRatePrice && userData.Instance.OdinFireRateLevel < 3)
        {

            // Each fire-rate level adds 1 to OdinFireRate.
            userData.Instance.OdinFireRate = userData.Instance.OdinFireRate + 1;
            userData.Instance.OdinFireRateLevel = userData.Instance.OdinFireRateLevel + 1;
            userData.stars = userData.stars - OdinFireRatePrice;
            upgradeComplete.Play();
            updateOdinFireratePrice();
        }

        else
        {
            notMonetSound.Play();
        }
    }

    public void UpgradeAmmo()
    {
        if (userData.stars >= OdinAmmoPrice && userData.Instance.OdinMaxAmmoLevel < 3)
        {
            // Each ammo level adds 50 to OdinAmmo, which SaveOdinUpgrades later copies into the
            // weapon's max-ammo field.
            userData.Instance.OdinAmmo = userData.Instance.OdinAmmo + 50;
            userData.Instance.OdinMaxAmmoLevel = userData.Instance.OdinMaxAmmoLevel + 1;
            userData.stars = userData.stars - OdinAmmoPrice;
            upgradeComplete.Play();
            updateOdinAmmoPrice();
        }
        else
        {
            notMonetSound.Play();
        }

    }

    /// <summary>
    /// Calls SaveOdinStats first, then copies the upgraded values onto the cached Weapon, then
    /// calls SaveToSTARS, logging the singleton before and after that call.
    /// </summary>
    public void SaveOdinUpgrades()
    {
        userData.SaveOdinStats();
        stats.OdinDamage = userData.Instance.OdinDamage;
        stats.OdinFireRate = userData.Instance.OdinFireRate;
        // The ammo total from userData maps onto the weapon's OdinMaxAmmo field.
        stats.OdinMaxAmmo = userData.Instance.OdinAmmo;

        Debug.Log("ODIN SAVE1 " + userData.Instance);
        userData.SaveToSTARS();
        Debug.Log("ODIN SAVE2 " + userData.Instance);
    }

    /// <summary>
    /// Unlike Update, this first clears all three pips and then lights one per level, so pips above
    /// the current level are also turned off.
    /// </summary>
    public void ShowUpgradeFireRate()
    {
        OdinFireRateImageL1.GetComponent<SpriteRenderer>().enabled = false;
        OdinFireRateImageL2.GetComponent<SpriteRenderer>().enabled = false;
        OdinFireRateImageL3.GetComponent<SpriteRenderer>().enabled = false;

        if (userData.Instance.OdinFireRateLevel == 1)
        {
            OdinFireRateImageL1.GetComponent<SpriteRenderer>().enabled = true;
        }
        if (userData.Instance.OdinFireRateLevel == 2)
        {
            OdinFireRateImageL1.GetComponent<SpriteRenderer>().enabled = true;
            OdinFireRateImageL2.GetComponent<SpriteRenderer>().enabled = true;
        }
        if (userData.Instance.OdinFireRateLevel == 3)
        {
            OdinFireRateImageL1.GetComponent<SpriteRenderer>().enabled = true;
            OdinFireRateImageL2.GetComponent<SpriteRenderer>().enabled = true;
            OdinFireRateImageL3.GetComponent<SpriteRenderer>().enabled = true;
        }

    }

    /// <summary>
    /// Clears the damage pips, then lights as many as OdinDamageLevel, from 1 to 3.
    /// </summary>
    public void ShowUpgradeDamage()
    {
        OdinDamageImageL1.GetComponent<SpriteRenderer>().enabled = false;
        OdinDamageImageL2.GetComponent<SpriteRenderer>().enabled = false;
        OdinDamageImageL3.GetComponent<SpriteRenderer>().enabled = false;

        if (userData.Instance.OdinDamageLevel == 1)
        {
            OdinDamageImageL1.GetComponent<SpriteRenderer>().enabled = true;
        }
        if (userData.Instance.OdinDamageLevel == 2)
        {
            OdinDamageImageL1.GetComponent<SpriteRenderer>().enabled = true;
            OdinDamageImageL2.GetComponent<SpriteRenderer>().enabled = true;
        }
        if (userData.Instance.OdinDamageLevel == 3)
        {
            OdinDamageImageL1.GetComponent<SpriteRenderer>().enabled = true;
            OdinDamageImageL2.GetComponent<SpriteRenderer>().enabled = true;
            OdinDamageImageL3.GetComponent<SpriteRenderer>().enabled = true;
        }
    }

    /// <summary>
    /// Clears the ammo pips, then lights as many as OdinMaxAmmoLevel, from 1 to 3.
    /// </summary>
    public void ShowUpgradeAmmo()
    {
        OdinAmmoImageL1.GetComponent<SpriteRenderer>().enabled = false;
        OdinAmmoImageL2.GetComponent<SpriteRenderer>().enabled = false;
        OdinAmmoImageL3.GetComponent<SpriteRenderer>().enabled = false;

        if (userData.Instance.OdinMaxAmmoLevel == 1)
        {
            OdinAmmoImageL1.GetComponent<SpriteRenderer>().enabled = true;
        }
        if (userData.Instance.OdinMaxAmmoLevel == 2)
        {
            OdinAmmoImageL1.GetComponent<SpriteRenderer>().enabled = true;
            OdinAmmoImageL2.GetComponent<SpriteRenderer>().enabled = true;
        }
        if (userData.Instance.OdinMaxAmmoLevel == 3)
        {
            OdinAmmoImageL1.GetComponent<SpriteRenderer>().enabled = true;
            OdinAmmoImageL2.GetComponent<SpriteRenderer>().enabled = true;
            OdinAmmoImageL3.GetComponent<SpriteRenderer>().enabled = true;
        }
    }




}
