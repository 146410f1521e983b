/*
 * Checks the lock phase that follows the cage, reached through ToTheLock. It covers taps against
 * four turning rings, the lock clock and its catches, and the three puzzle panels after the rings.
 * The static values it reads (MoveLock, OpenDoor, ISCaught) start from their first values in each
 * test, as GameTest restores them.
 */
using UnityEngine;
using Xunit;

public class LockTests : GameTest
{
    // Plays the cage through: the soldier starts out of sight, so a full bar flies the pigeon to the lock.
    static void ToTheLock()
    {
        Game.Start("main");
        Game.Tap();
        Script<ControllButton>().scbar.size = 1;
        RunUntil(() => ControllButton.stopfly, 10);
    }

    [Fact]
    public void FourTimelyTapsStopTheRingsAndOpenDoorOne()
    {
        ToTheLock();
        // Four taps in a row right after arriving count as timely and stop all the rings.
        for (int ring = 0; ring < 4; ring++)
            Game.Tap();
        Assert.False(ControllButton.MoveLock);
        RunUntil(() => MoveLocker.OpenDoor == 1, 5);
        Assert.True(At("LockBar").position.z >= -17);
        Assert.Equal("Open", Game.Find("LockDoor1").GetComponent<Animation>().playing);
    }

    [Fact]
    public void AMissOnRingOneKeepsItTurningAndAMissOnALaterRingResetsAllFour()
    {
        ToTheLock();
        // A tap after one second misses ring one: ring two stays at 0 while ring one keeps turning
        // until its angle is back under 3.
        Game.Wait(1);
        Game.Tap();
        Game.Wait(0.5f);
        Assert.Equal(0, At("Lock2").eulerAngles.x);
        RunUntil(() => At("Lock1").eulerAngles.x < 3, 5);
        // This tap catches ring one and sets ring two turning to 320–340; the next tap misses,
        // putting both rings near 0, after which ring one turns to 20–22 in half a second.
        Game.Tap();
        Game.Wait(0.5f);
        Assert.InRange(At("Lock2").eulerAngles.x, 320, 340);
        Game.Tap();
        Assert.Equal(0, At("Lock2").eulerAngles.x, 3);
        Assert.InRange(At("Lock1").eulerAngles.x, 0, 1);
        Game.Wait(0.5f);
        Assert.InRange(At("Lock1").eulerAngles.x, 20, 22);
        Assert.Equal(0, At("Lock2").eulerAngles.x, 3);
    }

    [Fact]
    public void TheLockClockRunningOutCountsACatchAndTheThirdEndsInTheCaughtScene()
    {
        ToTheLock();
        var locker = Script<MoveLocker>();
        // The lock clock gets up to 180 seconds to run out; the catch reloads the scene, seen as a
        // new MoveLocker, and counts one catch.
        RunUntil(() => locker.WarnText.text == "You have been Caught...!", 180);
        RunUntil(() => Engine.Objects.Count > 0 && Script<MoveLocker>() != locker, 3);
        Assert.Equal(1, MoveArmy.ISCaught);

        ToTheLock();
        MoveArmy.ISCaught = 2;
        RunUntil(() => Engine.Scene == "CaughtScene", 185);
        Assert.Equal(0, MoveArmy.ISCaught);
    }

    [Fact]
    public void EachSolvedPanelOpensTheNextDoorAndTheLastEndsTheGame()
    {
        ToTheLock();
        for (int ring = 0; ring < 4; ring++)
            Game.Tap();
        // Each panel shows after the previous door opens, and one tap solves it; after the third,
        // the door count is 4 and the game-end scene loads.
        foreach (string panel in new[] { "LHEasyLook", "LHMediamLock", "LHHardLock" })
        {
            RunUntil(() => Game.Find(panel).activeSelf, 10);
            Game.Tap();
            Assert.False(Game.Find(panel).activeSelf);
        }
        Assert.Equal(4, MoveLocker.OpenDoor);
        RunUntil(() => Engine.Scene == "GameEndScene", 3);
    }
}
