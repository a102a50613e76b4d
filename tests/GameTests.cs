/*
 * Plays the game end to end: each test feeds a command script to Program.Run and checks what it
 * prints, since the stubs turn scene loads, text changes, triggers, sounds and activations into
 * console lines. Play points Console.Out at a fresh writer for every run, so outputs never mix.
 * Lines returns the rest of each line with a given start, and Count counts literal occurrences,
 * used to show that an event happened exactly once. The script prefixes chain: LevelOne loads the
 * level from the menu, Countdown also sends AnimationEnd to the countdown, and HeadIn drags the
 * head onto the upper point.
 */
using System;
using System.IO;
using System.Linq;
using System.Text.RegularExpressions;
using Xunit;

// The game's statics are shared, so the tests stay in one class and run one at a time.
public class GameTests
{
    const string LevelOne = "send Title LoadLevelOne\n";
    const string Countdown = LevelOne + "send CountDown AnimationEnd\n";
    const string HeadIn = "mouse -6 2\ndown\nmouse 0 1\nup\n";

    static string Play(string commands)
    {
        StringWriter output = new StringWriter();
        Console.SetOut(output);
        Program.Run(new StringReader(commands));
        return output.ToString();
    }

    static string[] Lines(string played, string start)
    {
        return played.Split('\n').Where(line => line.StartsWith(start)).Select(line => line.Substring(start.Length)).ToArray();
    }

    static int Count(string played, string text)
    {
        return Regex.Matches(played, Regex.Escape(text)).Count;
    }

    [Fact]
    public void TitleMenuOpensThePanelLoadsLevelOneAndQuits()
    {
        string played = Play("send Title StartTransition\n" + LevelOne);
        // The level's scene line follows the panel trigger directly, so the frame after
        // StartTransition printed nothing more.
        Assert.Contains("Title trigger PanelOpen\nScene Level 1:", played);
        string quit = Play("send Title QuitGame\n" + LevelOne);
        Assert.Contains("The game quits", quit);
        // Quitting stops Run before it reads the load command.
        Assert.DoesNotContain("Level 1", quit);
    }

    [Fact]
    public void CountdownStartsTheTimerAndTheMusic()
    {
        // One second is 50 frames, enough to move the display from 01:00 to 00:59.
        string played = Play(Countdown + "wait 1\n");
        Assert.Contains("Sound plays music\nTimer text: 01:00", played);
        Assert.Contains("Timer text: 00:59", played);
    }

    [Fact]
    public void TimerRoundsUpAndRunsOutOnce()
    {
        string played = Play(Countdown + "wait 0.6\nshow Timer\nwait 60\n");
        string early = played.Substring(0, played.IndexOf("Timer at"));
        // After 0.6 s, with 59.4 s left, the display still reads 01:00, so it rounds up.
        Assert.EndsWith("Timer text: 01:00\n", early);
        Assert.Equal(1, Count(played, "Time ran out\nSound stops music\nSound plays musicStop\nRetryButton active: True"));
        // The run-out sequence and its first line each appear once, though frames keep running
        // after zero.
        Assert.Equal(1, Count(played, "Time ran out"));
    }

    [Fact]
    public void DragPicksAPartKeepingItsOffsetAndDropsIt()
    {
        // The click at (-5.5, 2.5) is half a unit off the head's centre, so dragging to (0.5, 1.5)
        // leaves the head at (0, 1).
        string played = Play(LevelOne + "mouse 9 9\ndown\nup\nshow Head\nmouse -5.5 2.5\ndown\nmouse 0.5 1.5\nshow Head\nup\nshow Head\n");
        string[] head = Lines(played, "Head at ");
        Assert.Matches(@"^\(-6.0, 2.0, 0.0\) .* tag Player", head[0]);
        Assert.Matches(@"^\(0.0, 1.0, 0.0\) .* tag SelectedPart", head[1]);
        Assert.Matches(@"^\(0.0, 1.0, 0.0\) .* tag Player", head[2]);
        Assert.Equal(1, Count(played, "Sound plays drag"));
    }

    [Fact]
    public void HeldPartEnteringTheJarIsDroppedAndAReleasedOneIsIgnored()
    {
        string played = Play(LevelOne + "mouse -6 2\ndown\nenter Drop Head\nmouse 0 0\nshow Head\nup\nenter Drop Head\n");
        Assert.Equal(1, Count(played, "Entered\nSound plays jarHit"));
        Assert.Equal(1, Count(played, "Entered"));
        // The mouse then moves to (0, 0), yet the dropped head stays put.
        Assert.Contains("Head at (-6.0, 2.0, 0.0)", played);
    }

