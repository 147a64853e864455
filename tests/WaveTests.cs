/*
 * Tests that build a level scene from the GameTest helpers, run it through simulated time with
 * Engine.Run and Engine.Frame, and check the counters, UI objects and saved files of campaign
 * waves, survival waves, the object pool and Boss1. Level must run before Campaign or Survival,
 * because both hand the spawner the manager that Level stored. Active and Kill read the pool that
 * Level stored. Static state such as PlayerStats.Rounds, the two EnemiesAlive counters and
 * Base.BaseHP lives beyond one object, so some tests reset a counter by hand before using it.
 */
using System;
using UnityEngine;
using UnityEngine.UI;
using Xunit;

// Campaign waves, survival waves, the object pool and the boss, played in a built level scene.
public class WaveTests : GameTest
{
    /// <summary>
    /// Set by Level and handed to every spawner, so a spawner built before Level would get null.
    /// </summary>
    GameManager manager;
    /// <summary>
    /// Set by Level; Active and Kill work only on its pooledObjects list.
    /// </summary>
    ObjectPooler pool;

    // The example's kaiju: 100 health, walking at 0.2, the inspector's attack and gold.
    static GameObject Kaiju(string name = "Kaiju") =>
        Kaiju(name, 100f, 0.2f, a => { a.meleeDamage = 5f; a.fireRate = 5f; a.minGoldPay = 0; a.maxGoldPay = 2; });

    // The kept managers, the base, the player's stats, the level's GameManager and the pool.
    void Level(bool survival, params (GameObject prefab, int amount, bool expand)[] items)
    {
        // The saved user data, progress, techs and the KaijuDeath sound are set up before the base
        // and the level objects.
        User(); Progress(); Techs(); Sounds("KaijuDeath");
        // The base sits at x = -5, left of every spawn point, so enemies walking left reach it.
        GameObject theBase = Make("Base", "Base", -5f);
        theBase.AddComponent<Collider2D>().isTrigger = true;
        theBase.AddComponent<Base>();
        Wake(theBase);
        Add<PlayerStats>();

        GameObject go = Make("GameManager");
        manager = go.AddComponent<GameManager>();
        // The two flags are set as opposites, so the manager treats the level as exactly one mode.
        manager.isCampaingLevel = !survival;
        manager.CampaingLevel = 1;
        manager.isSurvivialStage = survival;
        manager.SurvivalLevel = 1;
        // These objects are created here so that tests can read their activeSelf after a win or a
        // loss.
        manager.completeLevelUI = Make("CompleteLevelUI");
        manager.gameOverUI = Make("GameOverUI");
        manager.Star1 = Make("Star1"); manager.Star2 = Make("Star2"); manager.Star3 = Make("Star3");
        manager.GoldFinalTextWIN = Text(); manager.StarsFinalTextWIN = Text(); manager.killCountFinalTextWIN = Text();
        manager.GoldFinalTextLOSE = Text(); manager.StarsFinalTextLOSE = Text(); manager.killCountFinalTextLOSE = Text();
        // Woken only after every field is assigned.
        Wake(go);

        go = Make("ObjectPooler");
        pool = go.AddComponent<ObjectPooler>();
        // Each tuple becomes one ObjectPoolItem, in the order given; with (kaiju, 1, true) and
        // (ogre, 2, false) the pool holds 3 objects after the first frame.
        foreach (var item in items)
            pool.itemsToPool.Add(new ObjectPoolItem { objectToPool = item.prefab, amountToPool = item.amount, shouldExpand = item.expand });
        Wake(go);
    }

    WaveSpawner Campaign(float timeBetweenWaves, params Wave[] waves)
    {
        GameObject go = Make("WaveSpawner");
        WaveSpawner spawner = go.AddComponent<WaveSpawner>();
        spawner.waves = waves;
        // The spawn point is at (200, 3); the first test checks that spawned enemies stay between
        // x = 190 and 200 at y = 3.
        spawner.spawnPoint = Wake(Make("SpawnPoint", null, 200f, 3f)).transform;
        spawner.waveCountdownText = Text("Countdown");
        spawner.enemiesAliveText = Text("EnemiesAlive");
        // The skip button and its price text are read by the skip-wave tests.
        spawner.NextWave = Button("NextWave");
        spawner.nextWaveMoney = Text("NextWaveMoney");
        spawner.gameManager = manager;
        // Seconds between one wave and the next, separate from the 5 s countdown before the first
        // wave.
        spawner.timeBetweenWaves = timeBetweenWaves;
        Wake(go);
        return spawner;
    }

