/*
 * Keeps the player's progress in public fields and mirrors them to PlayerProgress.json in the
 * streaming assets folder. That progress is the current mission, stars per mission, horde and
 * titan completion values, survival wave counts and a boss-event flag. The first enabled instance
 * becomes the persistent Instance, and LoadPlayerProgress fills the fields each time an instance
 * is enabled. Each Save method reads the whole file, overwrites only its own group of values from
 * the fields, and writes the file back. Groups it does not touch keep whatever is on disk, so
 * callers change the fields and then call the matching Save.
 */
using System.IO;
using System;
using UnityEngine;
using UnityEngine.UI;

public class LevelManager : MonoBehaviour
{
    /// <summary>
    /// Set by the first instance to be enabled; other scripts reach the progress fields through it.
    /// </summary>
    public static LevelManager Instance;

    /// <summary>
    /// Scratch values that every load and save method sets before use; their contents between calls
    /// matter to none of these methods.
    /// </summary>
    string filePath;
    string jsonString;

    /// <summary>
    /// Campaign position; resetPlayerProgress writes 0 here through the file.
    /// </summary>
    [Header("Episode 1 - Campaing")]
    public int Episode1CurrentMission;

    /// <summary>
    /// Survival wave counts, written to disk by SaveSurvivalProgress.
    /// </summary>
    [Header("Episode 1 - Survival Waves")]
    public int E1S1Waves;
    public int E1S2Waves;

    /// <summary>
    /// Stars for missions 1 to 10, written to disk by SaveStarsProgressDebug.
    /// </summary>
    [Header("Episode 1 - STARS")]
    public int E1M1LevelStars;
    public int E1M2LevelStars;
    public int E1M3LevelStars;
    public int E1M4LevelStars;
    public int E1M5LevelStars;
    public int E1M6LevelStars;
    public int E1M7LevelStars;
    public int E1M8LevelStars;
    public int E1M9LevelStars;
    public int E1M10LevelStars;

    /// <summary>
    /// Horde and titan completion values per mission, kept as ints. SaveHordeProgress and
    /// SaveTitanProgress each write only their own ten.
    /// </summary>
    [Header("Episode 1 - SPECIAL OPS")]
    public int E1M1HordeComplete;
    public int E1M1TitanComplete;
    public int E1M2HordeComplete;
    public int E1M2TitanComplete;
    public int E1M3HordeComplete;
    public int E1M3TitanComplete;
    public int E1M4HordeComplete;
    public int E1M4TitanComplete;
    public int E1M5HordeComplete;
    public int E1M5TitanComplete;
    public int E1M6HordeComplete;
    public int E1M6TitanComplete;
    public int E1M7HordeComplete;
    public int E1M7TitanComplete;
    public int E1M8HordeComplete;
    public int E1M8TitanComplete;
    public int E1M9HordeComplete;
    public int E1M9TitanComplete;
    public int E1M10HordeComplete;
    public int E1M10TitanComplete;

    /// <summary>
    /// Boss event flag, stored in the file as SeActivoBossMap1 and written on its own by
    /// SaveTriggerEventsCampaing.
    /// </summary>
    [Header("Episode 1 - SPECIAL Events")]
    public bool seActivoBossMap1 = false;


    /// <summary>
    /// A duplicate is marked for destruction, but Destroy takes effect at the end of the frame, so
    /// LoadPlayerProgress still runs on it. The surviving Instance also reloads from the file each
    /// time it is re-enabled, discarding unsaved field changes. DontDestroyOnLoad keeps the first
    /// instance across scene loads.
    /// </summary>
    private void OnEnable()
    {
        if (Instance == null)
        {
            DontDestroyOnLoad(this.gameObject);
            Instance = this;
        }
        else if (Instance != this)
        {
            Destroy(this.gameObject);
        }

        LoadPlayerProgress();
    }

