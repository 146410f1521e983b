/*
 * Drives the main scene through the GameTest helpers to check the cage phase. It covers the first
 * tap that clears the help text, and holding and releasing, which fill and drain the scroll bar
 * while moving the player. It also covers catches when the player holds while the soldier is
 * placed ahead, the two-minute clock, and the flight to the lock once the bar is full. Each test
 * starts the scene itself, directly or through HoldInHisSight.
 */
using UnityEngine;
using Xunit;

public class CageTests : GameTest
{
    [Fact]
    public void TheFirstTapClosesTheHelpThenHoldingPicksAndReleasingDrains()
    {
        Game.Start("main");
        var controls = Script<ControllButton>();
        Game.Tap();
        Assert.Equal("", controls.PopUptext.text);
        Assert.Equal(0, controls.scbar.size);
        // Two seconds of holding should leave the bar between 0.2 and 0.21, about 0.1 a second,
        // and the player at z 3 to 3.1.
        Game.Hold();
        Game.Wait(2);
        Assert.InRange(controls.scbar.size, 0.2f, 0.21f);
        Assert.InRange(At("Player").position.z, 3f, 3.1f);
        // After release, the bar falls to 0.16–0.17 in two seconds, about 0.02 a second, and the
        // player comes back to z 1.9–2.
        Game.Release();
        Game.Wait(2);
        Assert.InRange(controls.scbar.size, 0.16f, 0.17f);
        Assert.InRange(At("Player").position.z, 1.9f, 2f);
    }

    static MoveArmy HoldInHisSight(float seconds)
    {
        Game.Start("main");
        Game.Tap();
        // After the help is closed, the soldier is moved to (0, 0, 8), the place these catch tests
        // hold in.
        At("ArmyMen").position = new Vector3(0, 0, 8);
        Game.Hold();
        Game.Wait(seconds);
        return Script<MoveArmy>();
    }

    [Fact]
    public void HoldingTwoSecondsInHisSightCatchesThePigeon()
    {
        // 1.9 seconds is just under the two-second catch, so the light is on but no message shows
        // yet; 0.2 seconds more crosses it.
        MoveArmy army = HoldInHisSight(1.9f);
        Assert.True(army.LightRed.enabled);
        Assert.Equal("", army.t.text);
        Game.Wait(0.2f);
        Assert.Equal("You have been Caught", army.t.text);
        Assert.Equal(army.Health1, army.LifeLine1.material);
        RunUntil(() => army.LifeLine1.material == army.Health2, 30);
        // When the second health material shows, the soldier stands at z 4.6, then walks back to
        // 8, and the caught flag clears.
        Assert.Equal(4.6f, At("ArmyMen").position.z);
        RunUntil(() => At("ArmyMen").position.z == 8, 30);
        Assert.False(MoveArmy.nowCaught);
    }

    [Fact]
    public void ReleasingInTimeCancelsTheCatch()
    {
        // Releasing after one second, before the two-second mark, must turn the light off and
        // leave no catch.
        MoveArmy army = HoldInHisSight(1);
        Game.Release();
        Game.Wait(2);
        Assert.False(army.LightRed.enabled);
        Assert.False(MoveArmy.nowCaught);
        Assert.Equal("", army.t.text);
    }

    [Fact]
    public void TheThirdCatchLoadsTheCaughtScene()
    {
        // Holding for zero seconds leaves the catch to happen inside RunUntil; with ISCaught
        // preset to 2 it is the third, so the scene changes and the count returns to 0.
        MoveArmy army = HoldInHisSight(0);
        MoveArmy.ISCaught = 2;
        RunUntil(() => Engine.Scene == "CaughtScene", 30);
        Assert.Equal(0, MoveArmy.ISCaught);
    }

    [Fact]
    public void ComingBackWithTwoCatchesStartsTheCountOverOnTheLastHealth()
    {
        // Setting the count before the scene starts shows what the start does with it: back to 0,
        // with the life line on Health3.
        MoveArmy.ISCaught = 2;
        Game.Start("main");
        Assert.Equal(0, MoveArmy.ISCaught);
        Assert.Equal("Health3", Script<MoveArmy>().LifeLine1.material.name);
    }

    [Fact]
    public void TheTwoMinuteClockEndsInTheCaughtScene()
    {
        Game.Start("main");
        // 120 minus 75.5 leaves 44.5 seconds, shown as 00:44; the rest of the clock then gets 45
        // seconds to reach the caught scene.
        Game.Wait(75.5f);
        Assert.Equal("Time Left 00:44", Script<MoveArmy>().Displaytime.text);
        RunUntil(() => Engine.Scene == "CaughtScene", 45);
    }

    [Fact]
    public void AFullBarWaitsForTheSoldierToLookAwayThenThePigeonFliesToTheLock()
    {
        Game.Start("main");
        Game.Tap();
        At("ArmyMen").position = new Vector3(-8, 0, 8);
        // With the soldier at x -8 and the bar forced full, the pigeon is expected to stay at x 0
        // and the clock to hide, and the cage opens only once the soldier reaches x 3.12 or more.
        Script<ControllButton>().scbar.size = 1;
        Game.Wait(1);
        Assert.Equal(0, At("Player").position.x);
        Assert.False(Script<MoveArmy>().Displaytime.enabled);
        RunUntil(() => Game.Find("Cage").GetComponent<Animation>().playing == "open_door", 15);
        Assert.True(At("ArmyMen").position.x >= 3.12f);
        // When the flight stops, the soldier is hidden, and the player and the main camera sit at
        // fixed lock positions.
        RunUntil(() => ControllButton.stopfly, 10);
        Assert.False(Game.Find("ArmyMen").activeSelf);
        Assert.Equal(new Vector3(-12, 2, 6), At("Player").position);
        Assert.Equal(new Vector3(-2.5f, 5, -10.5f), Camera.main.transform.position);
    }
}