    WaveSpawnerSurvival Survival(params EnemyType[] types)
    {
        GameObject go = Make("WaveSpawnerSurvival");
        WaveSpawnerSurvival spawner = go.AddComponent<WaveSpawnerSurvival>();
        spawner.enemyTypes = types;
        // Survival enemies appear near x = 1000; the survival test checks that active ones are
        // past x = 970.
        spawner.xSpawnPos = 1000f;
        spawner.waveCountdownText = Text("Countdown");
        spawner.enemiesAliveText = Text("EnemiesAlive");
        spawner.NextWave = Button("NextWave");
        spawner.nextWaveMoney = Text("NextWaveMoney");
        spawner.TimerText = Text("Timer");
        spawner.gameManager = manager;
        Wake(go);
        return spawner;
    }

    /// <summary>
    /// Unity names each Instantiate copy after its prefab plus "(Clone)". Objects that are killed
    /// or gone back to the pool are inactive, so they are not counted.
    /// </summary>
    int Active(string name) => pool.pooledObjects.FindAll(o => o.activeSelf && o.name == name + "(Clone)").Count;

    void Kill(int howMany = int.MaxValue)
    {
        // The loop walks a copy of the list, so changes to pooledObjects during TakeDamage cannot
        // break the enumeration.
        foreach (GameObject o in pool.pooledObjects.ToArray())
        {
            EnemyAI ai = o.GetComponent<EnemyAI>();
            // 1e6 damage is far above the kaiju's 100 health. Inactive or already dead enemies are
            // skipped and do not use up howMany. With three alive, Kill(2) leaves one, and the
            // default kills all.
            if (howMany > 0 && o.activeSelf && ai != null && !ai.isDead) { ai.TakeDamage(1e6f); howMany--; }
        }
    }

    /// <summary>
    /// Drops the first two characters of the price text and parses the rest as an int; anything
    /// else left over throws.
    /// </summary>
    static int Paid(Text money) => int.Parse(money.text.Substring(2));

    [Fact]
    public void CampaignWaves_CountdownSpawnsPooledWavesAtSpawnPoint_WonWhenAllOutAndNoneAlive()
    {
        GameObject kaiju = Kaiju();
        Level(false, (kaiju, 2, true));
        WaveSpawner spawner = Campaign(3f,
            new Wave { name = "Scouts", enemyPrefab = kaiju, count = 2, rate = 10f },
            new Wave { name = "Pack", enemyPrefab = kaiju, count = 3, rate = 10f });

        // At 4.8 s the countdown already reads "00", but no wave has started and nothing is
        // active.
        Engine.Run(4.8f);
        Assert.Equal("00", spawner.waveCountdownText.text);
        Assert.Equal(0, PlayerStats.Rounds);
        Assert.Equal(0, Active("Kaiju"));

        Engine.Run(0.5f);   // the countdown of 5 s is over: the first wave comes out at the spawn point
        Assert.Equal(1, PlayerStats.Rounds);
        Assert.Equal(2, Active("Kaiju"));
        Assert.Equal("2", spawner.enemiesAliveText.text);
        foreach (GameObject o in pool.pooledObjects)
        {
            // Both pooled objects are active here, so each one must be near the spawn point.
            Assert.InRange(o.transform.position.x, 190f, 200f);
            Assert.Equal(3f, o.transform.position.y);
        }

        Kill();
        Engine.Run(1f);     // no enemy alive, but a wave is still to come
        Assert.Equal("0", spawner.enemiesAliveText.text);
        Assert.False(manager.completeLevelUI.activeSelf);

        // 1 s + 2.5 s = 3.5 s passes the 3 s timeBetweenWaves.
        Engine.Run(2.5f);   // timeBetweenWaves later: the second wave
        Assert.Equal(2, PlayerStats.Rounds);
        Assert.Equal(3, Active("Kaiju"));
        // Two of the three die, so one stays alive after the last wave is out.
        Kill(2);
        Engine.Run(1f);     // all waves out, one enemy alive
        Assert.Equal("1", spawner.enemiesAliveText.text);
        Assert.False(manager.completeLevelUI.activeSelf);

        Kill();
        Engine.Run(1f);
        // The win needs both conditions: every wave out and no enemy alive.
        Assert.True(manager.completeLevelUI.activeSelf);
        Assert.True(GameManager.GameIsOver);
        Assert.False(spawner.enabled);
        // The win, right after the last kill, saved every kill and its gold.
        userData.User01SaveData saved = Saved<userData.User01SaveData>("User01SaveData.json");
        // 5 kills are 2 from the first wave plus 3 from the second.
        Assert.Equal(5, saved.killCount);
        Assert.Equal(300f + GameManager.GoldToAdd, saved.Gold);
        AssertNoErrors();
    }

