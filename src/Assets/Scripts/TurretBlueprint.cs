/*
 * Holds the prefab and cost of a turret and of two upgrade tiers for setup in the inspector.
 * Selling refunds exactly the base cost.
 */
using UnityEngine;

[System.Serializable]
public class TurretBlueprint 
{
    public GameObject prefab;
    public int cost;

    public GameObject upgradedPrefab;
    public int upgradeCost;

    public GameObject upgradedPrefab2;
    public int upgradeCost2;

    public int GetSellAmount()
    {
        return cost;
    }
}
