/*
 * Drives tutorial, dialogue, cutscene, audio and visual-effect components frame by frame through
 * the GameTest engine, then checks their visible state at chosen moments. Each test builds its own
 * objects and sets the inspector fields before waking the owner wherever the component is expected
 * to read them on wake. It then advances the shared clock with At, Engine.Frame or Engine.Run and
 * asserts on activeSelf, Animator bools, texts, positions or the active scene. The static helpers
 * At, Obj and On shorten that setup. Manager, MechPrefab and Sfx build the fixtures shared by the
 * dialogue, cutscene and audio tests.
 */
using System;
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;
using Xunit;

// The tutorial, dialogue and cutscenes, audio, visual effects.
public class StoryTests : GameTest
{
    /// <summary>
    /// Runs frames until the absolute game clock reaches the given time, so a test's checkpoints
    /// are cumulative rather than relative to each other. The 1e-4 slack keeps float rounding from
    /// adding one frame too many: At(2f) stops once Time.time is at least 1.9999. A time already
    /// passed runs no frames.
    /// </summary>
    static void At(float seconds) { while (Time.time < seconds - 1e-4f) Engine.Frame(); }
    /// <summary>
    /// Creates a named object and wakes it unless active is false, which hands back an unwoken
    /// object for a component that is expected to switch it on itself.
    /// </summary>
    static GameObject Obj(string name, bool active = true) { GameObject go = Make(name); return active ? Wake(go) : go; }
    /// <summary>
    /// Adds the component directly and leaves the owner's wake to the caller, so fields can be
    /// assigned first.
    /// </summary>
    static T On<T>(GameObject go) where T : Component => go.AddComponent<T>();

    [Fact]
    public void Tutorial_ShowsItsInstructionsInTurnAndTheDeployButton()
    {
        // Every field is assigned before Wake(go), so the tutorial has all seven texts and the
        // deploy button from its first frame.
        GameObject go = Make("Tutorial");
        Tutorial t = On<Tutorial>(go);
        // Indices 0 to 5 are the six instructions and index 6 is the incoming text; these are the
        // digits that shown() reports.
        Text[] x = new Text[7];
        for (int i = 0; i < 7; i++) x[i] = Text("T" + i);
        t.instruccion0 = x[0]; t.instruccion1 = x[1]; t.instruccion2 = x[2]; t.instruccion3 = x[3];
        t.instruccion4 = x[4]; t.instruccion5 = x[5]; t.incoming = x[6];
        t.DeployButon = Obj("Deploy");
        Wake(go);
        // Which texts are on (6 = incoming), D when the deploy button shows.
        Func<string> shown = () =>
        {
            string s = "";
            for (int i = 0; i < 7; i++) if (x[i].enabled) s += i;
            return s + (t.DeployButon.activeSelf ? "D" : "");
        };
        // Expected schedule read from the checkpoints: nothing at 0.1 s, instruction 0 by 2 s,
        // instruction 1 by 6 s, instruction 1 plus incoming by 10 s, all off by 20 s, instruction
        // 2 by 30 s, instructions 2 and 3 by 40 s. After that come 2, then 2 and 4, then none,
        // then 5, then none. The deploy button stays up from 40 s on.
        At(0.1f); Assert.Equal("", shown());
        At(2f); Assert.Equal("0", shown());
        At(6f); Assert.Equal("1", shown());
        At(10f); Assert.Equal("16", shown());
        At(20f); Assert.Equal("", shown());
        At(30f); Assert.Equal("2", shown());
        At(40f); Assert.Equal("23D", shown());
        At(55f); Assert.Equal("2D", shown());
        At(70f); Assert.Equal("24D", shown());
        At(100f); Assert.Equal("D", shown());
        At(120f); Assert.Equal("5D", shown());
        At(150f); Assert.Equal("D", shown());
    }