    [Fact]
    public void GrabonoidThatGrabsAWall_LeavesTheAliveCount_SoTheLastKillWins()
    {
        GameObject kaiju = Kaiju(), grab = Kaiju("Grabonoid");
        grab.GetComponent<EnemyAI>().isGrabonoid = true;
        Level(false, (kaiju, 2, true), (grab, 1, true));
        WaveSpawnerSurvival.EnemiesAlive = 0; // no survival spawner here to reset it
        GameObject cam = Make("Main Camera", "MainCamera");
        cam.AddComponent<Camera>();
        Wake(cam);
        GameObject gm = Make("GM", "GM");
        gm.AddComponent<GameMaster>();
        gm.AddComponent<CameraShake>();
        Wake(gm);
        // The wall stands at x = 190, on the path of enemies walking left from the spawn point at
        // 200. It is tagged DamageableObject and marked as a defence.
        GameObject wallGo = Make("Wall", "DamageableObject", 190f, 3f);
        wallGo.AddComponent<Collider2D>().isTrigger = true;
        DamageableObject wall = wallGo.AddComponent<DamageableObject>();
        wall.isDefence = true;
        wall.healthBar = wallGo.AddComponent<Image>();
        Wake(wallGo);
        Campaign(3f,
            new Wave { enemyPrefab = grab, count = 1, rate = 10f },
            new Wave { enemyPrefab = kaiju, count = 2, rate = 10f });

        Engine.Run(10f);    // the grabonoid walked into the wall, took it away and left; two kaiju came after it
        Assert.True(wall == null);
        Assert.Equal(0, Active("Grabonoid"));
        Assert.Equal(2, Active("Kaiju"));
        // Both static counters read 2, so the grabonoid that left counts in neither.
        Assert.Equal(2, WaveSpawner.EnemiesAlive);
        Assert.Equal(2, WaveSpawnerSurvival.EnemiesAlive);

        Kill();
        Engine.Run(1f);
        Assert.True(manager.completeLevelUI.activeSelf);
        AssertNoErrors();
    }

    [Fact]
    public void SkipWaveButton_ShownInLastTenSeconds_PaysMaxPaidTimesCountdown_StartsNextWave()
    {
        GameObject kaiju = Kaiju();
        Level(false, (kaiju, 2, true));
        // The second wave spawns at 0.25 per second, one enemy every 4 s, so its two enemies come
        // out over about 4 s.
        WaveSpawner spawner = Campaign(12f,
            new Wave { enemyPrefab = kaiju, count = 1, rate = 10f },
            new Wave { enemyPrefab = kaiju, count = 2, rate = 0.25f });
        // The button has no listener until one is added here.
        spawner.NextWave.onClick.AddListener(spawner.SkipWaveButton);

        Engine.Run(5.5f);   // first wave out, 12 s to the next one: no skip yet
        Assert.Equal(1, PlayerStats.Rounds);
        Assert.False(spawner.NextWave.gameObject.activeSelf);
        // 5.5 s + 2.5 s = 8 s, and the first wave came at about 5 s, so about 9 s of the 12 are
        // left, inside the last ten seconds.
        Engine.Run(2.5f);   // 9 s left
        Assert.True(spawner.NextWave.gameObject.activeSelf);
        Assert.True(spawner.NextWave.interactable);

        int paid = Paid(spawner.nextWaveMoney);
        // The price is 500 per second left: 9 s gives about 4500.
        Assert.InRange(paid, 500 * 8.9f, 500 * 9.1f);
        spawner.NextWave.onClick.Invoke();
        // The player starts this test with 500 and receives the shown price.
        Assert.Equal(500f + paid, PlayerStats.Money);

        Engine.Run(0.5f);   // the next wave comes at once
        Assert.Equal(2, PlayerStats.Rounds);
        Assert.Equal(2, Active("Kaiju"));
        Assert.Equal("2", spawner.enemiesAliveText.text);

        Engine.Run(2f);     // skipped again while that wave is still coming out: it comes once, and no wave after the last
        spawner.NextWave.onClick.Invoke();
        Engine.Run(8f);
        Assert.Equal(2, PlayerStats.Rounds);
        // The second wave gave 2 kaiju, the one before it 1, so 3 in all with none killed.
        Assert.Equal(3, Active("Kaiju"));
        AssertNoErrors();
    }