    #region LoadProgress
    /// <summary>
    /// Copies every stored value into the fields, replacing any unsaved in-memory changes.
    /// File.ReadAllText throws if the file is missing. JsonUtility leaves fields absent from the
    /// JSON at their defaults, 0 or false.
    /// </summary>
    public void LoadPlayerProgress() //Load
    {
        filePath = Application.streamingAssetsPath + "/PlayerProgress.json";
        jsonString = File.ReadAllText(filePath);
        // The local shares the nested type's name. The generic argument here names the type, and
        // later member accesses such as PlayerProgress.E1M1LevelStars read the deserialized local.
        PlayerProgress PlayerProgress = JsonUtility.FromJson<PlayerProgress>(jsonString);

        //campaing
        Episode1CurrentMission = PlayerProgress.Episode1CurrentMission;
        seActivoBossMap1 = PlayerProgress.SeActivoBossMap1;

        //Stars
        E1M1LevelStars = PlayerProgress.E1M1LevelStars;
        E1M2LevelStars = PlayerProgress.E1M2LevelStars;
        E1M3LevelStars = PlayerProgress.E1M3LevelStars;
        E1M4LevelStars = PlayerProgress.E1M4LevelStars;
        E1M5LevelStars = PlayerProgress.E1M5LevelStars;
        E1M6LevelStars = PlayerProgress.E1M6LevelStars;
        E1M7LevelStars = PlayerProgress.E1M7LevelStars;
        E1M8LevelStars = PlayerProgress.E1M8LevelStars;
        E1M9LevelStars = PlayerProgress.E1M9LevelStars;
        E1M10LevelStars = PlayerProgress.E1M10LevelStars;

        //Special Event
        E1M1HordeComplete = PlayerProgress.E1M1HordeComplete;
        E1M1TitanComplete = PlayerProgress.E1M1TitanComplete;
        E1M2HordeComplete = PlayerProgress.E1M2HordeComplete;
        E1M2TitanComplete = PlayerProgress.E1M2TitanComplete;
        E1M3HordeComplete = PlayerProgress.E1M3HordeComplete;
        E1M3TitanComplete = PlayerProgress.E1M3TitanComplete;
        E1M4HordeComplete = PlayerProgress.E1M4HordeComplete;
        E1M4TitanComplete = PlayerProgress.E1M4TitanComplete;
        E1M5HordeComplete = PlayerProgress.E1M5HordeComplete;
        E1M5TitanComplete = PlayerProgress.E1M5TitanComplete;
        E1M6HordeComplete = PlayerProgress.E1M6HordeComplete;
        E1M6TitanComplete = PlayerProgress.E1M6TitanComplete;
        E1M7HordeComplete = PlayerProgress.E1M7HordeComplete;
        E1M7TitanComplete = PlayerProgress.E1M7TitanComplete;
        E1M8HordeComplete = PlayerProgress.E1M8HordeComplete;
        E1M8TitanComplete = PlayerProgress.E1M8TitanComplete;
        E1M9HordeComplete = PlayerProgress.E1M9HordeComplete;
        E1M9TitanComplete = PlayerProgress.E1M9TitanComplete;
        E1M10HordeComplete = PlayerProgress.E1M10HordeComplete;
        E1M10TitanComplete = PlayerProgress.E1M10TitanComplete;

        //Survival Waves
        E1S1Waves = PlayerProgress.E1S1Waves;
        E1S2Waves = PlayerProgress.E1S2Waves;

        Debug.Log("Player progres Loaded");
    }

    /// <summary>
    /// Read-modify-write: only Episode1CurrentMission changes on disk. Stars, flags and waves in
    /// the file stay as stored even if the fields hold newer values.
    /// </summary>
    public void SavePlayerProgressCampaing() //Save
    {
        filePath = Application.streamingAssetsPath + "/PlayerProgress.json";
        jsonString = File.ReadAllText(filePath);
        PlayerProgress PlayerProgress = JsonUtility.FromJson<PlayerProgress>(jsonString);

        //save Current missions
        PlayerProgress.Episode1CurrentMission = Episode1CurrentMission;

        jsonString = JsonUtility.ToJson(PlayerProgress);
        File.WriteAllText(filePath, jsonString);

        Debug.Log("Campaing progres Saved");
    }

    /// <summary>
    /// Writes the ten star fields over the stored ones; every other stored value is written back
    /// unchanged.
    /// </summary>
    public void SaveStarsProgressDebug() //Save
    {
        filePath = Application.streamingAssetsPath + "/PlayerProgress.json";
        jsonString = File.ReadAllText(filePath);
        PlayerProgress PlayerProgress = JsonUtility.FromJson<PlayerProgress>(jsonString);

        //Save Stars progress
        PlayerProgress.E1M1LevelStars = E1M1LevelStars;
        PlayerProgress.E1M2LevelStars = E1M2LevelStars;
        PlayerProgress.E1M3LevelStars = E1M3LevelStars;
        PlayerProgress.E1M4LevelStars = E1M4LevelStars;
        PlayerProgress.E1M5LevelStars = E1M5LevelStars;
        PlayerProgress.E1M6LevelStars = E1M6LevelStars;
        PlayerProgress.E1M7LevelStars = E1M7LevelStars;
        PlayerProgress.E1M8LevelStars = E1M8LevelStars;
        PlayerProgress.E1M9LevelStars = E1M9LevelStars;
        PlayerProgress.E1M10LevelStars = E1M10LevelStars;
        
        jsonString = JsonUtility.ToJson(PlayerProgress);
        File.WriteAllText(filePath, jsonString);

        Debug.Log("Player progres STARS Saved");
    }

