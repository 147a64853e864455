/*
 * Serializable set of integer upgrade prices, set in the Inspector.
 */
using UnityEngine;

[System.Serializable]
public class Prices
{
    public int MechRangePrice;
    public int MechFireRatePrice;
    public int MechReloadPrice;
    public int MechAmmoPrice;
    public int DamagePrice;
}