    [Fact]
    public void SurvivalWaves_GrowByWave_WeightedTypesUnlockedByWave_WonAtWaveNumber()
    {
        GameObject small = Kaiju("Small"), big = Kaiju("Big");
        // Both pools can grow, because the survival waves need far more than two of each.
        Level(true, (small, 2, true), (big, 2, true));
        WaveSpawnerSurvival spawner = Survival(
            new EnemyType { name = "Small", enemy = small, waveStart = 0, weight = 1f },
            new EnemyType { name = "Big", enemy = big, waveStart = 2, weight = 1000f });
        // With waveWin on, waves stop at waveWinNumber and the win waits for the last enemy.
        spawner.waveWin = true;
        spawner.waveWinNumber = 3;

        Engine.Run(4.9f);   // wave 0 from the start: only the small type is unlocked
        Assert.Equal(1, PlayerStats.Rounds);
        Assert.Equal(0, Active("Big"));
        Assert.True(Active("Small") >= 1);
        foreach (GameObject o in pool.pooledObjects)
            if (o.activeSelf) Assert.True(o.transform.position.x > 970f);

        Engine.Run(60f);    // waves 1 and 2 (the big type, weighing 1000 to 1, unlocked); none after waveWinNumber
        Assert.Equal(3, PlayerStats.Rounds);
        // Waves 0, 1 and 2 hold 5, 7 and 9 enemies, so each wave brings two more than the one
        // before: 21 in all.
        Assert.Equal(5 + 7 + 9, Active("Small") + Active("Big"));
        // Once unlocked at wave 2 or earlier, the 1000 to 1 weight makes nearly every pick big;
        // the test asks at least 16.
        Assert.True(Active("Big") >= 7 + 9);
        Assert.Equal("21", spawner.enemiesAliveText.text);
        Assert.False(manager.completeLevelUI.activeSelf);

        Kill();
        Engine.Run(1f);
        Assert.True(manager.completeLevelUI.activeSelf);
        AssertNoErrors();
    }

    [Fact]
    public void SurvivalWaveWin_WaitsUntilTheLastWaveIsAllOut()
    {
        GameObject kaiju = Kaiju();
        Level(true, (kaiju, 2, true));
        WaveSpawnerSurvival spawner = Survival(new EnemyType { enemy = kaiju, weight = 1f });
        spawner.waveWin = true;
        spawner.waveWinNumber = 1;

        Engine.Run(1f);     // the first of wave 0's five enemies, killed: four are still to come
        Kill();
        // One frame is enough for the manager to react; no win comes yet because wave 0 is not all
        // out.
        Engine.Frame();
        Assert.False(manager.completeLevelUI.activeSelf);
        // After 41 more seconds the other four enemies are out and alive, and the wave win number
        // of 1 stops any further wave.
        Engine.Run(41f);
        Assert.Equal("4", spawner.enemiesAliveText.text);
        Kill();
        Engine.Frame();
        Assert.True(manager.completeLevelUI.activeSelf);
        AssertNoErrors();
    }

