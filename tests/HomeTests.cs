/*
 * Runs the game through Program.Main with scripted commands on standard input and checks the home
 * screen. A first launch stores default preferences, starts looping music and brings the menu to
 * fixed heights. A launch with the saved preferences still in place adds to the launch count. Each
 * home button plays a click, slides the menu away and then swaps the home screen for its own
 * screen. Rate opens the store link at once and leaves the menu in place.
 */
using System;
using System.IO;
using System.Linq;
using UnityEngine;
using Xunit;

public class HomeTests : GameTest
{
    /// <summary>
    /// Local y of a named object, so a list of names can be compared with expected heights through
    /// Select.
    /// </summary>
    static float Y(string name) => Find(name).transform.localPosition.y;

    [Fact]
    public void FirstLaunchStoresDefaultsPlaysMusicAndSlidesTheMenuIn_ASecondLaunchKeepsWhatItSaved()
    {
        // Program.Main reads its commands from Console.In, so the reader has to be set before each
        // call; the 30 waits let the slide-in finish before the positions are read.
        Console.SetIn(new StringReader("wait 30\n"));
        Program.Main(new string[0]);

        Assert.Contains("[audio] play music0 (loop)", Printed());
        Assert.Equal((1, 0, 0), (PlayerPrefs.GetInt("Char"), PlayerPrefs.GetInt("Diamond"), PlayerPrefs.GetInt("Best")));
        Assert.Equal(("1", "1"), (PlayerPrefs.GetString("Music"), PlayerPrefs.GetString("Sound")));
        // Heights from top to bottom: 3.5 below the title, then 2.5 between buttons (3.5, 1, -1.5,
        // -4, -6.5).
        Assert.Equal(new[] { 7, 3.5f, 1, -1.5f, -4, -6.5f },
            new[] { "HomeTit", "PlayButton", "Tutorial", "Unlock", "Rate", "Settings" }.Select(Y));

        // The preferences from the first launch are still there, so waslaunched goes from 1 to 2.
        Console.SetIn(new StringReader("wait 1\n"));
        Program.Main(new string[0]);
        Assert.Equal(2, PlayerPrefs.GetInt("waslaunched"));
        Assert.Equal(1, PlayerPrefs.GetInt("Char"));
    }

    [Theory]
    [InlineData("PlayButton", "", "TutoScreen")]
    [InlineData("PlayButton", "1", "PlayingScreen")]
    [InlineData("Tutorial", "", "TutoScreen")]
    [InlineData("Unlock", "", "UnlockScreen")]
    [InlineData("Settings", "", "SettingScreen")]
    public void AHomeButtonSlidesTheMenuOutThenOpensItsScreen(string button, string firstPlay, string screen)
    {
        Launch("wait 30");
        // An empty FirstPlay means the tutorial has not been finished, so PlayButton leads to
        // TutoScreen; "1" sends it straight to PlayingScreen.
        PlayerPrefs.SetString("FirstPlay", firstPlay);
        UnlockScreen shop = Get<ButtonInHome>("Unlock").UnlockScreen.GetComponent<UnlockScreen>();
        // Set to 1 so that the UnlockScreen case can show that opening the shop sets it back to 0.
        shop.Check = 1;
        // Drains the launch output, so the next Contains sees only what the click printed.
        Printed();

        Run("click " + button, "wait 10");
        Assert.Contains("[audio] play sound0", Printed());
        // Ten waits after the click, Settings is already below its resting -6.5, so the menu is
        // leaving; the screen swap follows 30 waits later.
        Assert.True(Y("Settings") < -6.5f);
        Run("wait 30");
        Assert.Null(Find("HomeScreen"));
        Assert.NotNull(Find(screen));
        if (screen == "UnlockScreen") Assert.Equal(0, shop.Check);
    }

    [Fact]
    public void RateOpensTheStoreAddressAtOnceAndTheMenuStays()
    {
        // Clicking Rate prints the open line at once, and 40 further waits leave PlayButton at its
        // resting 3.5.
        Launch("wait 30", "click Rate");
        Assert.Contains("[app] open market://details?id=com.zalretec.highdive", Printed());
        Run("wait 40");
        Assert.NotNull(Find("HomeScreen"));
        Assert.Equal(3.5f, Y("PlayButton"));
    }
}
