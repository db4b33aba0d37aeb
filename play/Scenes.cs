// The scenes, built in code as the editor would have saved them: each object with its components,
// every inspector value and reference that a script reads, and each Button wired to what the
// editor would have wired it to. No game logic is here.
using System.Linq;
using System.Reflection;
using BrateLor.Demos.ParticlePlayground;
using BrateLor.ParticleSystems.Demos;
using UnityEngine;
using UnityEngine.Events;
using UnityEngine.UI;

/// <summary>
/// Each builder creates GameObjects through Obj and its helpers and fills the scripts' fields
/// directly or through Set. It wires Buttons so that a click command reaches the same methods a tap
/// would.
/// </summary>
public static class Scenes
{
    /// <summary>
    /// The order here is the order shown in the usage message. Build treats any name other than
    /// game or classic as demos, so callers check a name against this list first.
    /// </summary>
    public static readonly string[] Names = { "game", "classic", "demos" };

    public static void Build(string scene)
    {
        if (scene == "game")
        {
            Game();
        }
        else if (scene == "classic")
        {
            Classic();
        }
        else
        {
            Demos();
        }
    }

    /// <summary>
    /// A null parent leaves the object at the root. Passing active false creates it switched off,
    /// as for objects that are turned on later.
    /// </summary>
    static GameObject Obj(string name, GameObject parent = null, bool active = true)
    {
        var g = new GameObject(name);
        g.transform.parent = parent?.transform;
        g.SetActive(active);
        return g;
    }

    /// <summary>
    /// Creates a new object holding one component of type T and returns that component, not the
    /// object.
    /// </summary>
    static T Add<T>(string name, GameObject parent = null, bool active = true) where T : Component, new() =>
        Obj(name, parent, active).AddComponent<T>();

    static Text Label(string name, string text = "", GameObject parent = null)
    {
        var label = Add<Text>(name, parent);
        label.text = text;
        return label;
    }

    /// <summary>
    /// Adds a fresh Button with a single listener and returns the object, so calls can be chained.
    /// </summary>
    static GameObject Listen(GameObject g, UnityAction call)
    {
        g.AddComponent<Button>().onClick.AddListener(call);
        return g;
    }

    static GameObject Btn(string name, UnityAction call, GameObject parent = null) => Listen(Obj(name, parent), call);

    /// <summary>
    /// Clips carry only a name; no audio data is set.
    /// </summary>
    static AudioClip Clip(string name) => new AudioClip { name = name };

    /// <summary>An inspector value, private [SerializeField] ones too.</summary>
    static void Set(object target, string field, object value) =>
        target.GetType().GetField(field, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic).SetValue(target, value);

    /// <summary>
    /// Each tween made here lasts 0.5 seconds; callers choose the property and the from and to
    /// values.
    /// </summary>
    static TweenTransforms Tween(GameObject g, TweenTransforms.Property property, Vector3 from, Vector3 to)
    {
        var tween = g.AddComponent<TweenTransforms>();
        tween.property = property;
        tween.from = from;
        tween.to = to;
        tween.duration = 0.5f;
        return tween;
    }

    /// <summary>
    /// Scales from 1.5 back to 1 on x and y, with z held at 1.
    /// </summary>
    static TweenTransforms Pulse(GameObject g) => Tween(g, TweenTransforms.Property.Scale, new Vector3(1.5f, 1.5f, 1), new Vector3(1, 1, 1));

    /// <summary>
    /// Each sequence gets its own object with a single Pulse tween on it.
    /// </summary>
    static TweenSequence Sequence(string name)
    {
        var g = Obj(name);
        var sequence = g.AddComponent<TweenSequence>();
        sequence.tweens = new TweenBase[] { Pulse(g) };
        return sequence;
    }

