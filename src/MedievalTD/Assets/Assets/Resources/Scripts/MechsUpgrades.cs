/*
 * Mech upgrade shop. Start loads every mech's stats from MechsStats.json and the prices from
 * Prices.json into static fields shared by all instances. The UI calls SetSelectedMech first, then
 * an Upgrade method. If userData.Gold covers the price, that method finds the entry whose Nombre
 * equals the selection, raises one stat and its level below 3, and subtracts the gold. Changes
 * stay in memory until SaveUpgrades writes the file.
 */
using System.IO;
using UnityEngine;

public class MechsUpgrades : MonoBehaviour
{
    /// <summary>
    /// Set only in Start; the upgrade and reset methods read it with no null check, so Start must
    /// run first.
    /// </summary>
    static Prices precios;

    public static ListMechStats mechsStats;

    public AudioSource notMonetSound;

    public AudioSource buyUpgrade;

    static string filePath;
    static string jsonString;

    /// <summary>
    /// Static, so a selection made through one instance applies to all. While it is null, no entry
    /// matches and no upgrade is applied.
    /// </summary>
    static string SelectedMech;

    private void Start()
    {
        Debug.Log("mech upgrades strat");
        //Stats
        filePath = Application.streamingAssetsPath + "/MechsStats.json";
        jsonString = File.ReadAllText(filePath);
        mechsStats = JsonUtility.FromJson<ListMechStats>(jsonString);

        //Precios
        filePath = Application.streamingAssetsPath + "/Prices.json";
        jsonString = File.ReadAllText(filePath);
        precios = JsonUtility.FromJson<Prices>(jsonString);
    }

    /// <summary>
    /// Range rises by 25 per level, so levels 0 to 3 add 75 in total. Gold is checked before the
    /// mech is found. The no-gold sound also plays when the level is already 3.
    /// </summary>
    public void UpgradeRangeMech()
    {
        if (userData.Gold >= precios.MechRangePrice)
        {
            Debug.Log("mech Upgrade range mech");
            foreach (MechStats stats in mechsStats.ListaMechsStats)
            {
                if (string.Equals(SelectedMech, stats.Nombre))
                {
                    if (stats.RangeLevel < 3)
                    {
                        buyUpgrade.Play();
                        stats.Range += 25;
                        stats.RangeLevel++;
                        userData.Gold -= precios.MechRangePrice;

                        break;
                    }
                    else
                    {
                        notMonetSound.Play();
                    }
                }
            }
        }
        else
        {
            notMonetSound.Play();
        }
    }

    /// <summary>
    /// One level counter drives different stats per mech: KAPPA gains 1 FireRate per level, while
    /// ABRAXAS loses 0.3 ReloadTime. Any other name matches neither branch and is not charged.
    /// </summary>
    public void UpgradeFireRateMech()
    {
        if (userData.Gold >= precios.MechFireRatePrice)
        {
            foreach (MechStats stats in mechsStats.ListaMechsStats)
            {
                if (string.Equals(SelectedMech, stats.Nombre))
                {
                    if (stats.FireRateLevel < 3)
                    {
                        if (string.Equals(SelectedMech, "KAPPA"))
                        {
                            buyUpgrade.Play();
                            stats.FireRate += 1;
                            stats.FireRateLevel++;
                            userData.Gold -= precios.MechFireRatePrice;

                            break;
                        }

                        if (string.Equals(SelectedMech, "ABRAXAS"))
                        {
                            buyUpgrade.Play();
                            stats.ReloadTime -= 0.3f;
                            stats.FireRateLevel++;
                            userData.Gold -= precios.MechFireRatePrice;

                            break;
                        }
                    }
                    else
                    {
                        notMonetSound.Play();
                    }
                }
            }
        }
        else
        {
            notMonetSound.Play();
        }
    }

    /// <summary>
    /// KAPPA loses 0.3 and ABRAXAS 0.25 ReloadTime per level. The level rise and charge sit outside
    /// the name checks. At level 3 nothing happens and no sound plays.
    /// </summary>
    public void UpgradeReloadTimeMech()
    {
        if (userData.Gold >= precios.MechReloadPrice)
        {
            foreach (MechStats stats in mechsStats.ListaMechsStats)
            {
                if (string.Equals(SelectedMech, stats.Nombre))
                {
                    if (stats.ReloadTimeLevel < 3)
                    {
                        if (string.Equals(SelectedMech, "KAPPA"))
                        {
                            buyUpgrade.Play();
                            stats.ReloadTime -= 0.3f;
                        }

                        if (string.Equals(SelectedMech, "ABRAXAS"))
                        {
                            buyUpgrade.Play();
                            stats.ReloadTime -= 0.25f;
                        }

                        stats.ReloadTimeLevel++;
                        userData.Gold -= precios.MechReloadPrice;

                        break;
                    }
                }
            }
        }
        else
        {
            notMonetSound.Play();
        }
    }