    [Fact]
    public void TutorialEnemies_DieToHitsAndThePopupShowsTwoSecondsAfterTheLast()
    {
        GameObject counterGo = Make("Counter");
        EnemyCounterTutorial counter = On<EnemyCounterTutorial>(counterGo);
        counter.popup = Obj("Popup");
        // Six enemies with 20 health each, placed at distinct offsets of i * 3 (0, 3, ..., 15).
        // Each needs a Collider2D for the bullet's trigger.
        var enemies = new TutorialEnemy[6];
        for (int i = 0; i < 6; i++)
        {
            GameObject e = Make("Enemy" + i, null, i * 3f);
            enemies[i] = On<TutorialEnemy>(e);
            enemies[i].enemy = e;
            enemies[i].healthEnemy = 20f;
            On<Collider2D>(e);
            Wake(e);
        }
        // The counter's fields must hold the same GameObjects the enemies destroy, because the
        // test later reads these fields for null to learn which enemies died.
        counter.enemyOne = enemies[0].enemy; counter.enemyTwo = enemies[1].enemy; counter.enemyTree = enemies[2].enemy;
        counter.enemyFour = enemies[3].enemy; counter.enemyFive = enemies[4].enemy; counter.enemySix = enemies[5].enemy;
        Wake(counterGo);
        // With all six enemies alive, one frame must leave the popup hidden.
        Engine.Frame();
        Assert.False(counter.popup.activeSelf);

        // Two bullets (triggers) hit the first enemy: 10 damage each.
        GameObject bullet = Make("Bullet");
        // The bullet's collider is a trigger, so overlapping fires trigger callbacks rather than a
        // physical collision, and one frame takes Enemy0 from 20 to 10.
        On<Collider2D>(bullet).isTrigger = true;
        Wake(bullet);
        Engine.Frame();
        Assert.Equal(10f, enemies[0].healthEnemy);
        // Moving the bullet away and back makes it leave and re-enter the trigger, which gives a
        // second hit that takes health to 0. Two frames follow because Unity destroys objects at
        // the end of a frame; only after that does the enemy compare equal to null.
        bullet.transform.position = new Vector3(50f, 0f, 0f); Engine.Frame();
        bullet.transform.position = Vector3.zero; Engine.Frame(); Engine.Frame();
        Assert.True(enemies[0].enemy == null);

        // Enemies 1 to 4 take exactly their 20 health and die. Enemy5 takes 15 and keeps 5, so 3 s
        // later enemySix is still set and the popup stays off.
        for (int i = 1; i < 5; i++) enemies[i].TakeDamage(20f);
        enemies[5].TakeDamage(15f);
        Engine.Run(3f);
        Assert.True(counter.enemyFive == null && counter.enemySix != null);
        Assert.False(counter.popup.activeSelf);

        // The last 5 damage kills Enemy5. The popup is still off 1.5 s later and on by 2.5 s,
        // which brackets the two-second delay after the final death.
        enemies[5].TakeDamage(5f);
        Engine.Run(1.5f);
        Assert.False(counter.popup.activeSelf);
        Engine.Run(1f);
        Assert.True(counter.popup.activeSelf);
        AssertNoErrors();
    }

