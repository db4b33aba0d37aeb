/*
 * Each test runs the "game" scene in its own data folder. Where a test needs saved progress, it
 * first writes scoreTracker.dat as JSON ScoreData. It then loads the scene, sends clicks and
 * waits, and checks printed lines, on-screen text, component fields and the save file read back
 * after the action. The helpers turn the steps in NewGameManager.activeSequence into monster
 * names. This lets a test press the right or the wrong monster whatever sequence the seed
 * produces. Several tests call Load twice, and the second load reads whatever the first run saved.
 */
using System.IO;
using System.Linq;
using UnityEngine;
using UnityEngine.UI;
using Xunit;

/// <summary>The main game, as play/ builds it.</summary>
public class GameTests : SceneTest
{
    /// <summary>
    /// These three arrays run in parallel and are indexed by step minus 1. For example, step 2 is
    /// Blue, with the state "Blue_Farting" and the sound "fart6".
    /// </summary>
    static readonly string[] monsters = { "Red", "Blue", "Green", "Purple" };
    static readonly string[] states = { "Red_Fart", "Blue_Farting", "Green_Fart", "Purple_Fart" };
    static readonly string[] farts = { "fart4", "fart6", "fart5", "fart2" };

    static NewGameManager Ngm => Get<NewGameManager>("NewGameManager");
    /// <summary>
    /// Game steps run from 1 to 4, unlike the classic scene's 0 to 3, so one is subtracted.
    /// </summary>
    static string Monster(int step) => monsters[step - 1];
    /// <summary>
    /// This picks the monster after the right one, wrapping round. Step 1 gives Blue, and step 4
    /// gives Red instead of Purple, so the result is never the right monster.
    /// </summary>
    static string Wrong(int step) => monsters[step % 4];

    /// <summary>
    /// The save lives in the folder that SceneTest creates for each test, so a test starts with no
    /// save unless it writes one.
    /// </summary>
    string SavePath => Path.Combine(data, "scoreTracker.dat");
    /// <summary>
    /// The file is read again on every access, so each read sees what the last action wrote.
    /// </summary>
    ScoreData Saved => JsonUtility.FromJson<ScoreData>(File.ReadAllText(SavePath));
    /// <summary>
    /// A save has to be written before Load so that the scene picks it up.
    /// </summary>
    void Save(ScoreData saved) => File.WriteAllText(SavePath, JsonUtility.ToJson(saved));

    /// <summary>What the Text NAME shows, as `screen` prints it.</summary>
    string Screen(string name) => Run("screen").Split('\n').First(line => line.StartsWith(name + ": ")).Substring(name.Length + 2);

    /// <summary>Starts a game and waits out the playback of round 1.</summary>
    string StartGame() => Run("click Start", "wait 3");

    /// <summary>Taps the round's steps back; the last right tap starts the next round.</summary>
    string RepeatRound() => Run(Ngm.activeSequence.Take(Ngm.maxCounter).Select(step => "click " + Monster(step)).ToList().ToArray());

    /// <summary>
    /// The wrong tap answers the first step of round 1, and the 0.1 s wait lets the end of the game
    /// run.
    /// </summary>
    string LoseAGame() => StartGame() + Run("click " + Wrong(Ngm.activeSequence[0]), "wait 0.1");

