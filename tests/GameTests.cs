/*
 * Runs the example's Main on scripted console input and checks the printed screens, so each test
 * drives the whole game through its command loop and the frame stub. Main and the engine keep
 * static state, and the best time lives in a best_time.pref file, so tests run one at a time and
 * each Main call starts again from the menu. Output is cut on "cursor ", so each element after the
 * first begins with the previous screen's cursor state.
 */
using System;
using System.IO;
using UnityEngine;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

public class GameTests
{
    // The output of the example's Main, cut after each screen.
    static string[] Play(params string[] commands)
    {
        var output = new StringWriter();
        Console.SetIn(new StringReader(string.Join("\n", commands)));
        Console.SetOut(output);
        Program.Main();
        // screens[0] is the first screen, and each later element begins with the previous screen's
        // "shown" or "hidden".
        return output.ToString().Split("cursor ");
    }

    [Fact]
    public void MenuShowsTheStoredBestTimeWhichOnlyALongerRoundReplaces()
    {
        // 125.7 s is 2 min 5.7 s, hence the expected 02:05.
        PlayerPrefs.SetFloat("best_time", 125.7f);
        var screens = Play("wait 0.1", "play", "wait 20");
        Assert.Contains("Best time: 02:05", screens[0]);
        Assert.Matches("all cookies stolen(.|\n)*Best time: 02:05", screens[1]);
    }

    [Fact]
    public void PlayLoadsTheLevel()
    {
        Assert.Contains("Cookie jar B (3.00, -1.00, 0.00) cookies", Play("play", "wait 0.1")[0]);
    }

    [Fact]
    public void QuitEndsTheGame()
    {
        // Quit ends Main's loop before the wait is read, so no screen is printed and the whole
        // output is this one line.
        Assert.Equal("Game Quit\n", Play("quit", "wait 1")[0]);
    }

    [Fact]
    public void EscapeQuitsFromTheMenuAndTheLevel()
    {
        Assert.Equal("Game Quit\n", Play("escape", "wait 1")[0]);
        // The second run works because Main resets Application.quit.
        Assert.Equal("Game Quit\n", Play("play", "escape", "wait 1")[0]);
    }

    [Fact]
    public void TimerCountsAndStopsWhenTheRoundEnds()
    {
        var screens = Play("play", "wait 3.5", "wait 30");
        Assert.Contains("Timer (0.00, 4.00, 0.00) 00:03", screens[0]);
        Assert.Matches(@"Timer \S+ \S+ \S+ 00:1\d", screens[1]);
    }

    [Fact]
    public void CursorIsHiddenWhilePlayingAndShownAtTheEnd()
    {
        var screens = Play("play", "wait 1", "wait 20");
        // Index 1 starts with the cursor state after the first wait, and index 2 with the state
        // after the second.
        Assert.StartsWith("hidden", screens[1]);
        Assert.StartsWith("shown", screens[2]);
    }

    [Fact]
    public void GhostsSpawnAtTheSpawnerAndWalkToAJar()
    {
        // 2.02 s is 129 frames, about 2.016 s; 5.5 s is 352 frames.
        var screens = Play("play", "wait 2.02", "wait 5.5");
        Assert.Contains("Ghost(Clone) (0.00, 3.00, 0.00)", screens[0]);
        // Counts occurrences as the number of pieces minus one.
        Assert.Equal(3, screens[1].Split("Ghost(Clone)").Length - 1);
        Assert.Matches(@"Ghost\(Clone\) \(-?3.00, -1.00", screens[1]);
    }

    [Fact]
    public void GhostsStealUntilAJarIsEmptyWhichEndsTheRoundOnce()
    {
        // Removes any stored best time left by other tests.
        File.Delete("best_time.pref");
        var screen = Play("play", "wait 30")[0];
        Assert.Matches(@"all cookies stolen\n1\d(\.\d+)?\n", screen);
        Assert.InRange(screen.Split("stolen").Length - 1, 1, 2);
        Assert.Contains("few cookies", screen);
        Assert.Matches("Best time: 00:[12]", screen);
        Assert.Contains("Retry button (0.00, -4.00, 0.00) Retry", screen);
    }

    [Fact]
    public void HunterStunsAndKillsEachGhostInsideOnceAndGoesOnAfterOneIsGone()
    {
        // With the camera at the origin, the stub maps mouse (0, 3) to world (0, 3), the spawner's
        // position.
        var screens = Play("play", "mouse 0 3", "wait 2.5", "wait 1", "wait 1", "mouse 9 9", "wait 1.5");
        Assert.Contains("Ghost(Clone) (0.00, 3.00, 0.00) Stun\n", screens[0]);
        Assert.Contains("rip\nplays ghost death at (0.00, 3.00, 0.00)\n", screens[1]);
        Assert.Contains("Stun Death", screens[1]);
        // Two pieces means exactly one "rip" line across both screens.
        Assert.Equal(2, (screens[1] + screens[2]).Split("rip\n").Length);
        Assert.DoesNotContain("Death", screens[2]);
        Assert.Contains("(0.00, 3.00, 0.00) Stun\n", screens[2]);
        Assert.Contains("Stun Reset", screens[3]);
        Assert.DoesNotContain("(0.00, 3.00, 0.00) Stun", screens[3]);
    }

    [Fact]
    public void RetryReloadsTheLevel()
    {
        // Index 1 is the screen after the retry, behind the end of the first screen's cursor line.
        var screen = Play("play", "wait 20", "retry", "wait 0.5")[1];
        Assert.Contains("Timer (0.00, 4.00, 0.00) 00:00", screen);
        Assert.DoesNotContain("Ghost(Clone)", screen);
    }

    [Fact]
    public void MoveActionMovesItsObject()
    {
        var screen = Play("play", "move 1 0", "wait 1", "move 0 0", "wait 1")[1];
        Assert.Contains("hybe se to", screen);
        Assert.Contains("Player (1.00, -4.00, 0.00)", screen);
    }
}
