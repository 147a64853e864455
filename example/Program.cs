// The host's part: builds the objects of a campaign level scene in code, as Unity would load them,
// wires their fields as the scene's inspector would, and plays the level on the engine stand-in.
using System;
using System.Collections.Generic;
using System.IO;
using UnityEngine;
using UnityEngine.UI;

static class Program
{
    // Scene objects are built inactive and wired, then woken in order, as a loaded scene is.
    static readonly List<GameObject> scene = new List<GameObject>();

    /// <summary>
    /// Every object starts inactive so that its components and the field values set after this call
    /// are in place before the loop at the end of Main activates it; x is its only coordinate, and
    /// a tag is set only when one is given.
    /// </summary>
    static GameObject Make(string name, float x = 0f, string tag = null, bool active = true)
    {
        GameObject go = new GameObject(name);
        go.SetActive(false);
        go.transform.position = new Vector3(x, 0f, 0f);
        if (tag != null) go.tag = tag;
        // Leaving an object off the list keeps it inactive: the end screens and stars rely on
        // this, so after the run their activeSelf shows only what the level switched on.
        if (active) scene.Add(go);
        return go;
    }

    static Text MakeText(string name) => Make(name).AddComponent<Text>();

    /// <summary>
    /// Prefabs are not put on the scene list, so the wake-up loop never activates them; a tag given
    /// here is set on the prefab itself.
    /// </summary>
    static GameObject MakePrefab(string name, string tag = null)
    {
        GameObject prefab = Engine.Prefab(name);
        if (tag != null) prefab.tag = tag;
        return prefab;
    }