    [Fact]
    public void TutorialPopups_ClickedNodeHidesItsPopup_ButtonsOpenAndClosePopupsAndStartTheFight()
    {
        // A camera tagged MainCamera is in place before the mouse is pressed at screen point (960,
        // 540); the test expects that click on the node's collider to hide popup1.
        GameObject cam = Make("Camera", "MainCamera"); On<Camera>(cam); Wake(cam);
        GameObject node = Make("Node");
        tutorialNodesClick click = On<tutorialNodesClick>(node);
        On<Collider2D>(node);
        click.popup1 = Obj("NodePopup");
        Wake(node);
        Engine.SetMousePosition(new Vector3(960f, 540f, 0f));
        Engine.PressKey(KeyCode.Mouse0); Engine.Frame();
        Assert.False(click.popup1.activeSelf);

        // LittlePOPUPS: open on enable, pushButton reopens, DisablePopups destroys them for good.
        GameObject little = Make("Little");
        LittlePOPUPS lp = On<LittlePOPUPS>(little);
        lp.triggerPopups = Obj("Trigger");
        // Both popups start inactive, so the test can see LittlePOPUPS turn them on when it wakes.
        lp.popups = new[] { Obj("P1", false), Obj("P2", false) };
        lp.popUpsUpgrade1 = Obj("Upgrade1");
        Wake(little);
        Assert.True(lp.popups[0].activeSelf && lp.popups[1].activeSelf);
        // Hiding the first popup by hand shows that pushButton turns it back on.
        lp.popups[0].SetActive(false);
        lp.pushButton();
        Assert.True(lp.popups[0].activeSelf);
        lp.DisablePopupsUpgrade();
        Assert.False(lp.popUpsUpgrade1.activeSelf);
        // DisablePopups destroys the popups instead of hiding them; the frame lets the deferred
        // destroy land, after which both array slots compare equal to null.
        lp.DisablePopups(); Engine.Frame();
        Assert.True(lp.popups[0] == null && lp.popups[1] == null);

        // ClosePOPUP: the arm is off while the popup shows; its button starts the enemies and closes it.
        GameObject arm = Obj("arm");
        GameObject panel = Make("ClosePanel");
        ClosePOPUP close = On<ClosePOPUP>(panel);
        close.popUp1 = Obj("Popup1");
        close.closeSound = Audio("Close");
        // The enemy groups and the ability start inactive so popUp can be seen switching them on,
        // while lockDeploy starts active so popUp can be seen hiding it.
        close.enemyGroup = Obj("Enemies", false);
        close.enemyGroup2 = Obj("Enemies2", false);
        close.ability = Obj("Ability", false);
        close.lockDeploy = Obj("LockDeploy");
        Wake(panel);
        // The arm object was created active and is assigned to no field, yet the test expects it
        // off once the panel wakes and back on after popUp.
        Assert.False(arm.activeSelf);
        close.popUp();
        Assert.True(close.closeSound.isPlaying);
        Assert.True(close.enemyGroup.activeSelf && close.enemyGroup2.activeSelf && close.ability.activeSelf);
        Assert.True(arm.activeSelf && !close.lockDeploy.activeSelf);
        // popUp1 still exists 0.2 s after popUp and is gone by 0.4 s, so its removal is delayed
        // rather than immediate.
        Engine.Run(0.2f);
        Assert.True(close.popUp1 != null);
        Engine.Run(0.2f);
        Assert.True(close.popUp1 == null);
        AssertNoErrors();
    }

    [Fact]
    public void MissionPanelAndUpgradeDescription_OpenAndCloseWithTheirSounds()
    {
        OpenCloseMission m = Add<OpenCloseMission>();
        m.OpenMisionSound = Audio("Open");
        m.ClosePanelSound = Audio("Closed");
        // Mission starts inactive; MisionOn is expected to show it while the open sound plays, and
        // MisionOff hides it with the close sound.
        m.Mision = Obj("Mission", false);
        m.MisionOn();
        Assert.True(m.Mision.activeSelf && m.OpenMisionSound.isPlaying);
        m.MisionOff();
        Assert.True(!m.Mision.activeSelf && m.ClosePanelSound.isPlaying);

        GameObject go = Make("UpgradeButton");
        FadeInText fade = On<FadeInText>(go);
        fade.descripcionUpgrade = Text("Description");
        // One frame after waking, the description must already be hidden, before any pointer or
        // selection event arrives.
        Wake(go); Engine.Frame();
        Assert.False(fade.descripcionUpgrade.gameObject.activeSelf);
        // Null event data is passed, so the handlers are expected to act without reading it.
        fade.OnSelect(null);
        Assert.True(fade.descripcionUpgrade.gameObject.activeSelf);
        fade.OnPointerExit(null);
        Assert.False(fade.descripcionUpgrade.gameObject.activeSelf);
        // Hover shows it; selecting another upgrade deselects this one and hides it.
        Assert.IsAssignableFrom<UnityEngine.EventSystems.IPointerEnterHandler>(fade).OnPointerEnter(null);
        Assert.True(fade.descripcionUpgrade.gameObject.activeSelf);
        // Assert.IsAssignableFrom checks that the interface is implemented and returns the
        // component typed as that interface, so the handler is called the way the event system
        // would call it.
        Assert.IsAssignableFrom<UnityEngine.EventSystems.IDeselectHandler>(fade).OnDeselect(null);
        Assert.False(fade.descripcionUpgrade.gameObject.activeSelf);
    }

