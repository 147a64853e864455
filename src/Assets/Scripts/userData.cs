/*
 * Keeps one persistent player-data object and copies save data between JSON files in
 * StreamingAssets and fields that other scripts read. User01SaveData holds stars, gold, kill
 * count, difficulty, shortcut and first-game flags; OdinStats holds the Odin upgrade values and
 * levels; MechsStats.json and MechsStatsDefault.json hold ListMechStats. LoadStats fills the
 * static and instance fields from the files. Most other methods read a file, change some fields,
 * and write the whole object back, so fields they leave alone keep their saved values.
 */
using UnityEngine;
using System.IO;
using UnityEngine.UI;
using UnityEngine.SceneManagement;
using static userData.User01SaveData;


public class userData : MonoBehaviour
{
    private string filePath;
    private string jsonString;

    /// <summary>
    /// Set by the first instance to wake; other scripts reach the save methods through it.
    /// </summary>
    public static userData Instance;

    [HideInInspector]
    public bool isFirstGame = true;

    //STARS
    public static float stars;

    //GOLD
    public static float Gold;

    //Kill Count
    public static float killCount;

    //Difficulty Level
    public static int DifficultyLevel;

    //Shortcuts
    public static int shortcutsOn;

    //ODIN UPGRADES
    [HideInInspector]
    public float OdinDamage;
    [HideInInspector]
    public float OdinFireRate;
    [HideInInspector]
    public float OdinAmmo;

    [HideInInspector]
    public int OdinDamageLevel;
    [HideInInspector]
    public int OdinFireRateLevel;
    [HideInInspector]
    public int OdinMaxAmmoLevel;


    //L6 BOSS FLAGS
    [HideInInspector]
    public bool isBoss1AnimaReady;
    [HideInInspector]
    public bool isBoss1AnimaDone;


 
    /// <summary>
    /// Both lists are filled by LoadStats from their JSON files.
    /// </summary>
    public ListMechStats mechsStats;
    public ListMechStats mechsStatsDefault;

    //TECH TREE
    public static TechTreeUnlocks TechStatus;

    private void Awake()
    {
        if (Instance == null)
        {
            // The first instance survives scene loads; any later copy is destroyed.
            DontDestroyOnLoad(gameObject);
            Instance = this;
        }
        else if (Instance != this)
        {
            // Destroy is deferred to the end of the frame, so the LoadStats call below still runs
            // on a duplicate.
            Destroy(gameObject);
        }
        LoadStats();
    }

    private void OnEnable()
    {
        // OnEnable runs after Awake when the object is enabled, so on the first load the files are
        // read twice.
        LoadStats();
    }

    public void FirstGame()
    {
        filePath = Application.streamingAssetsPath + "/User01SaveData.json";
        jsonString = File.ReadAllText(filePath);
        User01SaveData dataSave = JsonUtility.FromJson<User01SaveData>(jsonString);
        // Only the file is changed here; the isFirstGame field in memory keeps its value until
        // LoadStats or ResetNewGame.
        dataSave.isFirstGame = false;
        jsonString = JsonUtility.ToJson(dataSave);
        File.WriteAllText(filePath, jsonString);
    }


    public void Boss1AnimaReady()
    {
        filePath = Application.streamingAssetsPath + "/User01SaveData.json";
        jsonString = File.ReadAllText(filePath);
        User01SaveData dataSave = JsonUtility.FromJson<User01SaveData>(jsonString);
        dataSave.isBoss1AnimaReady = true;
        jsonString = JsonUtility.ToJson(dataSave);
        File.WriteAllText(filePath, jsonString);
    }

    public void Boss1AnimaDone()
    {
        filePath = Application.streamingAssetsPath + "/User01SaveData.json";
        jsonString = File.ReadAllText(filePath);
        User01SaveData dataSave = JsonUtility.FromJson<User01SaveData>(jsonString);
        dataSave.isBoss1AnimaDone = true;
        jsonString = JsonUtility.ToJson(dataSave);
        File.WriteAllText(filePath, jsonString);
    }

    public void ResetNewGame()
    {
        filePath = Application.streamingAssetsPath + "/User01SaveData.json";
        jsonString = File.ReadAllText(filePath);
        User01SaveData dataSave = JsonUtility.FromJson<User01SaveData>(jsonString);
        dataSave.isFirstGame = false;
        isFirstGame = dataSave.isFirstGame;
        // Starting values for a new game: 250 stars, 250 banked stars, 300 gold, one unlocked
        // level, no kills, and both boss flags cleared. Stars, gold and kill count are also copied
        // into the static fields so the UI shows them at once.
        dataSave.stars = 250;
        dataSave.starsBank = 250;
        dataSave.Gold = 300;
        dataSave.levelsUnlock = 1;
        dataSave.killCount = 0;
        dataSave.isBoss1AnimaDone = false;
        dataSave.isBoss1AnimaReady = false;
        stars = dataSave.stars;
        Gold = dataSave.Gold;
        killCount = dataSave.killCount;
        jsonString = JsonUtility.ToJson(dataSave);
        File.WriteAllText(filePath, jsonString);
    }

