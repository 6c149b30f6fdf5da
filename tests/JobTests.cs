using System;
using System.Collections.Generic;
using System.Linq;
using UnityEngine;
using UnityEngine.SceneManagement;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

// Each test plays the host's level scene, loaded afresh, with the host's commands.
public class JobTests
{
    public JobTests()
    {
        Program.Begin();
        DragAndDrop.move = true;
    }

    private static void Play(params string[] lines)
    {
        foreach (string line in lines)
        {
            Program.Run(line);
        }
    }

    private static string Scene => SceneManager.GetActiveScene().name;

    private static Vector3 Box => Program.box.transform.position;

    [Fact]
    public void MainMenuLoadsItsScenes()
    {
        string[] buttons = { "PlayGame story", "Options options", "AboutUs aboutus", "GameModes modes", "StudentLevel modesstudent", "RushLevel moderush", "BattleLevel modebattle", "GambitLevel modegambit", "Main mainMenu" };
        foreach (string[] button in buttons.Select(b => b.Split(' ')))
        {
            Play("call MainMenu." + button[0]);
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
            Play("call levels." + button);
            Assert.Equal(("gamelvl" + button.Substring("Level".Length), true), (Scene, DragAndDrop.move));
        }
    }

    [Fact]
    public void RestartAndRetryLoadTheirLevels()
    {
        DragAndDrop.move = false;
        Play("call Restart.RestartGame4");
        Assert.Equal(("gamelvl4", true), (Scene, DragAndDrop.move));
        Play("call levels.Level7", "down 0 0", "move 4.5 0", "call defeatlvl.Level4");
        Assert.Equal(("gamelvl7", true, 0f), (Scene, DragAndDrop.move, Box.x));
        Play("call Restart.RestartGame");
        Assert.Equal("gamelvl1", Scene);
    }

    [Fact]
    public void SceneSwitcherLoadsOneOfItsScenesAtRandom()
    {
        HashSet<string> loaded = new HashSet<string>();
        for (int i = 0; i < 60; i++)
        {
            DragAndDrop.move = false;
            Play("call SceneSwitcher.SwitchScene");
            Assert.True(DragAndDrop.move);
            loaded.Add(Scene);
        }
        Assert.Equal(new[] { "gamelvl2", "gamelvl5", "gamelvl9a" }, loaded.OrderBy(s => s));
    }

    [Fact]
    public void QuitAsksTheApplicationToQuit()
    {
        bool quit = false;
        Application.quitting += () => quit = true;
        Play("call ExitGame.Quit");
        Assert.True(quit);
    }

    [Fact]
    public void DraggedObjectFollowsTheMouseUntilReleased()
    {
        Play("down 0.25 0.5", "move 2.25 1.5");
        Assert.Equal((2f, 1f), (Box.x, Box.y));
        Play("up", "down 6 6", "move 4 4");
        Assert.Equal((2f, 1f), (Box.x, Box.y));
    }

    [Fact]
    public void DragRules()
    {
        Play("down 0.6 0", "move 3 3", "up");
        Assert.Equal(0f, Box.x);
        DragAndDrop.move = false;
        Play("down 0 0", "move 3 3");
        Assert.Equal(0f, Box.x);
    }

    [Fact]
    public void ReachingTheWinZoneWins()
    {
        Play("down 0 0", "move 3 0");
        Assert.Contains("drag=on timer=01:29 moves=00/10 panels=[] volume=0.", Program.State());
        Play("move 4.5 0");
        Assert.Contains("drag=off timer=01:29(hidden) moves=00/10 panels=[win,buttons] volume=0.2", Program.State());
    }

    [Fact]
    public void CountdownShowsMinutesAndSecondsAndEndsTheGame()
    {
        Assert.Contains("drag=on timer=01:30", Program.State());
        Play("wait 1.5");
        Assert.Contains("timer=01:28 moves=00/10 panels=[]", Program.State());
        Play("wait 88.7");
        Assert.Contains("drag=off timer=00:00 moves=00/10 panels=[lost,buttons] volume=0.1", Program.State());
    }

    [Fact]
    public void MoveLimitEndsTheGame()
    {
        Play("down 9 9", "up");
        Assert.Contains("moves=01/10 panels=[]", Program.State());
        for (int i = 0; i < 9; i++)
        {
            Play("down 9 9", "up");
        }
        Assert.Contains("(hidden) moves=----- panels=[lost,buttons] volume=0.1", Program.State());
    }

    [Fact]
    public void SectionClicksShowAndHideTheContent()
    {
        Assert.False(Program.content.activeSelf);
        Play("press");
        Assert.True(Program.content.activeSelf);
        Play("press");
        Assert.False(Program.content.activeSelf);
    }

    [Fact]
    public void SectionInitializedBeforeStartKeepsItsState()
    {
        SceneManager.LoadScene("gamelvl1");
        Play("call CollapsibleButton.Initialize false");
        Assert.True(Program.content.activeSelf);
    }

    // Which one of a cycle of objects shows before each of four steps; only one shows at a time.
    private static int[] Shown(GameObject[] objects, params string[] step)
    {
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
        Assert.Equal(new[] { 0, 1, 2, 0 }, Shown(Program.frames, "wait 1"));
    }

    [Fact]
    public void StorySlidesAdvanceOnEachPress()
    {
        Assert.Equal(new[] { 0, 1, 2, 0 }, Shown(Program.slides, "down 9 9", "up"));
    }

    [Fact]
    public void VolumeSetsEveryAudioAndOutlivesSceneLoads()
    {
        AudioSource other = new GameObject().AddComponent<AudioSource>();
        Play("call AudioManager.OnVolumeChanged 0.3");
        Assert.Equal((0.3f, 0.3f), (Program.audio.volume, other.volume));
        Program.Begin();
        Assert.Equal(0.3f, Program.audio.volume);
    }
}
