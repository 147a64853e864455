/*
 * Serializable record of one mech's stats and upgrade levels. MechsUpgrades finds it by exact
 * Nombre match and raises each level up to 3. ToString packs all eleven values into one log line.
 */
using UnityEngine;
using UnityEngine.UI;

[System.Serializable]
public class MechStats 
{
    public string Nombre;

    public float Range;
    public float FireRate;
    public float MaxAmmo;
    public float ReloadTime;
    public float Damage;

    public int RangeLevel;
    public int FireRateLevel;
    public int MaxAmmoLevel;
    public int ReloadTimeLevel;
    public int DamageLevel;

    public override string ToString()
    {

        return string.Format("{0} Range {1} FireRate {2} MaxAmmo {3} ReloadTime {4} Damage {5} Levels {6} {7} {8} {9} {10}", Nombre,Range,FireRate,MaxAmmo,ReloadTime,Damage,RangeLevel,FireRateLevel,MaxAmmoLevel,ReloadTimeLevel,DamageLevel);
    }
}