    public void NewGameEASY()
    {
        // Difficulty codes are 1 easy, 2 normal, 3 hard, matching the labels in ShowStars.
        DifficultyLevel = 1;

        filePath = Application.streamingAssetsPath + "/User01SaveData.json";
        jsonString = File.ReadAllText(filePath);
        User01SaveData dataSave = JsonUtility.FromJson<User01SaveData>(jsonString);
        dataSave.DifficultyLevel = 1;
        jsonString = JsonUtility.ToJson(dataSave);
        File.WriteAllText(filePath, jsonString);

        Debug.Log("Difficult Easy Load");
    }

    public void NewGameNORMAL()
    {
        DifficultyLevel = 2;

        filePath = Application.streamingAssetsPath + "/User01SaveData.json";
        jsonString = File.ReadAllText(filePath);
        User01SaveData dataSave = JsonUtility.FromJson<User01SaveData>(jsonString);
        dataSave.DifficultyLevel = 2;
        jsonString = JsonUtility.ToJson(dataSave);
        File.WriteAllText(filePath, jsonString);

        Debug.Log("Difficult Normal Load");
    }

    public void NewGameHARD()
    {
        DifficultyLevel = 3;

        filePath = Application.streamingAssetsPath + "/User01SaveData.json";
        jsonString = File.ReadAllText(filePath);
        User01SaveData dataSave = JsonUtility.FromJson<User01SaveData>(jsonString);
        dataSave.DifficultyLevel = 3;
        jsonString = JsonUtility.ToJson(dataSave);
        File.WriteAllText(filePath, jsonString);

        Debug.Log("Difficult Hard Load");
    }


    //LOAD STARS
    public void LoadStats()
    {
        filePath = Application.streamingAssetsPath + "/User01SaveData.json";
        jsonString = File.ReadAllText(filePath);
        User01SaveData dataSave = JsonUtility.FromJson<User01SaveData>(jsonString);
        stars = dataSave.stars;
        Gold = dataSave.Gold;
        killCount = dataSave.killCount;
        isFirstGame = dataSave.isFirstGame;
        DifficultyLevel = dataSave.DifficultyLevel;

        if (dataSave.shortcutsOn == 0)
        {
            // The default applies only to the value in memory; the file is not rewritten here.
            dataSave.shortcutsOn = 2; // default ON
        }
        shortcutsOn = dataSave.shortcutsOn;

        //LOAD ODIN STATS

        filePath = Application.streamingAssetsPath + "/OdinStats.json";
        jsonString = File.ReadAllText(filePath);
        OdinStats dataOdin = JsonUtility.FromJson<OdinStats>(jsonString);
        OdinDamage = dataOdin.OdinDamage;
        OdinFireRate = dataOdin.OdinFireRate;
        OdinAmmo = dataOdin.OdinMaxAmmo;
        OdinDamageLevel = dataOdin.OdinDamageLevel;
        OdinFireRateLevel = dataOdin.OdinFireRateLevel;
        OdinMaxAmmoLevel = dataOdin.OdinMaxAmmoLevel;

        filePath = Application.streamingAssetsPath + "/MechsStats.json";
        jsonString = File.ReadAllText(filePath);
        mechsStats = JsonUtility.FromJson<ListMechStats>(jsonString);

        filePath = Application.streamingAssetsPath + "/MechsStatsDefault.json";
        jsonString = File.ReadAllText(filePath);
        mechsStatsDefault = JsonUtility.FromJson<ListMechStats>(jsonString);

        // When MechsStats.json parses to null, the defaults are used and saved as the player's
        // mech stats.
        if (mechsStats == null)
        {
            // This assigns the same object, so until the file is read again, changes to mechsStats
            // also show in mechsStatsDefault.
            mechsStats = mechsStatsDefault;
            filePath = Application.streamingAssetsPath + "/MechsStats.json";
            jsonString = JsonUtility.ToJson(mechsStats);
            File.WriteAllText(filePath, jsonString);
            Debug.Log("Cargo mechstats por defaul ");

        }


    }


    public void SaveToSTARS()
    {
        filePath = Application.streamingAssetsPath + "/User01SaveData.json";
        jsonString = File.ReadAllText(filePath);
        User01SaveData dataSave = JsonUtility.FromJson<User01SaveData>(jsonString);
        // Stars and gold are always written together, so this also saves gold changed by
        // ResetMechStats.
        dataSave.stars = stars;
        dataSave.Gold = Gold;
        jsonString = JsonUtility.ToJson(dataSave);
        File.WriteAllText(filePath, jsonString);
    }