    /// <summary>
    /// Builds a woken DialogueManager with its name and sentence texts, box animator and two
    /// tutorial props, along with a DialogueTrigger. The portrait Animator is attached to the given
    /// Dialogue before the Dialogue goes to the trigger, so the test reaches that same portrait
    /// through trigger.dialogue. Callers set further manager fields such as cine, wall and flags
    /// after this returns.
    /// </summary>
    DialogueManager Manager(Dialogue dialogue, out DialogueTrigger trigger)
    {
        GameObject go = Make("DialogueManager");
        DialogueManager dm = On<DialogueManager>(go);
        dm.nameText = Text("Name");
        dm.dialogueText = Text("Sentence");
        dm.animator = Add<Animator>("DialogueBox");
        dm.tutProp1 = Obj("Prop1");
        dm.tutProp2 = Obj("Prop2");
        Wake(go);
        trigger = Add<DialogueTrigger>("Trigger");
        dialogue.portrait = Add<Animator>("Portrait");
        trigger.dialogue = dialogue;
        return dm;
    }

    [Fact]
    public void Dialogue_TypesEachSentence_AndItsEndFiresCutscene1ThroughCinematicManager()
    {
        // Two sentences let the test watch one sentence being typed and a second one shown before
        // the end is reached.
        DialogueManager dm = Manager(new Dialogue { name = "ODIN", sentences = new[] { "Hi", "Go" } }, out DialogueTrigger trigger);
        dm.cine = Add<CinematicManager>("Cinematic");
        dm.CutScene1Trigger = true;
        dm.CutScene1 = Add<Animator>("CutScene1");
        dm.NameCutScene1 = "Play";
        // After one frame the manager has hidden tutProp2; it returns only when the dialogue ends.
        Engine.Frame();
        Assert.False(dm.tutProp2.activeSelf);

        // Both trigger flags are raised together, and one frame later triggerdialogeFirst is back
        // to false, so the dialogue starts once: the box's IsOpen is set and the name is shown.
        trigger.triggerdialoge = trigger.triggerdialogeFirst = true;
        Engine.Frame();
        Assert.False(trigger.triggerdialogeFirst);
        Assert.True(dm.animator.GetBool("IsOpen"));
        Assert.Equal("ODIN", dm.nameText.text);
        // Typing adds one letter per frame, giving "H" on the first frame. The portrait's talk
        // bool is on while typing and off once "Hi" is complete, within 0.1 s.
        Assert.Equal("H", dm.dialogueText.text);
        Engine.Frame();
        Assert.True(trigger.dialogue.portrait.GetBool("talk"));
        Engine.Run(0.1f);
        Assert.Equal("Hi", dm.dialogueText.text);
        Assert.False(trigger.dialogue.portrait.GetBool("talk"));

        // DisplayNextSentence moves on to "Go"; the box stays open and no cutscene flag is set
        // while a sentence is still on screen.
        dm.DisplayNextSentence();
        Engine.Run(0.1f);
        Assert.Equal("Go", dm.dialogueText.text);
        Assert.True(dm.animator.GetBool("IsOpen"));
        Assert.False(dm.cine.Cutscene1Trigger || dm.cine.Cutscene1Go1 || dm.CutScene1.GetBool("Play"));

        // Calling DisplayNextSentence with no sentence left ends the dialogue. The box closes,
        // CinematicManager gets Cutscene1Trigger and Cutscene1Go1, CutScene1 gets the bool named
        // by NameCutScene1 ("Play"), tutProp2 is shown again and tutProp1 is destroyed.
        dm.DisplayNextSentence();
        Engine.Frame();
        Assert.False(dm.animator.GetBool("IsOpen"));
        Assert.True(dm.cine.Cutscene1Trigger && dm.cine.Cutscene1Go1);
        Assert.True(dm.CutScene1.GetBool("Play"));
        Assert.True(dm.tutProp2.activeSelf);
        Assert.True(dm.tutProp1 == null);
        AssertNoErrors();
    }