    /// <summary>
    /// Every reference NewGameManager and the other scripts read is filled in here, because Load
    /// runs Engine.Frame right after Build.
    /// </summary>
    static void Game()
    {
        // NewGameManager, Money and ItemInfoData share one object.
        var manager = Obj("NewGameManager");
        var ngm = manager.AddComponent<NewGameManager>();
        var money = manager.AddComponent<Money>();
        var items = manager.AddComponent<ItemInfoData>();
        var st = Add<ScoreTracker>("ScoreTracker");
        var soundObject = Obj("SoundManager");
        soundObject.AddComponent<AudioSource>();
        var sm = soundObject.AddComponent<SoundManager>();
        // Each private instance field of type AudioClip on SoundManager gets a clip named after
        // the field, so a new clip field is filled without a change here. Public clip fields and
        // ones declared on a base class are not filled.
        foreach (var field in typeof(SoundManager).GetFields(BindingFlags.Instance | BindingFlags.NonPublic).Where(f => f.FieldType == typeof(AudioClip)))
        {
            field.SetValue(sm, Clip(field.Name));
        }

        // The monsters, Red, Blue, Green and Purple, answer 1 to 4.
        var monsters = new[] { "Red", "Blue", "Green", "Purple" }.Select((name, i) =>
        {
            var g = Obj(name);
            // Each controller points at the shared manager, and its ButtonPress becomes the
            // Button's listener, so "click Red" calls it.
            var controller = g.AddComponent<ButtonController>();
            controller.thisButtonNumber = i + 1;
            controller.ngm = ngm;
            Listen(g, controller.ButtonPress);
            g.AddComponent<AudioSource>().clip = Clip(name + "Sound");
            // The Animator is added here so the GetComponent<Animator> calls below for Green and
            // Purple find it.
            g.AddComponent<Animator>();
            return g;
        }).ToArray();
        // A particle system made with a parent becomes a child of that monster.
        ParticleSystem Particles(string name, GameObject parent = null) => Add<ParticleSystem>(name, parent);
        // Each monster's animation script gets the shared SoundManager and its own particle
        // systems, all named after its colour.
        var ka = monsters[0].AddComponent<Kurl_Animation>();
        (ka.sm, ka.kurlFartEffect, ka.kurlNonFartEffect, ka.redBurstEffect) = (sm, Particles("RedFart", monsters[0]), Particles("RedNonFart", monsters[0]), Particles("RedBurst", monsters[0]));
        var tg = monsters[1].AddComponent<TG_Animations>();
        (tg.sm, tg.tgFartEffect, tg.tgNonFartEffect, tg.tgNonFartEffect2, tg.blueBurstEffect) = (sm, Particles("BlueFart", monsters[1]), Particles("BlueNonFart", monsters[1]), Particles("BlueNonFart2", monsters[1]), Particles("BlueBurst", monsters[1]));
        var da = monsters[2].AddComponent<DaevonAnimation>();
        (da.sm, da.refAnimator, da.daevonFartEffect, da.daevonNonFartEffect, da.greenBurstEffect) = (sm, monsters[2].GetComponent<Animator>(), Particles("GreenFart", monsters[2]), Particles("GreenNonFart", monsters[2]), Particles("GreenBurst", monsters[2]));
        var ma = monsters[3].AddComponent<MalicatAnimation>();
        (ma.sm, ma.refAnimator, ma.maliFartEffect, ma.maliNonFartEffect, ma.purpleBurstEffect) = (sm, monsters[3].GetComponent<Animator>(), Particles("PurpleFart", monsters[3]), Particles("PurpleNonFart", monsters[3]), Particles("PurpleBurst", monsters[3]));
        (ngm.ka, ngm.tg, ngm.da, ngm.ma, ngm.st, ngm.sm) = (ka, tg, da, ma, st, sm);
        (ngm.redButton, ngm.blueButton, ngm.greenButton, ngm.purpleButton) = (monsters[0].GetComponent<Button>(), monsters[1].GetComponent<Button>(), monsters[2].GetComponent<Button>(), monsters[3].GetComponent<Button>());

        // The HUD.
        (ngm.scoreText, ngm.scoreText2, ngm.highScoreText, ngm.highRoundScoreText, ngm.RoundText, ngm.timerText) =
            (Label("ScoreText"), Label("ScoreText2"), Label("HighScoreText"), Label("HighRoundScoreText"), Label("RoundText"), Label("TimerText"));
        (ngm.debugTextCounter, ngm.debugTextMaxCounter, ngm.debugTextGameState, ngm.debugAdActivate, ngm.debugAdCounter) =
            (Label("DebugCounter"), Label("DebugMaxCounter"), Label("DebugGameState"), Label("DebugAdActivate"), Label("DebugAdCounter"));
        (ngm.debugTextRed, ngm.debugTextBlue, ngm.debugTextGreen, ngm.debugTextPurple) =
            (Label("DebugRed", "RED"), Label("DebugBlue", "BLUE"), Label("DebugGreen", "GREEN"), Label("DebugPurple", "PURPLE"));
        // The Go label also carries the GoWordsTween that the manager keeps.
        ngm.goWordsTween = Label("GoText").gameObject.AddComponent<GoWordsTween>();
        // The ray-cast blocker starts switched off.
        ngm.rayCastObj = Obj("RayCastBlocker", null, false);
        (ngm.ts_correct, ngm.ts_incorrect, ngm.ts_ScoreText, ngm.ts_PigeonImage, ngm.ts_ThumbsUp) =
            (Sequence("CorrectFX"), Sequence("IncorrectFX"), Sequence("ScoreTextFX"), Sequence("PigeonImage"), Sequence("ThumbsUp"));
        // The board starts at y -800, the same point its tween moves from, and the tween brings it
        // up to the origin.
        var board = Obj("ScoreBoard");
        board.transform.localPosition = new Vector3(0, -800, 0);
        var ac = board.AddComponent<AnimationController>();
        ac.scorePanel = board.AddComponent<Animator>();
        ngm.ac = ac;
        ngm.ScoreBoard = Tween(board, TweenTransforms.Property.Position, new Vector3(0, -800, 0), new Vector3(0, 0, 0));
        // The top score slides from y 600 down to 400.
        ngm.topScore = Tween(Obj("TopScore"), TweenTransforms.Property.Position, new Vector3(0, 600, 0), new Vector3(0, 400, 0));
        (ngm.waiting, ngm.going, ngm.pulseText) = (Pulse(Obj("Waiting")), Pulse(Obj("Going")), Pulse(ngm.highScoreText.gameObject));

        // Effects: the hint fingers, the circles under the monsters and the high-score fireworks.
        var fp = Add<FingerPoint>("FingerPoint");
        fp.ngm = ngm;
        ngm.fp = fp;
        // Set builds field names from the index, so this fills fingerImage1 to fingerImage4,
        // moveUpDown1 to 4 and fingerAlpha1 to 4. Each finger bobs 40 units up from its place.
        for (int i = 1; i <= 4; i++)
        {
            var finger = Obj("Finger" + i, fp.gameObject);
            finger.AddComponent<Image>();
            Set(fp, "fingerImage" + i, finger);
            Set(fp, "moveUpDown" + i, Tween(finger, TweenTransforms.Property.Position, new Vector3(0, 0, 0), new Vector3(0, 40, 0)));
            Set(fp, "fingerAlpha" + i, finger.AddComponent<TweenAlpha>());
        }
        var vfx = Add<VFXManager>("VFXManager");
        ngm.vfxm = vfx;
        // Fills redCircle, blueCircle, greenCircle and purpleCircle with particle systems under
        // the VFX manager, each created inactive.
        foreach (var circle in new[] { "red", "blue", "green", "purple" })
        {
            Set(vfx, circle + "Circle", Add<ParticleSystem>(circle + "Circle", vfx.gameObject, false));
        }
        ngm.highscore = Particles("HighScore");
        ngm.highscore2 = Particles("HighScore2");
        // Both firework systems carry a FireworksDeathSound that uses the shared SoundManager.
        ngm.highscore.gameObject.AddComponent<FireworksDeathSound>().sm = sm;
        ngm.highscore2.gameObject.AddComponent<FireworksDeathSound>().sm = sm;
        ngm.scoreBurst = Particles("ScoreBurst");

        // The logo intro, switched on by NewGameManager.Start.
        var logoStuff = Obj("LogoStuff", null, false);
        ngm.toggleOnLogoStuff = logoStuff;
        // The logo, pigeons, background and effects are all children of LogoStuff, so they stay
        // inactive with it until it is switched on.
        var logo = logoStuff.AddComponent<TweenLogo>();
        (logo.logo, logo.pigeon1, logo.pigeon2, logo.pigeonSmall1, logo.pigeonSmall2) =
            (Obj("Logo", logoStuff), Obj("LogoPigeon1", logoStuff), Obj("LogoPigeon2", logoStuff), Obj("SmallPigeon1", logoStuff), Obj("SmallPigeon2", logoStuff));
        logo.background = Add<Image>("LogoBackground", logoStuff);
        (logo.movingEffects1, logo.movingEffects2, logo.smallPigeonEffects1, logo.smallPigeonEffects2) =
            (Particles("MovingEffects1", logoStuff), Particles("MovingEffects2", logoStuff), Particles("SmallPigeonEffects1", logoStuff), Particles("SmallPigeonEffects2", logoStuff));

        // The starting buttons and the ad button.
        var starter = Obj("Start").AddComponent<StartGameButton>();
        starter.ngm = ngm;
        // The Start object's own Button calls StartGameButton1; AddToList is a separate object
        // with its own button.
        Listen(starter.gameObject, starter.StartGameButton1);
        Btn("AddToList", starter.AddToListButton);
        var ads = Add<NewAds>("Ads");
        var playAd = Btn("PlayAd", ads.ShowAd);
        // The ad button starts hidden and reaches the manager's private playAdButton through Set.
        playAd.SetActive(false);
        Set(ngm, "playAdButton", playAd);

        // The tutorial; its score panel shows when it closes.
        var scorePanel = Obj("ScorePanel", null, false);
        var tutorial = Obj("Tutorial");
        var help = tutorial.AddComponent<Help>();
        help.helpObj = Obj("HelpPanel", tutorial);
        // Help's private fields are filled through Set. The help text, go text and finger images
        // sit under HelpPanel.
        Set(help, "helpText", Label("HelpText", "Watch Monsters", help.helpObj));
        var helpGoText = Label("HelpGoText", "Go!", help.helpObj);
        // The Go text exists from the start but is switched off.
        helpGoText.gameObject.SetActive(false);
        Set(help, "helpGoText", helpGoText);
        Set(help, "fingerHelpImage", Obj("FingerHelpImage", help.helpObj, false));
        Set(help, "fingerHelpImage2", Obj("FingerHelpImage2", help.helpObj, false));
        // Fills pigeon1 to pigeon7; only Pigeon1 starts active.
        for (int i = 1; i <= 7; i++)
        {
            Set(help, "pigeon" + i, Obj("Pigeon" + i, help.helpObj, i == 1));
        }
        (help.ts_correct, help.scorePanel, help.kurl_Animation, help.tG_Animations) = (ngm.ts_correct, scorePanel, ka, tg);
        // One tap on Next does both steps: StepForward, then HelpStep.
        Btn("HelpNext", () => { help.StepForward(); help.HelpStep(); }, tutorial);
        Btn("HelpReset", help.ResetHelp, tutorial);
        Btn("HelpClose", help.CloseHelp, tutorial);
        (st.my, st.ftueStuff) = (money, tutorial);

        // The store and its celebration.
        var store = Obj("Store");
        // Builds nine store items, numbered 0 to 8.
        for (int i = 0; i < 9; i++)
        {
            // A fresh copy is made on each pass for the lambda to capture. Capturing i instead
            // would give every button the value 9, which i holds after the loop ends.
            int itemNumber = i;
            var item = Btn("Item" + i, () => money.PurchaseItem(itemNumber), store);
            var itemButton = item.AddComponent<ItemDataButton>();
            itemButton.itemNumber = i;
            // Each item holds its price label, a Purchased Icon image and a Price Tag Image object
            // as children.
            itemButton.itemPrice = Label("Price" + i, "", item);
            Obj("Purchased Icon", item).AddComponent<Image>();
            Obj("Price Tag Image", item);
        }
        var effect = Add<PurchaseEffect>("PurchaseEffect");
        var bling = Obj("Bling", effect.gameObject);
        effect.toggleOnOff = bling;
        (effect.iconImage, effect.sunRays, effect.sunRays2, effect.hex, effect.hex2, effect.darkBackground) =
            (Obj("IconImage", bling), Obj("SunRays", bling), Obj("SunRays2", bling), Obj("Hex", bling), Obj("Hex2", bling), Obj("DarkBackground", bling));
        // Only the dark background gets a SpriteRenderer, and alphaBackground starts as fully
        // transparent black.
        effect.darkBackground.AddComponent<SpriteRenderer>();
        effect.alphaBackground = new Color(0, 0, 0, 0);
        effect.backParticleEffect = Particles("BackParticleEffect", bling);
        // The close button is a child of the effect object, not of Bling, and it calls
        // BlingButton.
        effect.closeButton = Btn("BlingClose", effect.BlingButton, effect.gameObject).GetComponent<Button>();
        (money.sm, money.iz, money.purchaseEffect, money.scoreDots) = (sm, items, effect, Obj("ScoreDots"));
        (money.moneyText, money.moneyStoreText, money.MoneyTweenText) = (Label("MoneyText"), Label("MoneyStoreText"), Label("MoneyTweenText"));
        money.notEnoughMoney = Particles("NotEnoughMoney");
        // The not-enough-money image shakes in from x -20 to 0.
        money.NotEnoughMoneyImageShake = Tween(Obj("NotEnoughMoneyImage"), TweenTransforms.Property.Position, new Vector3(-20, 0, 0), new Vector3(0, 0, 0));

        // The score screen and the other objects of their own.
        var movement = Add<UIMovement>("UIMovement");
        (movement.ScoreScreen, movement.ScoreButton) = (Obj("ScoreScreen"), Obj("ScoreButton"));
        // Both the score screen and its button start at x -500.
        movement.ScoreScreen.transform.localPosition = movement.ScoreButton.transform.localPosition = new Vector3(-500, 0, 0);
        var toggle = Add<ToggleScorePanel>("ToggleScorePanel");
        toggle.scorePanel = scorePanel;
        // Test is reached only through the TestMove button below.
        var test = Add<Test>("Test");

        // The buttons that call one method each, named after it.
        foreach (var (name, call) in new (string, UnityAction)[]
        {
            ("AdCounterIncrease", ngm.AdCounterIncrease), ("AdCounterReset", ngm.AdCounterReset), ("AdCounterActivateSet", ngm.AdCounterActivateSet),
            ("AdCounterSafety", ngm.AdCounterSafety), ("StopHighScoreParticle", ngm.StopHighScoreParticle), ("DeleteHighScoreDebug", ngm.DeleteHighScoreDebug),
            ("FtueDisable", st.FtueDisable), ("TestRemoveMoney", st.TestRemoveMoney), ("DebugDeleteSavedFile", st.DebugDeleteSavedFile),
            ("Add", st.Add), ("Subtract", st.Subtract), ("HighRoundScoreAdd", st.HighRoundScoreAdd), ("DebugShowPurchasedItems", money.DebugShowPurchasedItems),
            ("ScorePanelIn", ac.ScorePanelIn), ("ScorePanelOut", ac.ScorePanelOut), ("EnableScorePanel", toggle.EnableScorePanel),
            ("ScoreScreenInOut", movement.ScoreScreenInOut), ("ScoreScreenButtons", movement.ScoreScreenButtons), ("TestMove", test.TestMove),
            ("TweenLogoNow", logo.TweenLogoNow), ("CheckDisable", logo.CheckDisable), ("TweenPigeonsSequence", logo.TweenPigeonsSequence),
            ("Kurl_BurstFX", ka.Kurl_BurstFX), ("TGBurstFX", tg.TGBurstFX), ("DaevonBurstFX", da.DaevonBurstFX), ("MalicatBurstFX", ma.MalicatBurstFX),
        })
        {
            // Each object is named after its method, so "click AdCounterReset" calls
            // ngm.AdCounterReset. None of these objects has a parent.
            Btn(name, call);
        }
    }

