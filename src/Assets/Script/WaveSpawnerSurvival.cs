/*
 * Runs survival mode: it spawns waves of pooled enemies along a vertical line, with more enemies
 * and shorter gaps as the wave index grows, and decides when the level is won. Randomizer supplies
 * each wave's enemy count, spawn interval and weighted enemy choice. SpawnWave coroutines use
 * these values and call SpawnEnemy, which asks ObjectPooler for a copy. Update counts down between
 * waves, prices an early start, and calls GameManager.WinLevel either when the timer runs out or
 * when the target wave is cleared.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

[System.Serializable]
public class EnemyType
{
    public string name;
    public GameObject enemy;
    public int waveStart;
    public float weight;

}

public class Randomizer {

    public static float GetSpeedMultiplier(float x)
    {
        return x;
    }

    /// <summary>
    /// Example: wave 0 gives 8 / (0 + 2 + 0) = 4 seconds; wave 3 gives x = 2 and 8 / (2.30 + 2 +
    /// 0.91) ≈ 1.54 seconds.
    /// </summary>
    public static float GetSpawnInterval(float x)
    {
        x = x / 1.5f;

        return 1 / (Mathf.Pow(x, 1.2f) + 2 + Mathf.Sin(x)) * 8;
    }

    /// <summary>
    /// Example: wave 0 gives 5 enemies; wave 3 gives x = 5, and 6.90 + 5 - 0.96 ≈ 10.94, which is
    /// truncated to 10.
    /// </summary>
    public static int GetEnemyCount(float x)
    {
        x = x / 0.6f;

        return (int)(Mathf.Pow(x,1.2f)+5+Mathf.Sin(x));
    }

    /// <summary>
    /// Picks an index with a chance proportional to its weight; the list needs at least one entry
    /// because types[0] is read. With weights 1 and 3 the total is 4: a roll up to 1 gives index 0,
    /// and any higher roll gives index 1.
    /// </summary>
    public static int GetWeightedIndex(List<EnemyType> types)
    {
        float totalWeight = 0;
        foreach (EnemyType v in types)
        {
            totalWeight = totalWeight + v.weight;
        }

        float random = Random.value * totalWeight;

        int result = 0;
        float sum = types[0].weight;
        while(random > sum && result < types.Count - 1)
        {
            result = result + 1;
            sum = sum + types[result].weight;
        }

        return result;
    }
}

public class WaveSpawnerSurvival : MonoBehaviour {

    public static WaveSpawnerSurvival Instance = null;
    public EnemyType[] enemyTypes;
    public static int EnemiesAlive;
    public int waveScore = -1;
    public static int waveIndex;
    public Text waveCountdownText;
    public Text enemiesAliveText;
    public int startWave;

    public float timeBetweenWaves = 5f;

    public int maxPaid = 500;

    public float yMinSpawnPos = -5f;
    public float yMaxSpawnPos = 5f;
    public float xSpawnPos = -10f;

    private float countdown = 5f;
    private int amountToPaid;

    public Button NextWave;
    public Text nextWaveMoney;

    //Fin de juego
    public bool waveWin;
    public int waveWinNumber;
    public float Timer = 300f;
    public bool isTimeToWin = false;
    public Text TimerText;
    public GameManager gameManager;
    private bool stopSpawn = false;
    /// <summary>
    /// Counts SpawnWave coroutines still releasing enemies, so that a win is not declared while a
    /// wave is only partly out.
    /// </summary>
    private int wavesSpawning; //Waves whose enemies are still coming out

    void Start()
    {
        waveIndex = startWave;
        EnemiesAlive = 0;
        StartCoroutine(SpawnWave());
    }

    private void OnEnable()
    {
        if (Instance == null)
        {
            Instance = this;
        }
    }

    public void StartNextWave()
    {
        StartCoroutine(SpawnWave());
    }

    //Wait Timer complete for wave ends
    void Update()
    {

        Timer -= Time.deltaTime;

        if (TimerText != null)
        {
            TimerText.text = string.Format("{00:00}", Timer);
        }

        //Won Game
        if (Timer < 0f && isTimeToWin == true && Timer <= 0)
        {
            gameManager.WinLevel();
            isTimeToWin = false;
            Debug.Log("WON");
        }

        //Won Wave Survival
        if (waveWin == true && waveWinNumber == WaveSpawnerSurvival.waveIndex && WaveSpawnerSurvival.EnemiesAlive == 0 && wavesSpawning == 0)
        {
            gameManager.WinLevel();
            waveWin = false;
            Debug.Log("WON WAVE");
        }

        // Reaching waveWinNumber stops automatic spawning, which lets the alive count fall to zero
        // for the wave-win check above.
        if (waveWin == true && waveWinNumber == WaveSpawnerSurvival.waveIndex && stopSpawn == false)
        {
            Debug.Log("STOP WAVE");
            stopSpawn = true;
        }

        // Spawning is checked before the decrement and clamp, so countdown rests at 0 for one
        // frame and the next wave starts on the following frame.
        if (countdown <= 0f && stopSpawn == false)
        {
            StartCoroutine(SpawnWave());
            countdown = timeBetweenWaves;
        }

        countdown -= Time.deltaTime;
        countdown = Mathf.Clamp(countdown, 0f, Mathf.Infinity);

        waveCountdownText.text = string.Format("{00:00}", countdown);
        enemiesAliveText.text = EnemiesAlive.ToString();

        //Update de la oleada para el dinero del jugador.
        amountToPaid = Mathf.RoundToInt(maxPaid * countdown);
        // The early-start bonus shrinks as the countdown runs down: with maxPaid 500 and 4.2
        // seconds left, it is 2100.
        nextWaveMoney.text = "$ " + amountToPaid.ToString();

        if (countdown <= 15f && countdown >= 0.2f)
        {
            NextWave.interactable = true;
            NextWave.gameObject.SetActive(true);
        }
        else
        {
            NextWave.interactable = false;
            NextWave.gameObject.SetActive(false);
        }

    }

    /// <summary>
    /// Starting early pays the current bonus, starts a wave at once and restarts the countdown.
    /// </summary>
    public void skipWave()
    {
        StartCoroutine(SpawnWave());
        PlayerStats.Money = PlayerStats.Money + amountToPaid;
        countdown = timeBetweenWaves;
    }

    /// <summary>
    /// Reads the count and interval for the current waveIndex, then advances it before spawning, so
    /// enemy types are filtered against the next index. Each enemy then waits a random 0.5 to 2
    /// times the interval.
    /// </summary>
    IEnumerator SpawnWave()
    {
        wavesSpawning++;
        PlayerStats.Rounds++;

        int enemyCount = Randomizer.GetEnemyCount(waveIndex);
        float spawnInterval = Randomizer.GetSpawnInterval(waveIndex);

        Debug.Log("Spawning wave " + waveIndex + " - Count: " + enemyCount + " - Interval: " + spawnInterval + "Round" + PlayerStats.Rounds);

        waveIndex++;

        waveScore++;

        while (enemyCount > 0)
        {
            SpawnEnemy();
            enemyCount--;

            yield return new WaitForSeconds(UnityEngine.Random.Range(spawnInterval * 0.5f, spawnInterval * 2));
        }
        wavesSpawning--;

    }

    void SpawnEnemy()
    {
        List<EnemyType> spawnableTypes = GetSpawnableTypes();

        int index = Randomizer.GetWeightedIndex(spawnableTypes);

        GameObject obj = ObjectPooler.SharedInstance.GetPooledObject((spawnableTypes[index].enemy).name);

        // A null result means the pool had no free copy and could not grow; that enemy is skipped
        // but is still counted off.
        if (obj != null)
        {
            obj.transform.position = GetSpawnPosition();
            obj.transform.rotation = Quaternion.identity;
            obj.SetActive(true);
        }
    }

    Vector2 GetSpawnPosition()
    {
        return new Vector2(xSpawnPos, UnityEngine.Random.Range(yMinSpawnPos, yMaxSpawnPos));
    }

    List<EnemyType> GetSpawnableTypes()
    {
        List<EnemyType> types = new List<EnemyType>();

        foreach (EnemyType v in enemyTypes)
        {
            if (v.waveStart <= waveIndex)
            {
                types.Add(v);
            }
        }
    
        return types;
    }

    void OnDrawGizmosSelected()
    {
        Gizmos.DrawLine(new Vector3(xSpawnPos, yMinSpawnPos), new Vector3(xSpawnPos, yMaxSpawnPos));
    }
}