    [Fact]
    public void StartPlaysOneStepBackThenSaysGo()
    {
        Load("game");
        // A tap before any game reads past the empty sequence: the console shows it, and the game goes on.
        Assert.Contains("ArgumentOutOfRangeException", Run("click Red"));
        // For 0.1 s into playback, the single step's button is disabled, so tapping it starts no
        // answer check.
        Run("click Start", "wait 0.1");
        int step = Assert.Single(Ngm.activeSequence);
        Assert.InRange(step, 1, 4);
        Assert.False(Get<Button>(Monster(step)).enabled);
        Assert.DoesNotContain("Checking Answer", Run("click " + Monster(step)));
        Assert.True(Obj("redCircle").activeSelf && Obj("purpleCircle").activeSelf);

        // The total wait is 0.1 + 2.9 = 3 s, the same as StartGame.
        var played = Run("wait 2.9");
        Assert.Contains($"[animator] {Monster(step)}: {states[step - 1]}", played);
        Assert.Contains("[sound] SoundManager: " + farts[step - 1], played);
        Assert.Contains("[text] GoText: Go!", played);
        // A lower bound of 0 also fails when "Round 1" is missing, because IndexOf returns -1. The
        // upper bound requires "Round 1" to come before "Go!".
        Assert.InRange(played.IndexOf("[text] GoText: Round 1"), 0, played.IndexOf("[text] GoText: Go!"));
        Assert.True(Get<Button>(Monster(step)).enabled);

        // Without a tap, the finger points at the step's monster 3 s after Go!.
        Assert.False(Obj("Finger" + step).activeSelf);
        Run("wait 2.1");
        Assert.True(Obj("Finger" + step).activeSelf);
    }

    [Fact]
    public void PressingAMonsterPlaysItsSoundUntilTheRelease()
    {
        Load("game");
        var press = Run("click Start", "click Blue");
        // The same IndexOf check requires the sound to start before the stop that the release
        // triggers.
        Assert.InRange(press.IndexOf("[sound] Blue: BlueSound"), 0, press.IndexOf("[sound] Blue: stop"));
        Assert.DoesNotContain("Exception", press);
    }

    [Fact]
    public void RightTapsScoreAndEachRoundPlaysALongerSequence()
    {
        Load("game");
        StartGame();
        Assert.Contains("Answer is correct!", RepeatRound());
        // One right round gives a score of 1 and moves the game to round 2.
        Assert.Equal((1, 2), (Ngm.score, Ngm.round));

        // The 3.5 s wait covers the playback of two steps. Splitting on "[animator]" and
        // subtracting one counts exactly two animator lines.
        var playback = Run("wait 3.5");
        Assert.Contains("[text] GoText: Round 2", playback);
        Assert.Equal(2, playback.Split("[animator]").Length - 1);
        RepeatRound();
        Run("wait 0.1");
        // The score is 1 after round 1 plus two right taps in round 2, giving 3. It is shown with
        // a leading space.
        Assert.Equal((" 3", "3"), (Screen("ScoreText"), Screen("RoundText")));

        // The timer restarts at 5 s on each right tap, counts down and stops at 0.
        Assert.StartsWith("Time: 4.", Screen("TimerText"));
        // At 0.1 s after the last tap, the timer reads 4.something. Six seconds later, it has
        // stopped at 0.
        Run("wait 6");
        Assert.Equal("Time: 0", Screen("TimerText"));
    }

    [Fact]
    public void AWrongTapEndsTheGamePaysCoinsAndKeepsTheRecords()
    {
        Load("game");
        StartGame();
        RepeatRound();
        Run("wait 3.5");
        // The game is lost in round 2 with a score of 1. The save already holds 0.01, 1 and 2
        // after 0.1 s, while the shown money still reads $0.00.
        Assert.Contains("[sound] SoundManager: wrong", Run("click " + Wrong(Ngm.activeSequence[0]), "wait 0.1"));
        var saved = Saved;
        Assert.Equal((0.01f, 1, 2), (saved.MoneySaved, saved.HighScoreSaved, saved.HighRoundScoreSaved));
        Assert.False(Obj("redCircle").activeSelf);
        Assert.Equal("$0.00", Screen("MoneyTweenText"));

        Run("wait 2");
        // About 5 s after the loss, the fireworks play and the shown money has caught up with the
        // save.
        Assert.Equal(0, Obj("ScoreBoard").transform.localPosition.y);
        Assert.Equal(("1", "2"), (Screen("HighScoreText"), Screen("HighRoundScoreText")));
        Assert.Contains("[sound] SoundManager: fireworks1", Run("wait 3.2"));
        Assert.Equal("$0.01", Screen("MoneyTweenText"));
    }