    /// <summary>
    /// Writes the ten Horde values only; the Titan values on disk change only through
    /// SaveTitanProgress or the reset.
    /// </summary>
    public void SaveHordeProgress() //Save
    {
        filePath = Application.streamingAssetsPath + "/PlayerProgress.json";
        jsonString = File.ReadAllText(filePath);
        PlayerProgress PlayerProgress = JsonUtility.FromJson<PlayerProgress>(jsonString);

        //Save Special Event progress
        PlayerProgress.E1M1HordeComplete = E1M1HordeComplete;
        PlayerProgress.E1M2HordeComplete = E1M2HordeComplete;
        PlayerProgress.E1M3HordeComplete = E1M3HordeComplete;
        PlayerProgress.E1M4HordeComplete = E1M4HordeComplete;
        PlayerProgress.E1M5HordeComplete = E1M5HordeComplete;
        PlayerProgress.E1M6HordeComplete = E1M6HordeComplete;
        PlayerProgress.E1M7HordeComplete = E1M7HordeComplete;
        PlayerProgress.E1M8HordeComplete = E1M8HordeComplete;
        PlayerProgress.E1M9HordeComplete = E1M9HordeComplete;
        PlayerProgress.E1M10HordeComplete = E1M10HordeComplete;

        jsonString = JsonUtility.ToJson(PlayerProgress);
        File.WriteAllText(filePath, jsonString);
    }

    /// <summary>
    /// Same read-modify-write pattern, for the ten Titan values.
    /// </summary>
    public void SaveTitanProgress() //Save
    {
        filePath = Application.streamingAssetsPath + "/PlayerProgress.json";
        jsonString = File.ReadAllText(filePath);
        PlayerProgress PlayerProgress = JsonUtility.FromJson<PlayerProgress>(jsonString);

        //Save Special Event progress
        PlayerProgress.E1M1TitanComplete = E1M1TitanComplete;
        PlayerProgress.E1M2TitanComplete = E1M2TitanComplete;
        PlayerProgress.E1M3TitanComplete = E1M3TitanComplete;
        PlayerProgress.E1M4TitanComplete = E1M4TitanComplete;
        PlayerProgress.E1M5TitanComplete = E1M5TitanComplete;
        PlayerProgress.E1M6TitanComplete = E1M6TitanComplete;
        PlayerProgress.E1M7TitanComplete = E1M7TitanComplete;
        PlayerProgress.E1M8TitanComplete = E1M8TitanComplete;
        PlayerProgress.E1M9TitanComplete = E1M9TitanComplete;
        PlayerProgress.E1M10TitanComplete = E1M10TitanComplete;

        jsonString = JsonUtility.ToJson(PlayerProgress);
        File.WriteAllText(filePath, jsonString);
    }

    /// <summary>
    /// Writes both survival wave counts and nothing else.
    /// </summary>
    public void SaveSurvivalProgress() //Save
    {
        filePath = Application.streamingAssetsPath + "/PlayerProgress.json";
        jsonString = File.ReadAllText(filePath);
        PlayerProgress PlayerProgress = JsonUtility.FromJson<PlayerProgress>(jsonString);

        PlayerProgress.E1S1Waves = E1S1Waves;
        PlayerProgress.E1S2Waves = E1S2Waves;

        jsonString = JsonUtility.ToJson(PlayerProgress);
        File.WriteAllText(filePath, jsonString);
    }

