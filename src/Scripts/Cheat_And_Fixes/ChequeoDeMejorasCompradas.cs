/*
 * Keeps one instance that survives scene loads, reads upgrade unlock values from TechUnlocks.json
 * under the streaming assets path and copies them into its public int fields, grouped by inspector
 * headers. Awake stores the first instance in Instance and marks it DontDestroyOnLoad. A later
 * copy destroys its own object and returns before reading the file. ActualizacionDeTechUnlocks can
 * be called again at any time to reread the file into the same fields.
 */
using UnityEngine;
using System.IO;

public class ChequeoDeMejorasCompradas : MonoBehaviour
{
    public static ChequeoDeMejorasCompradas Instance;

    private string filePath;
    private string jsonString;

    [Header("Gold & LAB")]
    public int Goldmk1;
    public int Goldmk2;
    public int LABmk1;
    public int LABmk2;
    public int GoldCapacitymk1;
    public int GoldCapacitymk2;
    public int LABCapacitymk1;
    public int LABCapacitymk2;

    [Header("Enemies")]
    public int ONUBountymk1;
    public int ONUBountymk2;
    public int GrinderStopingPowerMk1;

    [Header("Defences")]
    public int TanksArmorMk1;
    public int TanksArmorMk2;
    public int WallShieldRegenmk1;
    public int WallShieldRegenmk2;
    public int DronesBatteryMk1;

    [Header("Abilities")]
    public int AbilityRechargeMk1;
    public int AbilityRechargeMk2;
    public int FrozenMk1;
    public int FrozenMk2;
    public int MisilesRadiumk1;
    public int MisilesRadiumk2;
    public int Misilesmk1;
    public int Misilesmk2;

    private void Awake()
    {
        if (Instance == null)
        {
            // Unity applies DontDestroyOnLoad only to root objects, so this component must sit on
            // one to outlive a scene load.
            DontDestroyOnLoad(gameObject);
            Instance = this;
        }
        else if (Instance != this)
        {
            Destroy(gameObject);
            // Destroy takes effect at the end of the frame, so without this return the duplicate
            // would still read the file.
            return;
        }
        ActualizacionDeTechUnlocks();
    }

    public void ActualizacionDeTechUnlocks()
    {
        filePath = Application.streamingAssetsPath + "/TechUnlocks.json";
        // A missing or unreadable file makes ReadAllText throw before any field is assigned, so
        // the fields keep their previous values; fields absent from the JSON come through as the
        // defaults of TechUnlocks.
        jsonString = File.ReadAllText(filePath);
        TechTreeUnlocks.TechUnlocks techUnlocks = JsonUtility.FromJson<TechTreeUnlocks.TechUnlocks>(jsonString);

        Goldmk1 = techUnlocks.Goldmk1;
        Goldmk2 = techUnlocks.Goldmk2;
        LABmk1 = techUnlocks.LABmk1;
        LABmk2 = techUnlocks.LABmk2;
        GoldCapacitymk1 = techUnlocks.GoldCapacitymk1;
        GoldCapacitymk2 = techUnlocks.GoldCapacitymk2;
        LABCapacitymk1 = techUnlocks.LABCapacitymk1;
        LABCapacitymk2 = techUnlocks.LABCapacitymk2;

        ONUBountymk1 = techUnlocks.ONUBountymk1;
        ONUBountymk2 = techUnlocks.ONUBountymk2;
        GrinderStopingPowerMk1 = techUnlocks.GrinderStopingPowerMk1;

        TanksArmorMk1 = techUnlocks.TanksArmormk1;
        TanksArmorMk2 = techUnlocks.TanksArmormk2;
        WallShieldRegenmk1 = techUnlocks.WallShieldRegenmk1;
        WallShieldRegenmk2 = techUnlocks.WallShieldRegenmk2;
        DronesBatteryMk1 = techUnlocks.DronesBatterymk1;

        AbilityRechargeMk1 = techUnlocks.AbilitesRechargeTimeMk2;
        AbilityRechargeMk2 = techUnlocks.AbilitesRechargeTimeMk3;
        FrozenMk1 = techUnlocks.FrozenRaymk1;
        FrozenMk2 = techUnlocks.FrozenRaymk2;
        MisilesRadiumk1 = techUnlocks.MisilesRadiumk1;
        MisilesRadiumk2 = techUnlocks.MisilesRadiumk2;
        Misilesmk1 = techUnlocks.Misilesmk1;
        Misilesmk2 = techUnlocks.Misilesmk2;

        Debug.Log("Tech Unlocks cargados");
    }
}