    [Fact]
    public void Dialogue_EndToMenu_SlidesTheLoadingWallAndLoadsScene0HalfASecondLater()
    {
        // The scene order puts Menu at build index 0, which is the scene the end of the dialogue
        // is expected to load.
        Engine.SetScenes("Menu", "Tutorial");
        SceneManager.LoadScene("Tutorial"); Engine.Frame();
        DialogueManager dm = Manager(new Dialogue { name = "ODIN", sentences = new[] { "Bye" } }, out DialogueTrigger trigger);
        // irAMenu selects the end-to-menu path instead of a cutscene.
        dm.irAMenu = true;
        GameObject wallGo = Make("LoadingWall");
        Animator wallAnim = On<Animator>(wallGo);
        dm.wall = On<LoadingWallSlide>(wallGo);
        Wake(wallGo);
        Engine.Frame();

        // TriggerDialogue starts the single sentence, and 0.1 s is enough to type "Bye", so the
        // next DisplayNextSentence ends the dialogue at once.
        trigger.TriggerDialogue();
        Engine.Run(0.1f);
        dm.DisplayNextSentence();
        // The wall's Slide bool is set immediately. The scene is still Tutorial 0.4 s later and
        // Menu by 0.6 s, which brackets the half-second delay.
        Assert.True(wallAnim.GetBool("Slide"));
        Engine.Run(0.4f);
        Assert.Equal("Tutorial", SceneManager.GetActiveScene().name);
        Engine.Run(0.2f);
        Assert.Equal("Menu", SceneManager.GetActiveScene().name);
        AssertNoErrors();
    }

    /// <summary>
    /// Builds a tagged prefab whose Animator sits on a child named Body, so GetComponentInChildren
    /// finds it on each spawned clone.
    /// </summary>
    static GameObject MechPrefab(string name, string tag)
    {
        GameObject prefab = Engine.Prefab(name);
        prefab.tag = tag;
        GameObject body = new GameObject("Body");
        body.AddComponent<Animator>();
        body.transform.parent = prefab.transform;
        return prefab;
    }

    [Fact]
    public void Cutscene_MechsDeployInTurnAndFlyOut_KaijuComesOut_CameraShakes()
    {
        GameObject go = Make("Spawner");
        // The three spawn points differ, so each clone's position shows which prefab went to which
        // point.
        MechsSpawner spawner = On<MechsSpawner>(go);
        spawner.player = MechPrefab("Odin", "Player");
        spawner.mech1 = MechPrefab("C_ KAPPA Mech", "Mechs");
        spawner.mech2 = MechPrefab("C_ Abraxas", "Mechs");
        spawner.playerpos = new Vector2(1f, 2f); spawner.mech2pos = new Vector2(3f, 4f); spawner.mech1pos = new Vector2(5f, 6f);
        Wake(go);
        // Instantiate names each clone with a "(Clone)" suffix. Odin appears between 0.15 and 0.3
        // s, Abraxas by 0.6 s and KAPPA by 1.2 s, each at its Vector2 point with z equal to 0.
        At(0.15f); Assert.Null(GameObject.Find("Odin(Clone)"));
        At(0.3f); Assert.Equal(new Vector3(1f, 2f, 0f), GameObject.Find("Odin(Clone)").transform.position);
        Assert.Null(GameObject.Find("C_ Abraxas(Clone)"));
        At(0.6f); Assert.Equal(new Vector3(3f, 4f, 0f), GameObject.Find("C_ Abraxas(Clone)").transform.position);
        Assert.Null(GameObject.Find("C_ KAPPA Mech(Clone)"));
        At(1.2f); Assert.Equal(new Vector3(5f, 6f, 0f), GameObject.Find("C_ KAPPA Mech(Clone)").transform.position);

        MechsFlyOut fly = Add<MechsFlyOut>();
        // Both flags are set together, and one frame is enough for every clone's child Animator to
        // get IsFlyOut.
        fly.OdinFlyOutTrigger = fly.MechsFlyOutTrigger = true;
        Engine.Frame();
        foreach (string name in new[] { "Odin(Clone)", "C_ Abraxas(Clone)", "C_ KAPPA Mech(Clone)" })
            Assert.True(GameObject.Find(name).GetComponentInChildren<Animator>().GetBool("IsFlyOut"), name);

        // cinematicAnimationBools: goOne plays "Out", the kaiju replaces the animated object after 7.9 s.
        GameObject bools = Make("Bools");
        cinematicAnimationBools cab = On<cinematicAnimationBools>(bools);
        cab.animatedObj = Obj("Animated");
        Animator anim = On<Animator>(cab.animatedObj);
        cab.Kaiju = Obj("Kaiju", false);
        Wake(bools); Engine.Frame();
        Assert.False(anim.GetBool("Out"));
        // goOne is held for a single frame, which is enough to set Out; clearing it afterwards
        // shows the later kaiju swap does not need the flag to stay up.
        cab.goOne = true; Engine.Frame(); cab.goOne = false;
        Assert.True(anim.GetBool("Out"));
        // After 7.5 s the kaiju is still hidden; 0.5 s more passes the 7.9 s mark, by which point
        // the kaiju is shown and the animated object is hidden.
        Engine.Run(7.5f);
        Assert.False(cab.Kaiju.activeSelf);
        Engine.Run(0.5f);
        Assert.True(cab.Kaiju.activeSelf && !cab.animatedObj.activeSelf);

        // CinematicCamaraShake: doShake shakes Camera.main for 0.2 s, then puts it back at zero.
        GameObject cam = Make("Camera", "MainCamera"); On<Camera>(cam); Wake(cam);
        CinematicCamaraShake shake = Add<CinematicCamaraShake>();
        // doShake is held for one frame. The camera is off the origin 0.1 s in and back at exactly
        // zero after 0.3 s, once the 0.2 s shake is over.
        shake.doShake = true; Engine.Frame(); shake.doShake = false;
        Engine.Run(0.1f);
        Assert.NotEqual(Vector3.zero, cam.transform.position);
        Engine.Run(0.2f);
        Assert.Equal(Vector3.zero, cam.transform.position);
        AssertNoErrors();
    }

