/*
 * Turret build spot. Clicking an empty node buys and builds the blueprint selected in
 * BuildManager, and clicking an occupied one buys that turret's next upgrade. Both charge
 * PlayerStats.Money and refuse when it is short. The stored blueprint and upgradeLevel pick each
 * upgrade's prefab and cost, and PlaceTurret spawns the result as a child of the node.
 */
using UnityEngine;

public class Node : MonoBehaviour
{
    [HideInInspector]
    public GameObject turret;
    [HideInInspector]
    public TurretBlueprint turretBlueprint;
    [HideInInspector]
    public int upgradeLevel;

    void OnMouseDown()
    {
        if (turret != null)
        {
            UpgradeTurret();
            return;
        }

        TurretBlueprint blueprint = BuildManager.instance.turretToBuild;
        if (blueprint == null || blueprint.prefab == null)
        {
            return;
        }

        if (PlayerStats.Money < blueprint.cost)
        {
            Debug.Log("Not enough money to build that!");
            return;
        }

        PlayerStats.Money -= blueprint.cost;
        turretBlueprint = blueprint;
        upgradeLevel = 0;
        PlaceTurret(blueprint.prefab);
        Debug.Log("Turret build! Money left: " + PlayerStats.Money);
    }

    void UpgradeTurret()
    {
        // upgradeLevel 0 picks the first upgrade's prefab and cost, and 1 picks the second; at 2
        // the second pair is still read, but the check below stops the upgrade.
        GameObject upgradedPrefab = upgradeLevel == 0 ? turretBlueprint.upgradedPrefab : turretBlueprint.upgradedPrefab2;
        int upgradeCost = upgradeLevel == 0 ? turretBlueprint.upgradeCost : turretBlueprint.upgradeCost2;

        if (upgradeLevel >= 2 || upgradedPrefab == null)
        {
            Debug.Log("Turret fully upgraded!");
            return;
        }

        if (PlayerStats.Money < upgradeCost)
        {
            Debug.Log("Not enough money to upgrade that!");
            return;
        }

        PlayerStats.Money -= upgradeCost;
        Destroy(turret);
        upgradeLevel++;
        PlaceTurret(upgradedPrefab);
        Debug.Log("Turret upgraded! Money left: " + PlayerStats.Money);
    }

    void PlaceTurret(GameObject prefab)
    {
        turret = Instantiate(prefab, transform.position, Quaternion.identity);
        turret.transform.parent = transform;
    }
}