    [Fact]
    public void SurvivalSkipWave_PaysAndSpawnsAtOnce_TimerWinsOnlyWhenTimeToWin()
    {
        GameObject kaiju = Kaiju();
        Level(true, (kaiju, 2, true));
        WaveSpawnerSurvival spawner = Survival(new EnemyType { enemy = kaiju, weight = 1f });
        // A 3 s survival timer, used with isTimeToWin below.
        spawner.Timer = 3f;

        Engine.Run(1f);
        Assert.Equal(1, PlayerStats.Rounds);
        Assert.True(spawner.NextWave.gameObject.activeSelf);
        int paid = Paid(spawner.nextWaveMoney);
        // After 1 s, about 4 s of the 5 s wave gap are left, so the price is about 500 × 4 = 2000.
        Assert.InRange(paid, 500 * 3.9f, 500 * 4.1f);
        spawner.NextWave.onClick.AddListener(spawner.skipWave);
        spawner.NextWave.onClick.Invoke();
        Assert.Equal(500f + paid, PlayerStats.Money);
        Assert.Equal(2, PlayerStats.Rounds);
        // The skip adds a round and raises waveScore from 0 to 1 at once.
        Assert.Equal(1, spawner.waveScore);

        Engine.Run(3f);     // the timer ran out, but isTimeToWin is off
        Assert.False(manager.completeLevelUI.activeSelf);
        spawner.isTimeToWin = true;
        Engine.Frame();
        // The timer only ends the level once isTimeToWin is set; one frame then gives the win.
        Assert.True(manager.completeLevelUI.activeSelf);
        AssertNoErrors();
    }

    [Theory]
    [InlineData(1, 2)]
    [InlineData(5, 5)]
    public void SurvivalLoss_KeepsTheBestWaveCount(int record, int saved)
    {
        // The saved wave record for this stage is set from 0 to the given value before the level
        // loads. With a record of 1, the score of 2 replaces it; with 5, the old record stays.
        Write("PlayerProgress.json", Read("PlayerProgress.json").Replace("\"E1S1Waves\":0", "\"E1S1Waves\":" + record));
        GameObject kaiju = Kaiju();
        Level(true, (kaiju, 2, true));
        WaveSpawnerSurvival spawner = Survival(new EnemyType { enemy = kaiju, weight = 1f });

        Engine.Run(10.5f);  // waves at 0, 5 and 10 s
        // Three waves have started, but waveScore reads 2.
        Assert.Equal(2, spawner.waveScore);
        Base.BaseHP = 0f;   // the base falls
        Engine.Frame();
        Assert.True(manager.gameOverUI.activeSelf);
        // The loss writes the larger of the old record and the reached waveScore.
        Assert.Equal(saved, Saved<LevelManager.PlayerProgress>("PlayerProgress.json").E1S1Waves);
        AssertNoErrors();
    }

    [Fact]
    public void ObjectPool_MadeAtStartByPrefabName_ExpandsForAWave_EnemiesAliveRight()
    {
        GameObject kaiju = Kaiju(), ogre = Kaiju("Ogre");
        // One kaiju that can grow and two ogres that cannot.
        Level(false, (kaiju, 1, true), (ogre, 2, false));
        WaveSpawner spawner = Campaign(5f, new Wave { enemyPrefab = kaiju, count = 3, rate = 10f });

        Engine.Frame();
        Assert.Equal(3, pool.pooledObjects.Count);
        Assert.All(pool.pooledObjects, o => Assert.False(o.activeSelf));
        // The ogres are pooled at start even though no wave uses them.
        Assert.Equal(2, pool.pooledObjects.FindAll(o => o.name == "Ogre(Clone)").Count);
        Assert.Equal(0, WaveSpawner.EnemiesAlive);

        Engine.Run(5.5f);   // three kaiju from a pool of one
        Assert.Equal(3, Active("Kaiju"));
        Assert.Equal(0, Active("Ogre"));
        // Three kaiju from a pool of one: two more were made, so 3 + 2 = 5 objects.
        Assert.Equal(5, pool.pooledObjects.Count);
        Assert.Equal(3, WaveSpawner.EnemiesAlive);
        Assert.Equal("3", spawner.enemiesAliveText.text);
        AssertNoErrors();
    }

    [Fact]
    public void ObjectPool_WithoutExpand_GivesNothingWhileAllInUse_ThenReusesTheSameObject()
    {
        GameObject ogre = Kaiju("Ogre");
        Level(false, (ogre, 1, false));
        // Two enemies are asked from a pool of one that cannot grow.
        WaveSpawner spawner = Campaign(5f, new Wave { enemyPrefab = ogre, count = 2, rate = 10f });

        Engine.Run(5.5f);
        Assert.Single(pool.pooledObjects);
        Assert.Equal(1, Active("Ogre"));
        Assert.Equal(1, WaveSpawner.EnemiesAlive);
        // The second spawn got nothing from the pool and logged it; EnemiesAlive counted only the
        // one that came out.
        Assert.Contains(Logs, l => l.Contains("Spawn Enemy NULL"));
        // The pool returns null both when every matching object is in use and when no item has
        // that name.
        Assert.Null(pool.GetPooledObject("Ogre"));
        Assert.Null(pool.GetPooledObject("Nothing"));

        GameObject first = pool.pooledObjects[0];
        Kill();
        Engine.Run(1f);
        Assert.Equal(0, WaveSpawner.EnemiesAlive);
        // After the kill, the same object goes back to the pool and is handed out again.
        Assert.Same(first, pool.GetPooledObject("Ogre"));
    }