    [Fact]
    public void CameraKeysAndSlidingPanels_EMovesToTheKaijuQBack_PanelsSlide_DeployMenuStartsOff()
    {
        // The camera starts away from DefaultPos (0, 0, -10), so the first 3 s show it easing to
        // the default on its own.
        GameObject cam = Make("Camera", null, 0f, 0f);
        moveCameraButton move = On<moveCameraButton>(cam);
        move.ObjectCamera = cam;
        move.TargetPosition = Obj("Target");
        move.KaijuPosition = Obj("Kaiju").transform;
        move.KaijuPosition.position = new Vector3(50f, 5f, 0f);
        move.DefaultPos = new Vector3(0f, 0f, -10f);
        Wake(cam);
        Engine.Run(3f);
        Assert.True(Vector3.Distance(cam.transform.position, move.DefaultPos) < 0.1f);
        // With the kaiju at (50, 5, 0), E places the target 30 above and 185.2 behind it, at (50,
        // 35, -185.2), and the camera closes to within 1 unit of it in 3 s. Q then returns the
        // camera to DefaultPos.
        Engine.PressKey(KeyCode.E); Engine.Run(3f);
        Assert.Equal(new Vector3(50f, 35f, -185.2f), move.TargetPosition.transform.position);
        Assert.True(Vector3.Distance(cam.transform.position, move.TargetPosition.transform.position) < 1f);
        Engine.PressKey(KeyCode.Q); Engine.Run(3f);
        Assert.True(Vector3.Distance(cam.transform.position, move.DefaultPos) < 1f);

        SlideInandOutPanel panel = Add<SlideInandOutPanel>();
        panel.slideInPanel = Add<Animator>("In");
        panel.slideOutPanel = Add<Animator>("Out");
        // slideOutPanel is preset to true so SlideOutPanel can be seen clearing it, while
        // SlideInPanel sets the in panel's Slide.
        panel.slideOutPanel.SetBool("Slide", true);
        panel.SlideInPanel();
        panel.SlideOutPanel();
        Assert.True(panel.slideInPanel.GetBool("Slide"));
        Assert.False(panel.slideOutPanel.GetBool("Slide"));

        UiAnimationSlideOut ui = Add<UiAnimationSlideOut>();
        ui.outbool = Add<Animator>("One");
        ui.outboolTwo = Add<Animator>("Two");
        // Starting with only outboolTwo set, each slideAnimation call swaps which of the two
        // animators has Slide set.
        ui.outboolTwo.SetBool("Slide", true);
        ui.slideAnimation();
        Assert.True(ui.outbool.GetBool("Slide") && !ui.outboolTwo.GetBool("Slide"));
        ui.slideAnimation();
        Assert.True(!ui.outbool.GetBool("Slide") && ui.outboolTwo.GetBool("Slide"));

        GameObject deploy = Make("DeployMenu");
        On<prenderDeploymenu>(deploy);
        Wake(deploy);
        // The first wake switches the deploy menu off. Waking it again leaves it on, so the menu
        // hides itself only once.
        Assert.False(deploy.activeSelf);
        Wake(deploy);
        Assert.True(deploy.activeSelf);
        AssertNoErrors();
    }