    [Fact]
    public void AFreshSceneLoadsTheSavedProgress()
    {
        // Saved item flags are numbered one above the item objects: itemPurchased3Saved marks
        // Item2, while Item0 stays unowned.
        Save(new ScoreData { HighScoreSaved = 7, HighRoundScoreSaved = 4, MoneySaved = 2.5f, Ftue_DisableSaved = true, itemPurchased3Saved = true });
        Load("game");
        Assert.Equal(("7", "4", "$2.50"), (Screen("HighScoreText"), Screen("HighRoundScoreText"), Screen("MoneyStoreText")));
        Assert.False(Obj("Tutorial").activeSelf);
        Assert.True(Obj("Item2").transform.Find("Purchased Icon").gameObject.activeSelf);
        Assert.False(Obj("Item0").transform.Find("Purchased Icon").gameObject.activeSelf);
    }

    [Fact]
    public void AMalformedSaveKeepsTheDefaults()
    {
        // Load returns what the first frame printed, so no exception may reach the console. The
        // defaults of 0, $0.00 and a visible tutorial have to remain.
        File.WriteAllText(SavePath, "{ not json");
        Assert.DoesNotContain("Exception", Load("game"));
        Assert.Equal(("0", "$0.00"), (Screen("HighScoreText"), Screen("MoneyStoreText")));
        Assert.True(Obj("Tutorial").activeSelf);
    }

    [Fact]
    public void DebugButtonsChangeWhatIsSaved()
    {
        Save(new ScoreData { HighScoreSaved = 7, HighRoundScoreSaved = 4, MoneySaved = 2.5f });
        Load("game");
        // Starting from the save, the high score goes 7 → 9 → 8, the high round goes 4 → 5, and
        // the money goes from 2.5 to 0.
        Run("click Add", "click Add", "click Subtract", "click HighRoundScoreAdd", "click TestRemoveMoney");
        Assert.Equal((8, 5, 0f), (Saved.HighScoreSaved, Saved.HighRoundScoreSaved, Saved.MoneySaved));
        // The first button zeroes both records but keeps the file, and the second deletes it.
        Run("click DeleteHighScoreDebug");
        Assert.Equal((0, 0), (Saved.HighScoreSaved, Saved.HighRoundScoreSaved));
        Run("click DebugDeleteSavedFile");
        Assert.False(File.Exists(SavePath));
    }

    [Fact]
    public void HelpStepsThroughTheTutorialAndClosesIt()
    {
        Load("game");
        string[] texts =
        {
            "Monsters will take their turn", "After you see Go!, then repeat sequence by tapping Monsters",
            "If you tapped correctly, you'll advance to the next round!", "Each new round will require one additional move!",
            "Tap monsters in order!", "Go get em', Tiger!",
        };
        // Each HelpNext shows the next text and exactly one pigeon, Pigeon(step + 1), out of
        // Pigeon1 to Pigeon7.
        for (int step = 1; step <= 6; step++)
        {
            Run("click HelpNext");
            Assert.Equal(texts[step - 1], Get<Text>("HelpText").text);
            Assert.Equal(new[] { "Pigeon" + (step + 1) }, Enumerable.Range(1, 7).Select(i => "Pigeon" + i).Where(name => Obj(name).activeSelf));
        }
        Run("click HelpReset");
        Assert.Equal("Watch Monsters", Get<Text>("HelpText").text);
        Assert.True(Obj("Pigeon1").activeSelf && !Obj("Pigeon7").activeSelf);
        // From the reset, seven presses step through the six texts, and one more closes the help
        // and shows the score panel.
        for (int step = 1; step <= 7; step++)
        {
            Run("click HelpNext");
        }
        Assert.False(Obj("HelpPanel").activeSelf);
        Assert.True(Obj("ScorePanel").activeSelf);
    }

    [Fact]
    public void FtueDisableHidesTheTutorialForGood()
    {
        Load("game");
        Run("click FtueDisable");
        Assert.False(Obj("Tutorial").activeSelf);
        // The second load uses the same data folder, so it reads the flag that FtueDisable saved.
        Load("game");
        Assert.False(Obj("Tutorial").activeSelf);
    }

