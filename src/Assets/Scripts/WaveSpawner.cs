/*
 * Runs a level's waves in order. A countdown starts each wave, and a coroutine spawns its enemies
 * from the object pool at a fixed rate. The level is won once the last wave has finished spawning
 * and the shared EnemiesAlive count is zero or less. It also updates the countdown and enemy
 * labels, and drives a skip button that pays money in proportion to the time skipped.
 */
using UnityEngine;
using System.Collections;
using UnityEngine.UI;

public class WaveSpawner : MonoBehaviour {

    /// <summary>
    /// This is static so other scripts can change it. Start sets it back to zero so a count from a
    /// previous level does not carry over.
    /// </summary>
    public static int EnemiesAlive = 0;

    public Wave[] waves;
    public Transform spawnPoint;
    int waveIndex = 0;
    bool isSpawning;

    [Header("Steup")]
    public Text waveCountdownText;
    public Text enemiesAliveText;
    int amountToPaid;
    public Button NextWave;
    public Text nextWaveMoney;
    public GameManager gameManager;

    public float timeBetweenWaves = 5f;
    float countdown = 5f;
    public int maxPaid = 500;

    void Start()
    {
        EnemiesAlive = 0;
        NextWave.interactable = false;
    }

    void Update()
    {
        if (waveIndex >= waves.Length && EnemiesAlive <= 0)
        {
            Debug.Log("LevelWON!");
            gameManager.WinLevel();
            this.enabled = false;
        }

        // isSpawning stops a new wave from starting while one is spawning. The countdown is reset
        // only when a wave begins, so if it runs out mid-wave, the next wave waits until the
        // current one finishes.
        if (countdown <= 0f && waveIndex < waves.Length && !isSpawning)
        {
            StartCoroutine(SpawnWave());
            countdown = timeBetweenWaves;
        }

        if (waveIndex < waves.Length)
        {
            countdown -= Time.deltaTime;
        }

        // The skip button shows only while 10 to 0.2 s remain, so it is hidden in the final 0.2 s
        // and after the countdown hits zero.
        if (countdown <= 10f && countdown >= 0.2f)
        {
            NextWave.interactable = true;
            NextWave.gameObject.SetActive(true);
        }
        else
        {
            NextWave.interactable = false;
            NextWave.gameObject.SetActive(false);
        }

        countdown = Mathf.Clamp(countdown, 0f, Mathf.Infinity);
        // "{00:00}" formats argument 0 as at least two digits with no decimals, so 4.6 s shows as
        // "05".
        waveCountdownText.text = string.Format("{00:00}", countdown);
        enemiesAliveText.text = EnemiesAlive.ToString();

        // The payout uses this frame's countdown. For example, maxPaid 500 with 3.2 s left pays
        // 1600.
        amountToPaid = Mathf.RoundToInt(maxPaid * countdown);
        nextWaveMoney.text = "$ " + amountToPaid.ToString();
    }

    public void SkipWaveButton()
    {
        // Setting 0.2 keeps the spawn check from firing this frame. The next Update takes the
        // countdown below 0.2, hides the button and clamps it to 0. The frame after that starts
        // the wave if none is spawning.
        countdown = 0.2f;
        PlayerStats.Money += amountToPaid;
    }

    IEnumerator SpawnWave()
    {
        isSpawning = true;
        PlayerStats.Rounds++;

        Wave wave = waves[waveIndex];

        for (int i = 0; i < wave.count; i++)
        {
            SpawnEnemy(wave.enemyPrefab.name);
            // rate is spawns per second, so a rate of 2 waits 0.5 s between enemies.
            yield return new WaitForSeconds(1f / wave.rate);
        }

        // The index moves on only after every enemy of the wave is spawned, so the win check
        // cannot pass while the last wave is still spawning.
        waveIndex++;
        isSpawning = false;
    }

    void SpawnEnemy(string name)
    {
        Wave currentWave = waves[waveIndex];
        // The pool is keyed by the prefab's name. A null result only logs, and the wave goes on.
        GameObject enemy = ObjectPooler.SharedInstance.GetPooledObject(name);
        if (enemy != null)
        {
            enemy.transform.position = spawnPoint.position;
            enemy.transform.rotation = spawnPoint.rotation;
            enemy.SetActive(true);
        }
        else
        {
            Debug.Log("Spawn Enemy NULL " + currentWave.enemyPrefab.name + " + " + name);
        }
    }
}