    /// <summary>
    /// Builds an AudioManager with two sounds: Shot with volume 0.5 and pitch 1.5, and Boom left at
    /// its defaults. Sounds are assigned before Wake because each Sound's source is expected to
    /// exist afterwards.
    /// </summary>
    static AudioManager Sfx()
    {
        GameObject go = Make("AudioManager");
        AudioManager audio = On<AudioManager>(go);
        audio.sounds = new[]
        {
            new Sound { name = "Shot", clip = new AudioClip(), volume = 0.5f, pitch = 1.5f },
            new Sound { name = "Boom", clip = new AudioClip() },
        };
        Wake(go);
        return audio;
    }

    [Fact]
    public void AudioManager_PlaysTheNamedSoundWithItsVolumeAndPitch_AnUnknownNameOnlyWarns()
    {
        AudioManager audio = Sfx();
        audio.Play("Shot");
        Sound shot = audio.sounds[0];
        // The range checks allow 5% either way around the configured volume and pitch instead of
        // requiring exact values.
        Assert.True(shot.source.isPlaying);
        Assert.Same(shot.clip, shot.source.clip);
        Assert.InRange(shot.source.volume, 0.5f * 0.95f, 0.5f * 1.05f);
        Assert.InRange(shot.source.pitch, 1.5f * 0.95f, 1.5f * 1.05f);
        Assert.False(audio.sounds[1].source.isPlaying);

        // An unknown name logs a warning naming the sound and plays nothing; the test still
        // expects no error.
        audio.Play("Nope");
        Assert.Contains("Warning: Sound: Nope not found!", Logs);
        AssertNoErrors();
    }

    [Fact]
    public void MuteAudio_FxButtonMutesAndUnmutesEverySound_MusicButtonFlipsItsOwnSource()
    {
        AudioManager audio = Sfx();
        GameObject go = Make("Music");
        // The music AudioSource shares its object with MuteAudio. The FX toggle must leave this
        // source alone, while ToggleMusic flips only this source.
        AudioSource music = On<AudioSource>(go);
        MuteAudio mute = On<MuteAudio>(go);
        Wake(go); Engine.Frame();

        // Each call flips mute on every sound in the manager, so two calls restore them.
        mute.ToggleAudioFX();
        Assert.All(audio.sounds, s => Assert.True(s.source.mute));
        Assert.False(music.mute);
        mute.ToggleAudioFX();
        Assert.All(audio.sounds, s => Assert.False(s.source.mute));

        mute.ToggleMusic();
        Assert.True(music.mute);
        Assert.All(audio.sounds, s => Assert.False(s.source.mute));
        mute.ToggleMusic();
        Assert.False(music.mute);
    }

    [Fact]
    public void SceneFader_FadesTheBlackImageFromOpaqueToClearInAboutOneSecond()
    {
        GameObject go = Make("Fader");
        SceneFader fader = On<SceneFader>(go);
        // The image is black: its red channel stays 0 and only alpha changes.
        fader.img = Add<Image>("Black");
        fader.curve = AnimationCurve.Linear(0f, 0f, 1f, 1f); // as the scene sets it
        Wake(go);
        // With the linear curve, alpha is near 1 after the first frame, about 0.5 at 0.5 s, about
        // 0.1 at 0.9 s and about 0 at 1.2 s. Alpha therefore tracks 1 minus the elapsed time, and
        // the last range admits a slightly negative value.
        Engine.Frame();
        Assert.InRange(fader.img.color.a, 0.95f, 1f);
        Assert.Equal(0f, fader.img.color.r);
        At(0.5f); Assert.InRange(fader.img.color.a, 0.45f, 0.55f);
        At(0.9f); Assert.InRange(fader.img.color.a, 0.05f, 0.15f);
        At(1.2f); Assert.InRange(fader.img.color.a, -0.021f, 0.001f);
        AssertNoErrors();
    }

