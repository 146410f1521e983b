/*
 * Checks the end screens and two details of the main and caught scenes. It covers the caught
 * animation and the buttons of the caught and success screens, which reset the static door and
 * flight state before loading a scene. It also covers the splat's growth and fade, and the
 * player's drag threshold.
 */
using UnityEngine;
using Xunit;

public class ScreenTests : GameTest
{
    static Renderer RendererOf(string name) => Game.Find(name).GetComponent<Renderer>();

    [Fact]
    public void TheCaughtAnimationEndsInTheMenuScene()
    {
        Game.Start("CaughtScene");
        Game.Wait(3.5f);
        // By 3.5 seconds, the armor has turned red and the upper door image is hidden; the line
        // shows within five more seconds at scale 30, then shrinks before the start scene loads.
        Assert.Equal("redArmor", RendererOf("Armor").material.name);
        Assert.False(RendererOf("UpperImage").enabled);
        RunUntil(() => RendererOf("Line").enabled, 5);
        Assert.True(At("UpperImage").position.y <= 7.5f && At("LowerImage").position.y >= -7.5f);
        Assert.Equal(30, At("Line").localScale.x);
        RunUntil(() => At("Line").localScale.x < 30, 3);
        RunUntil(() => Engine.Scene == "StartSceneAnimation", 2);
    }

    [Fact]
    public void TheCaughtScreenPlaysAgainOrGoesToTheMenuWithoutTheDoors()
    {
        // Presetting the door count and the flight flag shows that play again clears them, while
        // the main scene waits for the release.
        MoveLocker.OpenDoor = 2;
        ControllButton.stopfly = true;
        Game.Start("CaughtScene");
        Game.Hold("btnPlayagain");
        Assert.Equal(0, MoveLocker.OpenDoor);
        Assert.False(ControllButton.stopfly);
        Assert.True(EndCaught.resetCaught);
        Assert.False(Game.Find("map").activeSelf);
        Assert.True(Script<EndCaught>().t.enabled);
        Game.Release();
        Assert.Equal("main", Engine.Scene);

        Game.Start("CaughtScene");
        Game.Tap("btnMainmenu");
        // Going to the menu from here starts the animated scene with its door images hidden and
        // the menu flag cleared again.
        Assert.Equal("StartSceneAnimation", Engine.Scene);
        Assert.False(RendererOf("UpperImage").enabled);
        Assert.False(EndCaught.callmenub);
    }

    [Fact]
    public void TheSuccessScreenPlaysAgainOrGoesToTheMenuWithoutTheDoors()
    {
        MoveLocker.OpenDoor = 4;
        Game.Start("GameEndScene");
        Game.Tap("btnPlayagain");
        Assert.Equal("main", Engine.Scene);
        Assert.Equal(0, MoveLocker.OpenDoor);
        Assert.True(endGameSuccessfully.resetCaught);

        Game.Start("GameEndScene");
        Game.Tap("btnMainmenu");
        Assert.Equal("StartSceneAnimation", Engine.Scene);
        Assert.False(RendererOf("LowerImage").enabled);
        Assert.False(endGameSuccessfully.callmenua);
    }

    [Fact]
    public void TheSplatGrowsForFiveFramesThenFadesAndDrifts()
    {
        Game.Start("CaughtScene");
        // The splat is at its full 1.4384 scale after four frames and unchanged after the fifth,
        // with its alpha under 1 and its position below y 0.
        Game.Wait(4 / 60f);
        Assert.Equal(1.4384f, At("LHSplat").localScale.x, 3);
        Game.Wait(1 / 60f);
        Assert.Equal(1.4384f, At("LHSplat").localScale.x, 3);
        Assert.True(RendererOf("LHSplat").material.color.a < 1);
        Assert.True(At("LHSplat").position.y < 0);
    }

    [Fact]
    public void ThePlayerMovesWithDragsOfMoreThanHalfAPixel()
    {
        Game.Start("main");
        float x = At("LHPlayer").position.x;
        // A drag of 0.4 leaves the player still, while a drag of 10 moves it by only 0.4.
        Game.Drag(0.4f);
        Assert.Equal(x, At("LHPlayer").position.x);
        Game.Drag(10);
        Assert.Equal(x + 0.4f, At("LHPlayer").position.x, 3);
    }
}