    public void SaveshortcutsOn()
    {
        filePath = Application.streamingAssetsPath + "/User01SaveData.json";
        jsonString = File.ReadAllText(filePath);
        User01SaveData dataSave = JsonUtility.FromJson<User01SaveData>(jsonString);
        // 2 marks shortcuts as on.
        shortcutsOn = 2;
        dataSave.shortcutsOn = shortcutsOn;
        jsonString = JsonUtility.ToJson(dataSave);
        File.WriteAllText(filePath, jsonString);
    }

    public void SaveshortcutsOff()
    {
        filePath = Application.streamingAssetsPath + "/User01SaveData.json";
        jsonString = File.ReadAllText(filePath);
        User01SaveData dataSave = JsonUtility.FromJson<User01SaveData>(jsonString);
        // 1 marks shortcuts as off.
        shortcutsOn = 1;
        dataSave.shortcutsOn = shortcutsOn;
        jsonString = JsonUtility.ToJson(dataSave);
        File.WriteAllText(filePath, jsonString);
    }

    public void SaveOdinStats()
    {
        filePath = Application.streamingAssetsPath + "/OdinStats.json";
        jsonString = File.ReadAllText(filePath);
        OdinStats odinData = JsonUtility.FromJson<OdinStats>(jsonString);
        odinData.OdinDamage = OdinDamage;
        odinData.OdinFireRate = OdinFireRate;
        odinData.OdinMaxAmmo = OdinAmmo;
        odinData.OdinDamageLevel = OdinDamageLevel;
        odinData.OdinFireRateLevel = OdinFireRateLevel;
        odinData.OdinMaxAmmoLevel = OdinMaxAmmoLevel;
        jsonString = JsonUtility.ToJson(odinData);
        File.WriteAllText(filePath, jsonString);
    }

    public void ResetOdinStats()
    {
        filePath = Application.streamingAssetsPath + "/OdinStats.json";
        jsonString = File.ReadAllText(filePath);
        OdinStats odinData = JsonUtility.FromJson<OdinStats>(jsonString);

        // Base Odin values after a reset: damage 350, fire rate 3, ammo 40.
        OdinDamage = 350;
        OdinFireRate = 3f;
        OdinAmmo = 40;

        // Each upgrade level refunds stars: 200 per damage level, 175 per fire-rate level, 100 per
        // ammo level. Levels 2, 1 and 0 give 400 + 175 = 575 stars. The new values stay in memory
        // until SaveOdinStats and SaveToSTARS write them.
        while (OdinDamageLevel > 0)
        {
            OdinDamageLevel -= 1;
            stars += 200;
        }

        while (OdinFireRateLevel > 0)
        {
            OdinFireRateLevel -= 1;
            stars += 175;
        }

        while (OdinMaxAmmoLevel > 0)
        {
            OdinMaxAmmoLevel -= 1;
            stars += 100;
        }
    }


    public void ResetMechStats(float aDevolver)
    {
        // The refund goes into the static gold value; SaveToSTARS writes it to the file.
        Gold += aDevolver;
       
        mechsStats = mechsStatsDefault;
        filePath = Application.streamingAssetsPath + "/MechsStats.json";
        jsonString = JsonUtility.ToJson(mechsStats);
        File.WriteAllText(filePath, jsonString);
        // Reading the file again gives a new object, so mechsStats stops sharing the defaults
        // object.
        ReloadMechStats();
        Debug.Log("que onda?");
    }

    public void ReloadMechStats()
    {
        filePath = Application.streamingAssetsPath + "/MechsStats.json";
        jsonString = File.ReadAllText(filePath);
        mechsStats = JsonUtility.FromJson<ListMechStats>(jsonString);
    }

    /// <summary>
    /// JsonUtility matches fields to JSON keys by name, so renaming a field stops existing save
    /// files from filling it.
    /// </summary>
    [System.Serializable]
    public class User01SaveData
    {
        public int DifficultyLevel;
        public bool isFirstGame;

        public bool isBoss1AnimaReady;
        public bool isBoss1AnimaDone;

        public float stars;
        public float starsBank;
        public float Gold;
        public int levelsUnlock;

        public int killCount;

        public int shortcutsOn;

        public int TankCount;
        public int ChopperCount;
    }

    [System.Serializable]
    public class OdinStats
    {
        public float OdinDamage;
        public float OdinFireRate;
        public float OdinMaxAmmo;

        public int OdinDamageLevel;
        public int OdinFireRateLevel;
        public int OdinMaxAmmoLevel;


    }

}