    [Fact]
    public void VisualEffects_EachScriptShowsItsResult()
    {
        // Every effect is built up front and checked at shared clock points, so each At call
        // covers all of them.
        Transform floater = Add<FloatBehavior>().transform;
        Transform wiggle = Make("Wiggle", null, 10f, 10f).transform;
        Wiggle w = On<Wiggle>(wiggle.gameObject);
        w.distance = new Vector3(1f, 1f, 0f); w.speed = 1f;
        Wake(wiggle.gameObject);
        Light light = Add<SoftFlicker>().GetComponent<Light>();
        // The test expects the ZY object's z to be 2 right after ZYFix wakes.
        GameObject zy = Make("ZY", null, 2f, 4f); On<ZYFix>(zy); Wake(zy);
        SpriteRenderer sprite = Add<SpriteRenderer>("Sprite");
        SetSortingLayer layer = On<SetSortingLayer>(sprite.gameObject);
        layer.MySortingLayer = "FX"; layer.MySortingOrderInLayer = 5;
        GameObject dies = Add<DestroyObjectAfter>().gameObject;
        dies.GetComponent<DestroyObjectAfter>().waitTime = 0.5f;
        // hides starts inactive and gets SetInactive before its wake. It is on at 0.4 s and off by
        // 0.7 s, after its 0.5 s timeout.
        GameObject hides = Obj("Hides", false); On<SetInactive>(hides).timeInactive = 0.5f; Wake(hides);
        GameObject frozen = Make("Frozen");
        PlayAnimSetInactive fx = On<PlayAnimSetInactive>(frozen);
        // The Animator sits on a child, and its Freeze bool is expected to turn on between 0.4 and
        // 0.7 s. The frozen object itself is destroyed between 0.7 and 1.4 s.
        fx.isFrozerPrefab = true; fx.AnimationName = "Freeze"; fx.timeInactive = 0.5f;
        Animator frozenAnim = Wake(Make("FrozenAnim")).AddComponent<Animator>();
        frozenAnim.transform.parent = frozen.transform;
        Wake(frozen);
        Add<mouse>();
        FPS fps = Add<FPS>();

        Assert.Equal(2f, zy.transform.position.z);
        At(0.3f);
        // FloatBehavior follows y = sin(15 t) with amplitude 1, checked to three decimals at the
        // current time; the NotEqual check rules out a floater that never moved.
        Assert.Equal(1f * (float)Math.Sin(Time.time * 15f), floater.position.y, 3);
        Assert.NotEqual(0f, floater.position.y);
        // Wiggle has not moved at 0.3 s but has by 0.7 s, and it stays within its distance of 1 on
        // both x and y.
        Assert.Equal(new Vector3(10f, 10f, 0f), wiggle.position);
        Assert.InRange(light.intensity, 0.25f, 0.5f);
        // The sorting layer name and the sorting order concatenate to "FX5".
        Assert.Equal("FX5", sprite.sortingLayerName + sprite.sortingOrder);
        // Adding the mouse component is expected to hide the cursor.
        Assert.False(Cursor.visible);
        At(0.4f);
        Assert.True(dies != null && hides.activeSelf && !frozenAnim.GetBool("Freeze"));
        At(0.7f);
        Assert.NotEqual(new Vector3(10f, 10f, 0f), wiggle.position);
        Assert.True(Math.Abs(wiggle.position.x - 10f) <= 1f && Math.Abs(wiggle.position.y - 10f) <= 1f);
        Assert.True(dies == null && !hides.activeSelf);
        Assert.True(frozenAnim.GetBool("Freeze") && frozen != null);
        At(1.4f);
        Assert.True(frozen == null);
        At(1.5f);
        // After 1.5 s of engine frames, lastFPS is expected to lie between 49 and 52.
        Assert.InRange(fps.lastFPS, 49, 52);

        Engine.SetScenes("A", "B");
        // Loading another scene destroys the floater but keeps the FPS object, so that object
        // survives scene loads.
        SceneManager.LoadScene("B"); Engine.Frame();
        Assert.True(fps != null && floater == null);
        AssertNoErrors();
    }
}
