/*
 * Covers the start menu, the animated start scene and the exit path. It checks the exit dialog,
 * read through GUI.drawn, and the scene loads. It also checks which ad networks are shown, read
 * from Engine.Log, for the settings preset in Adds.intMap. Quitting is read from Engine.quitting.
 */
using System.Linq;
using UnityEngine;
using Xunit;

public class MenuTests : GameTest
{
    [Fact]
    public void StartLoadsMainAndExitAsksFirst()
    {
        Game.Start("StartMenu");
        // The exit button only draws the dialog; Cancel clears it, and OK is what quits.
        Game.Tap("ExitBTN");
        Assert.Contains("Do you want to Exit?", GUI.drawn);
        Game.Click("Cancel");
        Assert.Empty(GUI.drawn);
        Game.Tap("StartBTN");
        Assert.Equal("main", Engine.Scene);
        Assert.True(StartMenu.resetCaught);

        Game.Start("StartMenu");
        Game.Tap("ExitBTN");
        Game.Click("OK");
        Assert.True(Engine.quitting);
    }

    [Fact]
    public void TheDoorsSlideToTheirStopsAndStartLoadsMainAfterTheLoadingText()
    {
        Game.Start("StartSceneAnimation");
        Game.Wait(2);
        // After two seconds, the soldier and both door images should be near their stops; one more
        // second must not move the upper image.
        Assert.InRange(At("ArmyMen").position.x, -2, -1.8f);
        float upper = At("UpperImage").position.y;
        Assert.InRange(upper, 3.79f, 3.86f);
        Assert.InRange(At("LowerImage").position.y, -2.07f, -2f);
        Game.Wait(1);
        Assert.Equal(upper, At("UpperImage").position.y);

        // Holding the start button shows the loading text and hides the button at once, and the
        // scene changes on the next frame.
        Game.Hold("Stbutton");
        Assert.True(Script<CallMainMenu>().t.enabled);
        Assert.False(Game.Find("Stbutton").activeSelf);
        Engine.Frame();
        Assert.Equal("main", Engine.Scene);
    }

    [Theory]
    [InlineData("main")]
    [InlineData("StartSceneAnimation")]
    [InlineData("CaughtScene")]
    public void EscapeOpensTheExitDialog(string scene)
    {
        Game.Start(scene);
        Game.Key(KeyCode.Escape);
        Assert.Contains("Do you want to Exit?", GUI.drawn);
    }

    [Fact]
    public void MainShowsTheAdsOfInterstetial1AtItsStartAndOfInterstetial3OnExit()
    {
        // With these settings, starting main shows one AdMob interstitial and two Unity ads, but
        // StartApp only on exit, where quitting waits about a second.
        Adds.intMap["interstetial1"] = "admob unity";
        Adds.intMap["interstetial3"] = "startapp";
        Game.Start("StartMenu");
        Game.Tap("StartBTN");
        Assert.True(Logged("AdMob: interstitial shown"));
        Assert.Equal(2, Engine.Log.Count(line => line == "Unity Ads: ad shown"));
        Assert.False(Logged("StartApp: ad shown"));
        Game.Key(KeyCode.Escape);
        Game.Click("OK");
        Assert.True(Logged("StartApp: ad shown"));
        Assert.False(Engine.quitting);
        Game.Wait(1);
        Assert.True(Engine.quitting);
    }

    [Fact]
    public void TheMenuExitShowsTheAdsOfInterstetial3()
    {
        // The start scene's exit uses interstetial3 only: Chartboost and Unity ads show, and
        // AdMob, set for interstetial1, never does.
        Adds.intMap["interstetial1"] = "admob";
        Adds.intMap["interstetial3"] = "chartboost unity";
        Game.Start("StartSceneAnimation");
        Game.Tap("Exitbtn");
        Game.Click("OK");
        Assert.True(Logged("Chartboost: interstitial shown"));
        Assert.True(Logged("Unity Ads: ad shown"));
        Assert.False(Logged("AdMob"));
        Assert.False(Engine.quitting);
        Game.Wait(1);
        Assert.True(Engine.quitting);
    }

    [Fact]
    public void TheBackKeyShowsALoadedStartAppAdElseQuits()
    {
        Game.Start("StartMenu");
        // The first Escape shows a StartApp ad without quitting; the second quits, so the ad
        // counts as loaded only the first time.
        Game.Key(KeyCode.Escape);
        Assert.True(Logged("StartApp: ad shown"));
        Assert.False(Engine.quitting);
        Game.Key(KeyCode.Escape);
        Assert.True(Engine.quitting);
    }
}