    /// <summary>
    /// Zeroes every stored counter and clears the boss flag in the file, then reloads so the fields
    /// match what was written.
    /// </summary>
    public void resetPlayerProgress() // Reset Prograss
    {
        filePath = Application.streamingAssetsPath + "/PlayerProgress.json";
        jsonString = File.ReadAllText(filePath);
        PlayerProgress PlayerProgress = JsonUtility.FromJson<PlayerProgress>(jsonString);

        //ResetCampaing
        PlayerProgress.Episode1CurrentMission = 0;

        //Reset Stars
        PlayerProgress.E1M1LevelStars = 0;
        PlayerProgress.E1M2LevelStars = 0;
        PlayerProgress.E1M3LevelStars = 0;
        PlayerProgress.E1M4LevelStars = 0;
        PlayerProgress.E1M5LevelStars = 0;
        PlayerProgress.E1M6LevelStars = 0;
        PlayerProgress.E1M7LevelStars = 0;
        PlayerProgress.E1M8LevelStars = 0;
        PlayerProgress.E1M9LevelStars = 0;
        PlayerProgress.E1M10LevelStars = 0;

        //Reset Special Event
        PlayerProgress.E1M1HordeComplete = 0;
        PlayerProgress.E1M2HordeComplete = 0;
        PlayerProgress.E1M3HordeComplete = 0;
        PlayerProgress.E1M4HordeComplete = 0;
        PlayerProgress.E1M5HordeComplete = 0;
        PlayerProgress.E1M6HordeComplete = 0;
        PlayerProgress.E1M7HordeComplete = 0;
        PlayerProgress.E1M8HordeComplete = 0;
        PlayerProgress.E1M9HordeComplete = 0;
        PlayerProgress.E1M10HordeComplete = 0;
        PlayerProgress.E1M1TitanComplete = 0;
        PlayerProgress.E1M2TitanComplete = 0;
        PlayerProgress.E1M3TitanComplete = 0;
        PlayerProgress.E1M4TitanComplete = 0;
        PlayerProgress.E1M5TitanComplete = 0;
        PlayerProgress.E1M6TitanComplete = 0;
        PlayerProgress.E1M7TitanComplete = 0;
        PlayerProgress.E1M8TitanComplete = 0;
        PlayerProgress.E1M9TitanComplete = 0;
        PlayerProgress.E1M10TitanComplete = 0;

        //Reset Survival Waves
        PlayerProgress.E1S1Waves = 0;
        PlayerProgress.E1S2Waves = 0;

        //Reset Special Events
        PlayerProgress.SeActivoBossMap1 = false;

        // The write must come before LoadPlayerProgress; in the other order the old values would
        // be read back into the fields.
        jsonString = JsonUtility.ToJson(PlayerProgress);
        File.WriteAllText(filePath, jsonString);
        LoadPlayerProgress();

        Debug.Log("Player progres Reset");
    }

    /// <summary>
    /// Saves only the boss flag; it logs the same text as SavePlayerProgressCampaing.
    /// </summary>
    public void SaveTriggerEventsCampaing() //Save
    {
        filePath = Application.streamingAssetsPath + "/PlayerProgress.json";
        jsonString = File.ReadAllText(filePath);
        PlayerProgress PlayerProgress = JsonUtility.FromJson<PlayerProgress>(jsonString);

        //save Special Events
        PlayerProgress.SeActivoBossMap1 = seActivoBossMap1;

        jsonString = JsonUtility.ToJson(PlayerProgress);
        File.WriteAllText(filePath, jsonString);

        Debug.Log("Campaing progres Saved");
    }
    #endregion

    /// <summary>
    /// Shape of PlayerProgress.json. JsonUtility maps JSON keys to these field names, so a rename
    /// here drops the stored value to its default on the next load. A new field also needs copying
    /// in LoadPlayerProgress and in a Save method to reach the LevelManager fields.
    /// </summary>
    [Serializable]
    public class PlayerProgress
    {
        public int Episode1CurrentMission;

        public int E1M1LevelStars;
        public int E1M2LevelStars;
        public int E1M3LevelStars;
        public int E1M4LevelStars;
        public int E1M5LevelStars;
        public int E1M6LevelStars;
        public int E1M7LevelStars;
        public int E1M8LevelStars;
        public int E1M9LevelStars;
        public int E1M10LevelStars;

        public int E1M1HordeComplete;
        public int E1M1TitanComplete;
        public int E1M2HordeComplete;
        public int E1M2TitanComplete;
        public int E1M3HordeComplete;
        public int E1M3TitanComplete;
        public int E1M4HordeComplete;
        public int E1M4TitanComplete;
        public int E1M5HordeComplete;
        public int E1M5TitanComplete;
        public int E1M6HordeComplete;
        public int E1M6TitanComplete;
        public int E1M7HordeComplete;
        public int E1M7TitanComplete;
        public int E1M8HordeComplete;
        public int E1M8TitanComplete;
        public int E1M9HordeComplete;
        public int E1M9TitanComplete;
        public int E1M10HordeComplete;
        public int E1M10TitanComplete;

        public int E1S1Waves;
        public int E1S2Waves;

        /// <summary>
        /// Capitalized here but seActivoBossMap1 on LevelManager; the load and save methods copy
        /// between the two by hand.
        /// </summary>
        public bool SeActivoBossMap1 = false;
    }
}
