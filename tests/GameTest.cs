using System;
using System.Collections.Generic;
using System.IO;
using UnityEngine;
using UnityEngine.UI;
using Xunit;

// The game keeps static singletons: the tests run one at a time.
[assembly: CollectionBehavior(DisableTestParallelization = true)]

// Each test starts from a reset engine and a new game's data, copied to a temporary folder.
public abstract class GameTest : IDisposable
{
    protected readonly string Data;
    protected readonly List<string> Logs = new List<string>();

    protected GameTest()
    {
        // Reset before anything else, so that objects and statics left by an earlier test don't
        // leak into this one.
        Engine.Reset();
        // A new folder per test ("N" gives 32 hex digits with no hyphens), so no test reads a save
        // another one wrote.
        Data = Path.Combine(Path.GetTempPath(), "MedievalTD-tests", Guid.NewGuid().ToString("N"));
        Directory.CreateDirectory(Data);
        // Only top-level files are copied. GetFiles does not recurse, so any subfolder of
        // StreamingAssets is left out.
        foreach (string file in Directory.GetFiles(Path.Combine(AppContext.BaseDirectory, "StreamingAssets")))
            File.Copy(file, Path.Combine(Data, Path.GetFileName(file)));
        // The game reads and writes its JSON here, so saves land in the copy and the shipped data
        // never changes.
        Application.streamingAssetsPath = Data;
        // Entries read "<LogType>: <message>". AssertNoErrors and the "Log: ..." checks match on
        // that form.
        Application.logMessageReceived += (message, stack, type) => Logs.Add(type + ": " + message);
    }

    public void Dispose()
    {
        // Dispose also runs after a failing test, so the next test still starts from a reset
        // engine.
        Engine.Reset();
        Directory.Delete(Data, true);
    }

    // A scene object, active unless said otherwise; built inactive first so that its components
    // can be wired before Awake, as a loaded scene's are: call Wake to activate it.
    protected static GameObject Make(string name, string tag = null, float x = 0f, float y = 0f)
    {
        GameObject go = new GameObject(name);
        go.SetActive(false);
        if (tag != null) go.tag = tag;
        go.transform.position = new Vector3(x, y, 0f);
        return go;
    }

    protected static GameObject Wake(GameObject go)
    {
        go.SetActive(true);
        return go;
    }

    // A woken scene object holding a T.
    protected static T Add<T>(string name = null, string tag = null) where T : Component
    {
        // The object's name defaults to the component type's name.
        GameObject go = Make(name ?? typeof(T).Name, tag);
        T component = go.AddComponent<T>();
        Wake(go);
        return component;
    }

    protected static Text Text(string name = "Text") => Add<Text>(name);
    protected static Button Button(string name = "Button") => Add<Button>(name);
    protected static AudioSource Audio(string name = "Audio") => Add<AudioSource>(name);

    // The kept managers of every scene: userData (saves), LevelManager (progress), the techs, the sounds.
    protected static userData User() => Add<userData>("userData");
    protected static LevelManager Progress() => Add<LevelManager>("LevelManager");
    protected static ChequeoDeMejorasCompradas Techs() => Add<ChequeoDeMejorasCompradas>("TechStatus");

    protected static AudioManager Sounds(params string[] names)
    {
        GameObject go = Make("AudioManager");
        AudioManager audio = go.AddComponent<AudioManager>();
        // Each Sound gets only a name. Tests that need a sound must list it here by the name the
        // code plays.
        audio.sounds = Array.ConvertAll(names, name => new Sound { name = name });
        Wake(go);
        return audio;
    }

    // A kaiju prefab as the example builds it.
    protected static GameObject Kaiju(string name = "Kaiju", float health = 300f, float speed = 0f, System.Action<EnemyAI> set = null)
    {
        GameObject e = Engine.Prefab(name);
        e.tag = "Enemy";
        e.AddComponent<Animator>();
        e.AddComponent<Collider2D>().isTrigger = true;
        EnemyAI ai = e.AddComponent<EnemyAI>();
        ai.startHealth = health; ai.startSpeedmin = ai.startSpeedmax = speed;
        ai.Mass = 10f; ai.meleeDamage = 10f; ai.fireRate = 1f; ai.inGameValue = 40f;
        ai.minGoldPay = 3; ai.maxGoldPay = 4; ai.AudioDeathName = "KaijuDeath";
        ai.heathbar = e.AddComponent<Image>();
        e.AddComponent<SpriteRenderer>();
        ai.hitFX = Engine.Prefab("HitFX");
        ai.DeathSprite = new[] { Engine.Prefab("Corpse1"), Engine.Prefab("Corpse2"), Engine.Prefab("Corpse3") };
        // set runs last, so it can override any of the defaults above.
        set?.Invoke(ai);
        return e;
    }

    protected string Read(string file) => File.ReadAllText(Path.Combine(Data, file));
    protected void Write(string file, string json) => File.WriteAllText(Path.Combine(Data, file), json);
    /// <summary>
    /// This parses the file as it now is on disk, not the game's in-memory values.
    /// </summary>
    protected T Saved<T>(string file) => JsonUtility.FromJson<T>(Read(file));

    /// <summary>
    /// Only Exception and Error entries fail the test. Warnings and Assert-type logs pass.
    /// </summary>
    protected void AssertNoErrors() =>
        Assert.DoesNotContain(Logs, line => line.StartsWith("Exception") || line.StartsWith("Error"));
}