    [Fact]
    public void BuyingTakesThePriceOnceAndMarksTheItemOwned()
    {
        Save(new ScoreData { MoneySaved = 2 });
        Load("game");
        Assert.Contains("[sound] SoundManager: purchased", Run("click Item1", "wait 0.1"));
        // Buying Item1 takes 2 down to 1 and sets itemPurchased2Saved, again one above the item
        // number.
        Assert.Equal((1f, true), (Saved.MoneySaved, Saved.itemPurchased2Saved));
        var item = Obj("Item1").transform;
        Assert.True(item.Find("Purchased Icon").gameObject.activeSelf);
        Assert.False(item.Find("Price Tag Image").gameObject.activeSelf);
        Assert.True(Obj("Bling").activeSelf);
        // A second click on an owned item leaves the money at 1.
        Run("click Item1");
        Assert.Equal(1f, Get<ScoreTracker>("ScoreTracker").Money);
    }

    [Fact]
    public void TooFewCoinsBuyNothingAndTheTromboneKeepsItsCooldown()
    {
        Save(new ScoreData { MoneySaved = 2 });
        Load("game");
        Run("wait 2.1");
        // Two tries 0.1 s apart play the trombone only once, so its cooldown lasts longer than 0.1
        // s. Counting uses the same split-minus-one trick.
        var tries = Run("click Item7", "wait 0.1", "click Item7");
        Assert.Equal(1, tries.Split("[sound] SoundManager: sadTrombone").Length - 1);
        Assert.Equal(2f, Get<ScoreTracker>("ScoreTracker").Money);
        Assert.False(Get<Money>("NewGameManager").itemPurchased[7]);
        Assert.True(Get<ParticleSystem>("NotEnoughMoney").isPlaying);
        // After the failed buy, the image is expected to sit 1 to 20 units left of zero.
        Assert.InRange(X("NotEnoughMoneyImage"), -20, -1);
    }

    [Fact]
    public void TheCelebrationClosesOnlyAfterFiveSeconds()
    {
        Save(new ScoreData { MoneySaved = 5 });
        Load("game");
        // One second after opening, BlingClose does nothing, and the icon is at scale 40.
        Run("click Item0", "wait 1", "click BlingClose", "wait 1");
        Assert.True(Obj("BlingClose").activeSelf);
        Assert.Equal(40, Obj("IconImage").transform.localScale.x, 3);

        // This reload reads the save that the first purchase wrote. Here the close is pressed
        // after 5.1 s, and it hides the button and shrinks the icon to 0.
        Load("game");
        Run("click Item1", "wait 5.1", "click BlingClose", "wait 0.5");
        Assert.False(Obj("BlingClose").activeSelf);
        Assert.Equal(0, Obj("IconImage").transform.localScale.x, 3);

        // The next opening grows the hex layers back from the zero scale that closing left.
        Run("click Item3", "wait 1");
        Assert.Equal((1f, 1f), (Obj("Hex").transform.localScale.x, Obj("Hex2").transform.localScale.x));
    }

    [Fact]
    public void TheAdButtonShowsWhenTheCounterReachesItsMark()
    {
        // With a high score of 10, nine increases after the activate button, followed by a loss,
        // show no ad button. A tenth increase and another loss show it.
        Save(new ScoreData { HighScoreSaved = 10 });
        Load("game");
        Run("click AdCounterActivateSet");
        for (int i = 0; i < 9; i++)
        {
            Run("click AdCounterIncrease");
        }
        LoseAGame();
        Assert.False(Obj("PlayAd").activeSelf);
        Run("click AdCounterIncrease");
        LoseAGame();
        Assert.True(Obj("PlayAd").activeSelf);
        Assert.Contains("[ad] an ad was shown", Run("click PlayAd", "wait 0.1"));
    }

