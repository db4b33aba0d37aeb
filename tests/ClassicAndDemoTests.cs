/*
 * Both classes load a scene through SceneTest, send it text commands ("click", "wait", "key",
 * "mouse") and then check the state of objects looked up by name or the lines printed during one
 * command batch. The classic tests never hard-code a colour. They read the sequence that
 * GameManager generated and press whatever it holds. The demo tests sample positions, rotations
 * and colours at fixed points in scene time.
 */
using BrateLor.ParticleSystems.Demos;
using BrateLor.Shaders.ImageEffects;
using UnityEngine;
using Xunit;

/// <summary>The older lights game, as play/ builds it.</summary>
public class ClassicTests : SceneTest
{
    /// <summary>
    /// Sequence values index this array directly, so the classic sequence holds 0 to 3. For
    /// example, a value of 2 means "Green".
    /// </summary>
    static readonly string[] lights = { "Red", "Blue", "Green", "Purple" };
    static GameManager Gm => Get<GameManager>("GameManager");
    /// <summary>
    /// The tests treat an alpha of 0.5 as dim and 1 as lit.
    /// </summary>
    static float Alpha(int light) => Get<SpriteRenderer>(lights[light]).color.a;

    [Fact]
    public void StartLightsAColourAfterTwoSecondsAndDimsItAfterStayLit()
    {
        Load("classic");
        // Waiting 1.9 s stops just short of the point where the first colour lights. The next 0.2
        // s crosses that point, so the tone line is looked for only in what that short wait
        // printed.
        Run("click Start", "wait 1.9");
        int first = Gm.activeSequence[0];
        Assert.Equal(0.5f, Alpha(first));
        Assert.Contains($"[sound] {lights[first]}: {lights[first]}Tone", Run("wait 0.2"));
        Assert.Equal(1f, Alpha(first));
        // The light was lit at 2.1 s and is expected to be dim again by 2.6 s.
        Run("wait 0.5");
        Assert.Equal(0.5f, Alpha(first));
    }

    [Fact]
    public void RightPressesKeepTheHighScoreAndAWrongOneEndsTheGame()
    {
        Load("classic");
        // After 2.6 s, the one-step playback is over, so the click counts as an answer.
        Run("click Start", "wait 2.6");
        Run("click " + lights[Gm.activeSequence[0]]);
        Assert.Equal(2, Gm.activeSequence.Count);
        // One right answer makes the sequence two steps long and stores 1 under "HiScore". After
        // the second round, these values become 3 and 2.
        Assert.Equal(1, PlayerPrefs.GetInt("HiScore"));
        Run("wait 1.4");
        Run("click " + lights[Gm.activeSequence[0]], "click " + lights[Gm.activeSequence[1]]);
        Assert.Equal(3, Gm.activeSequence.Count);
        Assert.Equal(2, PlayerPrefs.GetInt("HiScore"));

        Run("wait 2");
        // Adding 1 modulo 4 always picks a different colour than the first step. For example, 3
        // becomes 0.
        Assert.Contains("[sound] Incorrect: incorrect", Run("click " + lights[(Gm.activeSequence[0] + 1) % 4]));
        Assert.True(Obj("ScorePanel").activeSelf);
        Assert.False(Obj("MonsterGameObject").activeSelf);
    }

    [Fact]
    public void PFreezesTheLightsUntilPressedAgain()
    {
        Load("classic");
        // P is pressed at 2.1 s, while the first light is lit. With timeScale at 0, a further
        // second leaves it lit. After the second P, 0.6 s of running time dims it.
        Run("click Start", "wait 2.1", "key P", "wait 1");
        Assert.Equal(0f, Time.timeScale);
        Assert.Equal(1f, Alpha(Gm.activeSequence[0]));
        Run("key P", "wait 0.6");
        Assert.Equal(0.5f, Alpha(Gm.activeSequence[0]));
    }
}

/// <summary>The demo scripts, as play/ builds them.</summary>
public class DemoTests : SceneTest
{
    [Fact]
    public void PathTargetLoopsAlongItsClosedPath()
    {
        Load("demos");
        // The start position is taken before any time passes. The object is expected to be over a
        // unit away at 2 s and back within 0.01 at 4 s.
        var start = Obj("PathTarget").transform.position;
        Run("wait 2");
        Assert.True((Obj("PathTarget").transform.position - start).magnitude > 1);
        Run("wait 2");
        Assert.True((Obj("PathTarget").transform.position - start).magnitude < 0.01f);
    }

    [Fact]
    public void CubeMovesSixTurnsYellowThenYoyosBack()
    {
        Load("demos");
        var cube = Obj("Cube").transform;
        var material = Get<Renderer>("Cube").material;
        // The expected timeline is x = 3 with a 45° turn at 3 s, then x = 6 with no turn and a
        // yellow colour at 5 s, then back at x = 0 and white at 9 s.
        Run("wait 3");
        Assert.Equal(3, cube.position.x, 2);
        Assert.Equal(45, cube.eulerAngles.y, 2);
        Run("wait 2");
        Assert.Equal(6, cube.position.x, 2);
        Assert.Equal(0, cube.eulerAngles.y, 2);
        Assert.Equal(Color.yellow, material.color);
        Run("wait 4");
        Assert.Equal(0, cube.position.x, 2);
        Assert.Equal(Color.white, material.color);
    }

    [Fact]
    public void BillboardFacesTheCameraPlane()
    {
        Load("demos");
        var camera = Obj("Main Camera").transform;
        // The camera is turned before the wait, so the billboard has to follow during that frame.
        // The sum of the two forward vectors is near zero only when they point in opposite
        // directions.
        camera.eulerAngles = new Vector3(30, 90, 0);
        Run("wait 0.1");
        Assert.True((Obj("Billboard").transform.forward + camera.forward).magnitude < 0.001f);
    }

    [Fact]
    public void FollowerClosesOnThePointerAndWhilePausedOnlyIfItIgnoresTimeScale()
    {
        Load("demos");
        Run("mouse 300 200", "wait 1");
        Assert.True((Obj("Follower").transform.position - new Vector3(3, 2, -5)).magnitude < 0.01f);
        // Setting timeScale directly pauses the scene. The follower then stays at x = 3 until
        // ignoreTimeScale is switched on, and then it reaches the pointer at x = 0.
        Time.timeScale = 0;
        Run("mouse 0 0", "wait 1");
        Assert.Equal(3, X("Follower"), 2);
        Get<FollowMouse>("Follower").ignoreTimeScale = true;
        Run("wait 1");
        Assert.Equal(0, X("Follower"), 2);
    }

    /// <summary>
    /// The subclass supplies a shader and calls blit with null source and destination, so the
    /// material the base class builds can be observed.
    /// </summary>
    sealed class Effect : IEBase
    {
        public Effect() => shader = new Shader();

        public Material Blit()
        {
            blit(null, null);
            return material;
        }
    }

    [Fact]
    public void AnImageEffectBlitsWithOneHiddenMaterialUntilDisabled()
    {
        Load("demos");
        var effect = new GameObject("Effect").AddComponent<Effect>();
        // A frame passes before the first blit.
        Run("wait 0.1");
        var material = effect.Blit();
        Assert.Equal(HideFlags.HideAndDontSave, material.hideFlags);
        Assert.Same(material, effect.Blit());
        effect.gameObject.SetActive(false);
        // The check uses UnityEngine.Object's bool conversion, which is false once the object has
        // been destroyed.
        Assert.False(material);
    }
}