    [Fact]
    public void Boss1_FollowsWaypoints_SpawnsPooledEnemies_HitsWallAndBase_DiesIntoMoney()
    {
        GameObject kaiju = Kaiju();
        Level(false, (kaiju, 2, true));
        // Reset because Boss1 counts itself into this static counter.
        WaveSpawner.EnemiesAlive = 0;
        GameObject path = Make("Waypoints");
        foreach (float x in new[] { 20f, -30f })
            Wake(Make("Point", null, x)).transform.parent = path.transform;
        path.AddComponent<Waypoints>();
        Wake(path);

        // A 1000-health wall at x = 10, between the first waypoint and the base.
        GameObject wallGo = Make("Wall", "DamageableObject", 10f);
        wallGo.AddComponent<Collider2D>().isTrigger = true;
        DamageableObject wall = wallGo.AddComponent<DamageableObject>();
        wall.startHealth = 1000f;
        wall.healthBar = wallGo.AddComponent<Image>();
        Wake(wallGo);

        // The boss starts at x = 25, 5 units right of the first waypoint.
        GameObject go = Make("Boss", "Enemy", 25f);
        Animator animator = go.AddComponent<Animator>();
        go.AddComponent<Collider2D>();
        Boss1 boss = go.AddComponent<Boss1>();
        boss.heathbar = go.AddComponent<Image>();
        boss.EnemyCat1 = kaiju;
        boss.startSpeed = 5f;
        Wake(go);
        // The boss counts itself as alive as soon as it wakes.
        Assert.Equal(1, WaveSpawner.EnemiesAlive);

        Engine.Run(0.5f);   // walking to the first waypoint
        // 0.5 s at speed 5 moves it 2.5 units, from 25 to about 22.5.
        Assert.InRange(go.transform.position.x, 22f, 23f);
        Assert.False(animator.GetBool("IsSpawning"));

        Engine.Run(2f);     // at the waypoint it stops and spawns pooled enemies
        Assert.InRange(go.transform.position.x, 19.5f, 20.5f);
        Assert.True(animator.GetBool("IsSpawning"));
        Assert.InRange(Active("Kaiju"), 1, 34);

        Engine.Run(8f);     // 35 enemies, then on to the next waypoint
        Assert.Equal(35, Active("Kaiju"));
        // 35 spawned kaiju plus the boss itself make 36.
        Assert.Equal(36, WaveSpawner.EnemiesAlive);
        Assert.True(go.transform.position.x < 20f);

        Engine.Run(5f);     // past the wall at x = 10, into the base at x = -5
        Assert.True(wall.healthBar.fillAmount < 1f);
        Assert.True(Base.baseShield < 500f);
        // The shield took the damage, so the base health stays at 500.
        Assert.Equal(500f, Base.BaseHP);

        float money = PlayerStats.Money;
        boss.TakeDamage(boss.startHealth);
        Engine.Run(2.1f);
        Assert.False(go.activeSelf);
        // The boss's gold value is paid and it leaves the alive count: 36 becomes 35.
        Assert.Equal(money + boss.goldValue, PlayerStats.Money);
        Assert.Equal(35, WaveSpawner.EnemiesAlive);

        go.SetActive(true); // the pool gives it again: it can die again
        boss.TakeDamage(boss.startHealth);
        Engine.Run(2.1f);
        Assert.False(go.activeSelf);
        go.SetActive(true); // and walks the path from its first waypoint, to its end
        Engine.Run(6f);
        Assert.True(go != null);
        // After the last waypoint the boss is destroyed, so only the active kaiju are left in the
        // count.
        Engine.Run(20f);
        Assert.True(go == null);
        Assert.Equal(Active("Kaiju"), WaveSpawner.EnemiesAlive);
        AssertNoErrors();
    }
}