    /// <summary>The older lights game: Red, Blue, Green and Purple are lights and buttons at once.</summary>
    static void Classic()
    {
        // Builds the older game: a GameManager with four lights that are also buttons, their
        // sounds, and the timing values.
        var gm = Add<GameManager>("GameManager");
        // The lights pass 0 to 3 to ColorPressed, Red 0 up to Purple 3, unlike the 1 to 4 of the
        // game scene. Select's index is a fresh parameter on each call, so each lambda keeps its
        // own i.
        var lights = new[] { "Red", "Blue", "Green", "Purple" }.Select((name, i) => Btn(name, () => gm.ColorPressed(i))).ToArray();
        // colors and buttonSounds follow the same order as lights, so index i means the same
        // colour in each.
        gm.colors = lights.Select(g => g.AddComponent<SpriteRenderer>()).ToArray();
        foreach (var light in gm.colors)
        {
            // The lights start at half alpha.
            light.color = new Color(1, 1, 1, 0.5f);
        }
        gm.buttonSounds = lights.Select(g => g.AddComponent<AudioSource>()).ToArray();
        foreach (var sound in gm.buttonSounds)
        {
            // A component's name is its object's name, so the clips are RedTone, BlueTone,
            // GreenTone and PurpleTone.
            sound.clip = Clip(sound.name + "Tone");
        }
        (gm.correct, gm.incorrect) = (Add<AudioSource>("Correct"), Add<AudioSource>("Incorrect"));
        (gm.correct.clip, gm.incorrect.clip) = (Clip("correct"), Clip("incorrect"));
        (gm.scoreText, gm.highScoreText, gm.scorePanel) = (Label("ScoreText"), Label("HighScoreText"), Obj("ScorePanel", null, false));
        (gm.stayLit, gm.waitBetweenLights, gm.timeLapse, gm.activeSequence) = (0.5f, 0.25f, 1f, new System.Collections.Generic.List<int>());
        // MonsterGameObject is an empty object with no components.
        Obj("MonsterGameObject");
        Btn("Start", gm.StartGame);
    }

    static void Demos()
    {
        // Tagged MainCamera so that lookups of the main camera find it. Each demo script below
        // gets an object of its own.
        var camera = Obj("Main Camera");
        camera.tag = "MainCamera";
        camera.AddComponent<Camera>();
        // The camera sits 10 units back on z, in front of objects at the origin.
        camera.transform.localPosition = new Vector3(0, 0, -10);
        Add<FollowMouse>("Follower");
        Add<BillboardCameraPlaneUVFX>("Billboard");
        var path = Add<Paths>("PathTarget");
        // The path demo's target is its own transform.
        path.target = path.transform;
        var cube = Obj("Cube");
        cube.AddComponent<Renderer>();
        // Sequences2 drives the cube's transform; the cube also gets a Renderer.
        cube.AddComponent<Sequences2>().cube = cube.transform;
    }
}