    static void Main()
    {
        // A new game: the shipped data, copied so the run leaves it as it is.
        string data = Path.Combine(Path.GetTempPath(), "MedievalTD-example");
        Directory.CreateDirectory(data);
        // Files left in the temporary folder by an earlier run are overwritten, so each run starts
        // from the shipped data rather than from the previous run's saves; code that reads
        // Application.streamingAssetsPath is then pointed at the copy.
        foreach (string file in Directory.GetFiles(Path.Combine(AppContext.BaseDirectory, "StreamingAssets")))
            File.Copy(file, Path.Combine(data, Path.GetFileName(file)), true);
        Application.streamingAssetsPath = data;
        Application.logMessageReceived += (message, stack, type) =>
        {
            // Ordinary logs and warnings are dropped, so only errors, asserts and exceptions reach
            // the console; AudioManager.Play's missing-sound warnings, for one, are not printed.
            if (type != LogType.Log && type != LogType.Warning) Console.WriteLine($"  [{type}] {message}");
        };
        // A fixed seed makes every Random draw, such as the volume and pitch jitter in
        // AudioManager.Play, repeat from run to run.
        UnityEngine.Random.InitState(1);

        // Managers kept across scenes.
        Make("userData").AddComponent<userData>();
        Make("LevelManager").AddComponent<LevelManager>();
        Make("TechStatus").AddComponent<ChequeoDeMejorasCompradas>();
        AudioManager audio = Make("AudioManager").AddComponent<AudioManager>();
        // KaijuDeath is the name the kaiju prefab's AudioDeathName uses below; no clip, volume or
        // pitch is set on any of these sounds.
        audio.sounds = new[] { new Sound { name = "KaijuDeath" }, new Sound { name = "GatillingShoot" }, new Sound { name = "ReoadingMechs" } };

        Make("Main Camera", 0f, "MainCamera").AddComponent<Camera>().orthographicSize = 60f;
        GameObject gm = Make("GM", 0f, "GM");
        gm.AddComponent<GameMaster>();
        gm.AddComponent<CameraShake>();

        Collider2D baseCollider = Make("Base", -5f, "Base").AddComponent<Collider2D>();
        baseCollider.isTrigger = true;
        baseCollider.radius = 5f;
        baseCollider.gameObject.AddComponent<Base>();

        // Prefabs: a kaiju, its corpses and hit FX, and the KAPPA's bullet.
        GameObject enemy = MakePrefab("Kaiju", "Enemy");
        enemy.AddComponent<Animator>();
        enemy.AddComponent<SpriteRenderer>();
        enemy.AddComponent<Collider2D>();
        EnemyAI ai = enemy.AddComponent<EnemyAI>();
        ai.startHealth = 300f;
        ai.meleeDamage = 10f;
        ai.fireRate = 1f;
        ai.Mass = 10f;
        ai.inGameValue = 40f;
        ai.minGoldPay = 1;
        ai.maxGoldPay = 4;
        ai.AudioDeathName = "KaijuDeath";
        // The health bar is an Image on the prefab itself; Instantiate's field copy remaps
        // references into the copied hierarchy, so each copy's heathbar points at its own Image.
        ai.heathbar = enemy.AddComponent<Image>();
        ai.DeathSprite = new[] { MakePrefab("Corpse1"), MakePrefab("Corpse2"), MakePrefab("Corpse3") };
        ai.hitFX = MakePrefab("HitFX");

        GameObject bullet = MakePrefab("Bullet");
        bullet.AddComponent<Bullet>().impactEffect = MakePrefab("Impact");

        ObjectPooler pooler = Make("ObjectPooler").AddComponent<ObjectPooler>();
        pooler.itemsToPool.Add(new ObjectPoolItem { objectToPool = enemy, amountToPool = 4, shouldExpand = true });
        pooler.itemsToPool.Add(new ObjectPoolItem { objectToPool = bullet, amountToPool = 5, shouldExpand = true });

        // The defence: one KAPPA mech.
        GameObject kappa = Make("KAPPA", 0f);
        kappa.AddComponent<Animator>();
        Turret turret = kappa.AddComponent<Turret>();
        turret.Nombre = "KAPPA";
        turret.bulletPrefabMk0 = bullet;
        turret.firePoint = kappa.transform;

        // Level rules: the end screens, stats and waves.
        GameManager manager = Make("GameManager").AddComponent<GameManager>();
        manager.isCampaingLevel = true;
        manager.CampaingLevel = 1;
        // The end screens and stars are made with active false so that they stay hidden; their
        // activeSelf is read after the run to tell a win from a loss and to count the stars.
        manager.completeLevelUI = Make("CompleteLevelUI", active: false);
        manager.gameOverUI = Make("GameOverUI", active: false);
        manager.Star1 = Make("Star1", active: false);
        manager.Star2 = Make("Star2", active: false);
        manager.Star3 = Make("Star3", active: false);
        manager.GoldFinalTextWIN = MakeText("GoldWin");
        manager.StarsFinalTextWIN = MakeText("StarsWin");
        manager.killCountFinalTextWIN = MakeText("KillsWin");
        manager.GoldFinalTextLOSE = MakeText("GoldLose");
        manager.StarsFinalTextLOSE = MakeText("StarsLose");
        manager.killCountFinalTextLOSE = MakeText("KillsLose");

        Make("PlayerStats").AddComponent<PlayerStats>();
        UIStats ui = Make("UIStats").AddComponent<UIStats>();
        ui.moneyText = MakeText("Money");
        ui.moneyDisplayText = MakeText("MoneyDisplay");
        ui.BaseHpText = MakeText("BaseHP");
        ui.BaseShieldText = MakeText("BaseShield");

        WaveSpawner spawner = Make("WaveSpawner").AddComponent<WaveSpawner>();
        spawner.waves = new[]
        {
            new Wave { name = "Scouts", enemyPrefab = enemy, count = 2, rate = 0.5f },
            new Wave { name = "Pack", enemyPrefab = enemy, count = 4, rate = 1f },
            new Wave { name = "Horde", enemyPrefab = enemy, count = 5, rate = 2f },
        };
        spawner.spawnPoint = Make("SpawnPoint", 70f).transform;
        spawner.waveCountdownText = MakeText("Countdown");
        spawner.enemiesAliveText = MakeText("EnemiesAlive");
        spawner.NextWave = Make("NextWaveButton").AddComponent<Button>();
        spawner.nextWaveMoney = MakeText("NextWaveMoney");
        spawner.gameManager = manager;
        spawner.timeBetweenWaves = 12f;

        // All wiring is finished before anything wakes, and objects are activated in the order
        // they were made, so the managers come first.
        foreach (GameObject go in scene) go.SetActive(true);

        Console.WriteLine("Campaign level 1: KAPPA holds the base against 3 waves of kaiju.");
        int rounds = 0, kills = 0;
        // Each pass simulates one second. The run stops at 300 s or as soon as
        // GameManager.GameIsOver is set, and a line is printed only when the wave number or the
        // kill count changed during that second.
        for (int second = 1; second <= 300 && !GameManager.GameIsOver; second++)
        {
            Engine.Run(1f);
            if (PlayerStats.Rounds != rounds || GameManager.killCount != kills)
            {
                rounds = PlayerStats.Rounds;
                kills = GameManager.killCount;
                Console.WriteLine($"{second,4}s  wave {rounds}  alive {spawner.enemiesAliveText.text,2}  kills {kills,2}  "
                    + $"{ui.moneyText.text,-6} {ui.BaseShieldText.text}  {ui.BaseHpText.text}");
            }
        }
        // One more simulated second runs before the end-screen state is read, whichever way the
        // loop ended.
        Engine.Run(1f);

        bool won = manager.completeLevelUI.activeSelf, lost = manager.gameOverUI.activeSelf;
        // If both screens are active, a win is reported; if neither is, the 300 s limit ran out
        // first.
        Console.WriteLine(won ? "LEVEL WON" : lost ? "LEVEL LOST" : "NO END after 300 s");
        Console.WriteLine($"Base HP {Base.BaseHP}, shield {Base.baseShield}; stars shown: "
            + $"{(manager.Star1.activeSelf ? 1 : 0) + (manager.Star2.activeSelf ? 1 : 0) + (manager.Star3.activeSelf ? 1 : 0)}");

        userData.Instance.LoadStats();
        Console.WriteLine($"Saved: stars {userData.stars}, gold {userData.Gold}, kill count {userData.killCount}, "
            + $"mission 1 stars {LevelManager.Instance.E1M1LevelStars}");
    }
}