    [Fact]
    public void JarRimStopsTheHeadAndSetsInJarUntilAPartLeaves()
    {
        string played = Play(LevelOne + "enter Rim Head\nshow Head\nmouse -6 2\ndown\nup\nexit Rim Head\ndown\nup\n");
        Assert.Contains("velocity (0.0, 0.0) tag Player", played);
        Assert.Matches(@"\ninjar\nSound plays jarDrag\d\n(.|\n)*NOTinjar\nSound plays drag\d", played);
    }

    [Fact]
    public void FillingTheJarWinsOnceAtTheNinthCoveredEntry()
    {
        string held = "mouse -6 -2\ndown\nmouse 0 -1\nenter Inner Body\nup\n";
        string eight = string.Concat(Enumerable.Repeat("enter Inner Head\n", 8));
        string played = Play(Countdown + HeadIn + "enter Inner Head\n" + held + eight + "show Particles\nenter Inner Body\nenter Inner Body\nwait 61\n");
        // Both points are covered once the body is released, yet the eight head entries must not
        // win; the win must come with the body entry after show Particles, and must not repeat.
        string beforeNinth = played.Substring(0, played.IndexOf("Particles at"));
        Assert.Contains("null", beforeNinth);
        Assert.DoesNotContain("You win", beforeNinth);
        Assert.Contains("Particles at (0.0, 0.0, 0.0) tag Untagged active False", played);
        Assert.Equal(1, Count(played, "Particles active: True\nSound plays win\nScoreText text: You win\n3 stars\nStars trigger 3Stars\nSound stops music\nSound plays musicStop\nLevelButton active: True\nfullyOverlapped"));
        Assert.Equal(1, Count(played, "Sound plays win"));
        Assert.DoesNotContain("Time ran out", played);
        Assert.DoesNotContain("RetryButton active", played);
    }

    [Fact]
    public void StarsFollowTheTimeLeftWithOneTriggerEach()
    {
        // Frames of 0.02 s leave 30.02 s, then 29.999 s, then 10.02 s, then 9.999 s.
        string played = Play(Countdown + "wait 29.96\nsend Stars CheckScore\nsend Stars CheckScore\nwait 19.96\nsend Stars CheckScore\nsend Stars CheckScore\n");
        // Each CheckScore fires one trigger, dropping a star below 30 s and again below 10 s left.
        Assert.Equal(new[] { "3Stars", "2Stars", "2Stars", "1Star" }, Lines(played, "Stars trigger "));
    }

    [Fact]
    public void LevelButtonsShowAndLoadTheScenes()
    {
        string played = Play(LevelOne + "send Buttons OpenLevelButton\nsend Buttons ShowRetryButton\nsend Buttons LoadLevelTwo\nsend Buttons ReloadLevel\nsend Buttons LoadLevelThree\nsend Buttons LoadMenu\n");
        Assert.Contains("LevelButton active: True\nRetryButton active: True", played);
        // ReloadLevel reloads the active scene, Level 2, so it appears twice.
        Assert.Equal(new[] { "Menu", "Level 1", "Level 2", "Level 2", "Level 3", "Menu" }, Lines(played, "Scene ").Select(line => line.Split(':')[0]));
    }

    [Fact]
    public void RetryButtonAnimates()
    {
        string played = Play(LevelOne + "send RetryButton OpenRetryButton\nsend RetryButton Playedd\n");
        Assert.Contains("RetryButton trigger OpenRetryButton\nplayed", played);
    }

    [Fact]
    public void BalanceTurnsTheShortWayUpThrough360()
    {
        string played = Play(LevelOne + "wait 1\nshow Head\nshow Body\n");
        // Head and body both start at 340; after 50 frames each reads 359.9, having turned up
        // about 20 degrees rather than back through 180.
        Assert.Equal(2, Count(played, "rotation 359.9"));
    }

    [Fact]
    public void PointsArrayLogsCoverage()
    {
        string played = Play(LevelOne + "send Points CheckIfFullyOverlap\n" + HeadIn + "mouse -6 -2\ndown\nmouse 0 -1\nup\nsend Points CheckIfFullyOverlap\n");
        // With no part on either point the log shows Null then null; once head and body cover
        // them, their colliders print as name and type.
        Assert.Contains("Null\nnull\n", played);
        Assert.Equal(1, Count(played, "Head (Collider2D)\nBody (Collider2D)\nfullyOverlapped"));
        Assert.Equal(1, Count(played, "fullyOverlapped"));
    }
}