    [Fact]
    public void AboveTenTheMarkIsThreePastItNoButtonAndSafetyWraps()
    {
        Save(new ScoreData { HighScoreSaved = 11 });
        Load("game");
        // With a high score of 11, three increases make the counter 3, and AdActivate reads 3. A
        // fourth increase and a loss still show no button. Safety then sets the counter back to 0.
        Run("click AdCounterActivateSet", "click AdCounterIncrease", "click AdCounterIncrease", "click AdCounterIncrease", "click AdCounterSafety", "wait 0.1");
        Assert.Equal(("AdActivate: 3", "AdCounter: 3"), (Screen("DebugAdActivate"), Screen("DebugAdCounter")));
        Run("click AdCounterIncrease");
        LoseAGame();
        Assert.False(Obj("PlayAd").activeSelf);
        Run("click AdCounterSafety", "wait 0.1");
        Assert.Equal("AdCounter: 0", Screen("DebugAdCounter"));
    }

    [Fact]
    public void TheLogoIntroRunsThePigeonsOnceInTwoAndAHalfSecondsAndTheLogoInAndOut()
    {
        Load("game");
        // CheckDisable is clicked before each reading. The pigeon is expected near x = 0 at 1 s,
        // past -100 shortly after, and beyond -400 after about 2.7 s.
        Run("click CheckDisable", "wait 1");
        Assert.Equal(0, X("LogoPigeon1"), 1);
        Run("click CheckDisable", "wait 0.1");
        Assert.True(X("LogoPigeon1") > -100);
        Run("wait 1.5", "click CheckDisable", "wait 0.1");
        Assert.True(X("LogoPigeon1") < -400);

        // The logo is expected at x = 0 after 1 s and at x = 500 after 2.1 s.
        Run("click TweenLogoNow", "wait 1");
        Assert.Equal(0, X("Logo"), 1);
        Run("wait 1.1");
        Assert.Equal(500, X("Logo"), 1);
    }

    [Fact]
    public void ScorePanelButtonsSlideMoveAndPlay()
    {
        Load("game");
        // The first click slides both objects in to x = 283, and the second slides them out to
        // -500.
        Run("click ScoreScreenInOut", "wait 1.5");
        Assert.Equal((283f, 283f, 200f), (X("ScoreScreen"), X("ScoreButton"), Obj("ScoreButton").transform.localPosition.y));
        Run("click ScoreScreenInOut", "wait 1.6");
        Assert.Equal((-500f, -500f), (X("ScoreScreen"), X("ScoreButton")));
        Run("click ScoreScreenButtons", "wait 1.5");
        Assert.Equal(-400f, Obj("ScoreButton").transform.localPosition.y);

        // With the help closed, EnableScorePanel leaves the score panel hidden. The In and Out
        // buttons set the ScoreBoard animator's state by name.
        Run("click HelpClose", "click EnableScorePanel");
        Assert.False(Obj("ScorePanel").activeSelf);
        Run("click ScorePanelIn");
        Assert.Equal("ScorePanelIn", Get<Animator>("ScoreBoard").state);
        Run("click ScorePanelOut");
        Assert.Equal("ScorePanelOut", Get<Animator>("ScoreBoard").state);

        // Each click moves Test to the other end, so x goes to 200 and then back to 0.
        Run("click TestMove", "wait 1.2");
        Assert.Equal(200f, X("Test"));
        Run("click TestMove", "wait 1.2");
        Assert.Equal(0f, X("Test"));
    }

    [Fact]
    public void EachBurstButtonPlaysItsOwnMonstersBurst()
    {
        Load("game");
        var buttons = new[] { "Kurl_BurstFX", "TGBurstFX", "DaevonBurstFX", "MalicatBurstFX" };
        // The bursts stay on, so after the i-th click the first i + 1 monsters, in the order Red,
        // Blue, Green, Purple, are all expected to be playing.
        for (int i = 0; i < 4; i++)
        {
            Run("click " + buttons[i]);
            Assert.Equal(monsters.Take(i + 1), monsters.Where(monster => Get<ParticleSystem>(monster + "Burst").isPlaying));
        }
    }
}