    /// <summary>
    /// KAPPA gains 15 MaxAmmo per level and ABRAXAS 1; at level 3 nothing happens and no sound
    /// plays.
    /// </summary>
    public void UpgradeAmmoMech()
    {
        if (userData.Gold >= precios.MechAmmoPrice)
        {
            foreach (MechStats stats in mechsStats.ListaMechsStats)
            {
                if (string.Equals(SelectedMech, stats.Nombre))
                {
                    if (stats.MaxAmmoLevel < 3)
                    {
                        if (string.Equals(SelectedMech, "KAPPA"))
                        {
                            buyUpgrade.Play();
                            stats.MaxAmmo += 15;
                            stats.MaxAmmoLevel++;
                            userData.Gold -= precios.MechAmmoPrice;

                            break;
                        }

                        if (string.Equals(SelectedMech, "ABRAXAS"))
                        {
                            buyUpgrade.Play();
                            stats.MaxAmmo += 1;
                            stats.MaxAmmoLevel++;
                            userData.Gold -= precios.MechAmmoPrice;

                            Debug.Log("Mech" + SelectedMech + "AmmoUpgrade Level" + stats.MaxAmmo);
                            break;
                        }
                    }
                }
            }
        }
        else
        {
            notMonetSound.Play();
        }
    }

    public void UpgradeDamageMech()
    {
        if (userData.Gold >= precios.DamagePrice)
        {
            foreach (MechStats stats in mechsStats.ListaMechsStats)
            {
                if (string.Equals(SelectedMech, stats.Nombre))
                {
                    if (stats.DamageLevel < 3)
                    {
                        buyUpgrade.Play();
                        stats.Damage += 1;
                        stats.DamageLevel++;
                        userData.Gold -= precios.DamagePrice;

                        break;
                    }
                }
            }
        }
        else
        {
            notMonetSound.Play();
        }
    }

    /// <summary>
    /// Upgrades bought since the last call exist only in the static list until this writes them to
    /// MechsStats.json.
    /// </summary>
    public void SaveUpgrades()
    {
        Debug.Log("mech Save upgrades");

        filePath = Application.streamingAssetsPath + "/MechsStats.json";
        jsonString = JsonUtility.ToJson(mechsStats);
        File.WriteAllText(filePath, jsonString);

        userData.Instance.SaveToSTARS();
        userData.Instance.ReloadMechStats();
    }

    /// <summary>
    /// The refund is each level times its current price, summed over all mechs and stats. For
    /// example, FireRateLevel 2 at price 100 plus RangeLevel 1 at price 50 gives 250.
    /// </summary>
    public void ResetMechUpgrades()
    {
        int storedGold = 0;
        foreach (MechStats stats in mechsStats.ListaMechsStats)
        {
            if(stats.FireRateLevel > 0)
            {
                storedGold += stats.FireRateLevel * precios.MechFireRatePrice;
            }

            if(stats.MaxAmmoLevel > 0)
            {
                storedGold += stats.MaxAmmoLevel * precios.MechAmmoPrice;
            }

            if(stats.RangeLevel > 0)
            {
                storedGold += stats.RangeLevel * precios.MechRangePrice;
            }

            if(stats.ReloadTimeLevel > 0)
            {
                storedGold += stats.ReloadTimeLevel * precios.MechReloadPrice;
            }

            if(stats.DamageLevel > 0)
            {
                storedGold += stats.DamageLevel * precios.DamagePrice;
            }

        }
        userData.Instance.ResetMechStats(storedGold);

        // Only the in-memory list takes the defaults here; MechsStats.json keeps the upgraded
        // values until SaveUpgrades runs.
        filePath = Application.streamingAssetsPath + "/MechsStatsDefault.json";
        jsonString = File.ReadAllText(filePath);
        mechsStats = JsonUtility.FromJson<ListMechStats>(jsonString);
    }
    
    public void SetSelectedMech(string nombre)
    {
        SelectedMech = nombre;
        Debug.Log("SelectedMech: " + SelectedMech);
    }
    
    /// <summary>
    /// Loads the stats from file if Start has not run yet, but does not load prices. It passes the
    /// selected mech's levels in the order ammo, damage, reload, fire rate, range.
    /// </summary>
    public void UpdateMaxLevelsForBoxes()
    {
        if(mechsStats == null)
        {
            filePath = Application.streamingAssetsPath + "/MechsStats.json";
            jsonString = File.ReadAllText(filePath);
            mechsStats = JsonUtility.FromJson<ListMechStats>(jsonString);
        }

        foreach (var stats in mechsStats.ListaMechsStats)
        {
            if (string.Equals(SelectedMech, stats.Nombre))
            {
                SetActiveItems.SetMaxLevels(stats.MaxAmmoLevel, stats.DamageLevel, stats.ReloadTimeLevel, stats.FireRateLevel, stats.RangeLevel); 
                
                break;
            }
        }
    }

}
