/*
 * xUnit tests that drive the game scripts as the host does, through Program's Run commands and
 * static scene fields, or by calling a script's public method directly. The tests never call
 * Program.Main, so Build is not hooked to sceneLoaded and each scene load leaves an empty scene.
 * Program, the stub engine and DragAndDrop.move keep static state. That is why parallel runs are
 * turned off and the constructor resets the mouse and dragging before each test.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using UnityEngine;
using UnityEngine.SceneManagement;
using Xunit;
using static Program;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

// Each test loads a fresh scene and builds just the parts its job needs, as the host wires them.
public class JobTests
{
    public JobTests()
    {
        SceneManager.LoadScene("gamelvl1");
        // The up command runs a frame with the button released, clearing the held state a test
        // ending mid-drag would leave behind.
        Play("up");
        DragAndDrop.move = true;
    }

    private static void Play(params string[] lines)
    {
        foreach (string line in lines)
        {
            Run(line);
        }
    }

    private static string Scene => SceneManager.GetActiveScene().name;

    private static void Call<T>(string method) where T : MonoBehaviour, new()
    {
        // The new script gets Awake from AddComponent, but no frame runs, so Start and Update are
        // not called before the parameterless method.
        typeof(T).GetMethod(method).Invoke(new GameObject().AddComponent<T>(), null);
    }

    [Fact]
    public void MainMenuLoadsItsScenes()
    {
        string[] buttons = { "PlayGame story", "Options options", "AboutUs aboutus", "GameModes modes", "StudentLevel modesstudent", "RushLevel moderush", "BattleLevel modebattle", "GambitLevel modegambit", "Main mainMenu" };
        foreach (string[] button in buttons.Select(b => b.Split(' ')))
        {
            Call<MainMenu>(button[0]);
            Assert.Equal(button[1], Scene);
        }
    }

    [Fact]
    public void LevelSelectLoadsEveryLevelWithDraggingOn()
    {
        string[] buttons = typeof(levels).GetMethods().Select(m => m.Name).Where(n => n.StartsWith("Level")).ToArray();
        Assert.Equal(28, buttons.Length);
        foreach (string button in buttons)
        {
            DragAndDrop.move = false;
            Call<levels>(button);
            // A method named LevelN is expected to load gamelvlN and switch dragging back on.
            Assert.Equal(("gamelvl" + button.Substring("Level".Length), true), (Scene, DragAndDrop.move));
        }
    }

    [Fact]
    public void RestartAndRetryLoadTheirLevels()
    {
        DragAndDrop.move = false;
        Call<Restart>("RestartGame4");
        Assert.Equal(("gamelvl4", true), (Scene, DragAndDrop.move));
        SceneManager.LoadScene("gamelvl7");
        DragAndDrop.move = false;
        // defeatlvl.Level4 is expected to reload the active scene, gamelvl7, not gamelvl4.
        Call<defeatlvl>("Level4");
        Assert.Equal(("gamelvl7", true), (Scene, DragAndDrop.move));
        Call<Restart>("RestartGame");
        Assert.Equal("gamelvl1", Scene);
    }

    [Fact]
    public void SceneSwitcherLoadsOneOfItsScenesAtRandom()
    {
        SceneSwitcher switcher = new GameObject().AddComponent<SceneSwitcher>();
        switcher.scenes = new[] { "gamelvl2", "gamelvl5", "gamelvl9a" };
        HashSet<string> loaded = new HashSet<string>();
        // With three scenes picked at random, the chance that 60 loads miss one of them is about 3
        // × (2/3)^60, roughly 8 × 10^-11.
        for (int i = 0; i < 60; i++)
        {
            DragAndDrop.move = false;
            switcher.SwitchScene();
            Assert.True(DragAndDrop.move);
            loaded.Add(Scene);
        }
        Assert.Equal(switcher.scenes, loaded.OrderBy(s => s));
    }

    [Fact]
    public void QuitAsksTheApplicationToQuit()
    {
        bool quit = false;
        Application.quitting += () => quit = true;
        Call<ExitGame>("Quit");
        Assert.True(quit);
    }

    [Fact]
    public void DraggedObjectFollowsTheMouseUntilReleased()
    {
        Box();
        // The box keeps its offset from the mouse. A down at (0.25, 0.5) and a move to (2.25, 1.5)
        // shift it by (2, 1); after the release, a down at (6, 6) misses the box at (2, 1).
        Play("down 0.25 0.5", "move 2.25 1.5");
        Assert.Equal(new Vector3(2f, 1f), box.transform.position);
        Play("up", "down 6 6", "move 4 4");
        Assert.Equal(new Vector3(2f, 1f), box.transform.position);
    }

    [Fact]
    public void DragRules()
    {
        Box();
        // A down at x = 0.6 falls outside the 1 by 1 collider centred on the origin, whose edge is
        // at 0.5. With move switched off, a down on the box does not drag it either.
        Play("down 0.6 0", "move 3 3", "up");
        DragAndDrop.move = false;
        Play("down 0 0", "move 3 3");
        Assert.Equal(new Vector3(), box.transform.position);
    }

    [Fact]
    public void ReachingTheWinZoneWins()
    {
        Box();
        Level();
        Play("down 0 0", "move 3 0");
        Assert.Equal((false, true), (winPanel.activeSelf, DragAndDrop.move));
        Play("move 4.5 0");
        Assert.Equal((true, true, false, false, 0.2f), (winPanel.activeSelf, buttons.activeSelf, timer.activeSelf, DragAndDrop.move, audio.volume));
    }

    [Fact]
    public void CountdownShowsMinutesAndSecondsAndEndsTheGame()
    {
        Level();
        // 15 frames of 0.1 s leave 88.5 of the 90 seconds, shown as 01:28. The further 887 frames
        // bring the total to 90.2, past the limit.
        Play("wait 1.5");
        Assert.Equal(("01:28", false), (timerText.text, losePanel.activeSelf));
        Play("wait 88.7");
        Assert.Equal(("00:00", true, true, false, 0.1f), (timerText.text, losePanel.activeSelf, buttons.activeSelf, DragAndDrop.move, audio.volume));
    }

    [Fact]
    public void MoveLimitEndsTheGame()
    {
        Level();
        // Each press and release at (9, 9), away from every collider, is expected to count as one
        // move out of 10.
        Play("down 9 9", "up");
        Assert.Equal(("01/10", false), (movesText.text, losePanel.activeSelf));
        for (int i = 0; i < 9; i++)
        {
            Play("down 9 9", "up");
        }
        Assert.Equal(("-----", true, true, false, false, 0.1f), (movesText.text, losePanel.activeSelf, buttons.activeSelf, timer.activeSelf, DragAndDrop.move, audio.volume));
    }

    [Fact]
    public void SectionClicksShowAndHideTheContent()
    {
        Section();
        Play("wait 0.1");
        Assert.False(content.activeSelf);
        Play("press");
        Assert.True(content.activeSelf);
        Play("press");
        Assert.False(content.activeSelf);
    }

    [Fact]
    public void SectionInitializedBeforeStartKeepsItsState()
    {
        Section();
        // call invokes Initialize before its zero frame runs Start, so Start is expected not to
        // undo that state.
        Play("call CollapsibleButton.Initialize false");
        Assert.True(content.activeSelf);
    }

    // Which one of a cycle of objects shows before each of four steps; only one shows at a time.
    private static int[] Shown(GameObject[] objects, params string[] step)
    {
        // The first wait lets every Start run. Each check then records the single shown object
        // before one more step, so 0, 1, 2, 0 means the cycle wraps after the last.
        Play("wait 0.1");
        List<int> shown = new List<int>();
        for (int i = 0; i < 4; i++)
        {
            Assert.Single(objects, o => o.activeSelf);
            shown.Add(Array.FindIndex(objects, o => o.activeSelf));
            Play(step);
        }
        return shown.ToArray();
    }

    [Fact]
    public void AnimationShowsTheNextObjectEverySecond()
    {
        Shows();
        Assert.Equal(new[] { 0, 1, 2, 0 }, Shown(frames, "wait 1"));
    }

    [Fact]
    public void StorySlidesAdvanceOnEachPress()
    {
        Shows();
        Assert.Equal(new[] { 0, 1, 2, 0 }, Shown(slides, "down 9 9", "up"));
    }

    [Fact]
    public void VolumeSetsEveryAudioAndOutlivesSceneLoads()
    {
        Level();
        // A source made outside Level is expected to follow the volume too. After the reload, the
        // source rebuilt by Level is expected to reach 0.3 within one frame.
        AudioSource other = new GameObject().AddComponent<AudioSource>();
        Play("call AudioManager.OnVolumeChanged 0.3");
        Assert.Equal((0.3f, 0.3f), (audio.volume, other.volume));
        Call<defeatlvl>("Level4");
        Level();
        Play("wait 0.1");
        Assert.Equal(0.3f, audio.volume);
    }
}
