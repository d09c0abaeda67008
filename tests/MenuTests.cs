/*
 * Opens each screen from the home menu and checks its behaviour. The tutorial steps through pages
 * and taps. Settings toggles music and sound. The shop buys or selects characters and asks for
 * more hearts when they run short. The Back control only appears while a screen is open. Open
 * seeds the character and hearts, launches, waits out the slide-out and drains the output, so each
 * assertion sees only the output of the steps that follow it.
 */
using System.Linq;
using UnityEngine;
using Xunit;

public class MenuTests : GameTest
{
    /// <summary>
    /// Sprite names are lower-case on/off while the labels read ON/OFF, so both are checked.
    /// </summary>
    static string Sprite(string name) => Get<SpriteRenderer>(name).sprite.name;

    /// <summary>
    /// Button captions live in a child object named Text.
    /// </summary>
    static string Label(string button) => Find(button).transform.Find("Text").GetComponent<TextMesh>().text;

    void Open(string homeButton, int hearts = 0)
    {
        PlayerPrefs.SetInt("Char", 1);
        PlayerPrefs.SetInt("Diamond", hearts);
        // Saved before Launch so that the launched game reads the seeded character and hearts.
        PlayerPrefs.Save();
        // 30 waits for the menu to slide in, then 70 after the click for it to slide out and the
        // screen to open.
        Launch("wait 30", "click " + homeButton, "wait 70");
        Printed();
    }

    [Fact]
    public void TheTutorialStepsOnClicksThenAlternatingTapsAndEndsInTheGame()
    {
        Open("Tutorial");
        // The tutorial screen turns off the wave and the background; later steps check that they
        // return.
        Assert.Null(Find("Wave"));
        Assert.Null(Find("Background"));
        // Two clicks on TutoButton move through the pages and leave Tut2 centred at x 0.
        Run("click TutoButton", "wait 20", "click TutoButton", "wait 20");
        Assert.Equal(0, Find("Tut2").transform.localPosition.x);

        Run("tap left", "wait 20");
        Assert.Equal(0, Find("Walter").transform.localPosition.x);
        // Nine taps alternating right and left move Walter from 0 to 4.325, checked to 3 decimals,
        // and turn the button into PLAY.
        for (int i = 0; i < 9; i++) Run(i % 2 == 0 ? "tap right" : "tap left", "wait 30");
        Assert.Equal(4.325f, Find("Walter").transform.localPosition.x, 3);
        Assert.Equal("PLAY", Label("TutoButton"));

        Run("click TutoButton", "wait 30");
        Assert.Null(Find("TutoScreen"));
        Assert.NotNull(Find("PlayingScreen"));
        Assert.NotNull(Find("Wave"));
        Assert.NotNull(Find("Background"));
        // Finishing the tutorial stores FirstPlay "1", so a later PlayButton skips it.
        Assert.Equal("1", PlayerPrefs.GetString("FirstPlay"));
    }

    [Fact]
    public void SettingsToggleMusicAndSoundAndEscapeSlidesThemOut()
    {
        PlayerPrefs.SetString("Music", "1");
        // Seeded before Open so the labels show the stored state: music ON, sound OFF.
        PlayerPrefs.SetString("Sound", "0");
        Open("Settings");
        Assert.Equal(7, Find("SettingTitle").transform.localPosition.y);
        Assert.Equal(("ON", "OFF", "off"), (Label("MusicButton"), Label("SoundFxButton"), Sprite("SoundFxButton")));

        Run("click MusicButton");
        Assert.Equal(("0", "OFF", "off"), (PlayerPrefs.GetString("Music"), Label("MusicButton"), Sprite("MusicButton")));
        // With sound off, turning music off prints only the stop and no click.
        Assert.Equal("[audio] stop music0\n", Printed());
        Run("click SoundFxButton", "click MusicButton");
        Assert.Equal(("1", "ON", "on"), (PlayerPrefs.GetString("Sound"), Label("SoundFxButton"), Sprite("SoundFxButton")));
        // Sound is now on, so its own click plays sound0; turning music back on restarts the loop
        // and then clicks.
        Assert.Equal("[audio] play sound0\n[audio] play music0 (loop)\n[audio] play sound0\n", Printed());
        Run("click GameCenterButton");
        // GameCenterButton signs in, lists leaderboards and then clicks, in that order.
        Assert.Matches("^\\[social\\] signed in\n\\[social\\] leaderboards: .*\n\\[audio\\] play sound0\n$", Printed());

        // After 12 waits the title has moved from 7 up to 12, and one more wait removes the
        // screen.
        Run("escape", "wait 12");
        Assert.Equal(12, Find("SettingTitle").transform.localPosition.y);
        Run("wait 1");
        Assert.Null(Find("SettingScreen"));
        Assert.NotNull(Find("HomeScreen"));
    }

    [Fact]
    public void TheShopSellsSelectsAndAsksForMoreHeartsAndTheCharacterPlays()
    {
        Open("Unlock", hearts: 300);
        // 300 hearts: walter is the active character, and ninja shows its price of 250.
        Assert.Equal(("300", "ACTIVE", "250"), (Text("Hearts"), Label("walter"), Label("ninja")));

        Run("click ninja");
        // Buying ninja takes 300 - 250 = 50 hearts, selects character 2 and stores ninja as owned
        // with "1".
        Assert.Equal((50, 2, "1"), (PlayerPrefs.GetInt("Diamond"), PlayerPrefs.GetInt("Char"), PlayerPrefs.GetString("ninja")));
        Assert.Equal(("50", "ACTIVE", "SELECT"), (Text("Hearts"), Label("ninja"), Label("walter")));
        Assert.False(Find("ninja").transform.Find("diamond").gameObject.activeSelf);
        // Selecting an owned character costs nothing; only Char changes and ninja falls back to
        // SELECT.
        Run("click walter");
        Assert.Equal((50, 1, "SELECT"), (PlayerPrefs.GetInt("Diamond"), PlayerPrefs.GetInt("Char"), Label("ninja")));

        Run("click zombie");
        Assert.NotNull(Find("Confirm"));
        // Zombie costs 500, more than the 50 held, so a Confirm dialog opens and nothing is
        // charged.
        Assert.Equal((50, 1, "500"), (PlayerPrefs.GetInt("Diamond"), PlayerPrefs.GetInt("Char"), Label("zombie")));
        Run("click NO");
        Assert.Null(Find("Confirm"));

        // Ninja is owned, so this click only reselects it; 26 waits are enough for the shop to
        // close.
        Run("click ninja", "escape", "wait 26");
        Assert.Null(Find("UnlockScreen"));
        // Skips the tutorial so PlayButton goes straight to the game.
        PlayerPrefs.SetString("FirstPlay", "1");
        Run("click PlayButton", "wait 100");
        Assert.Equal("ninja0", Sprite("Character"));
        Assert.All(Get<MainGame>("Character").Life, life => Assert.Equal("ninja0", life.GetComponent<SpriteRenderer>().sprite.name));
        // The chosen character starts 0.73 above the ladder top.
        Assert.Equal(Find("ladder-top").transform.localPosition.y + 0.73f, Find("Character").transform.localPosition.y, 3);
    }

    [Theory]
    [InlineData("Tutorial", "TutoScreen", "click Back")]
    [InlineData("Settings", "SettingScreen", "click Back")]
    [InlineData("Unlock", "UnlockScreen", "click Back")]
    [InlineData("Tutorial", "TutoScreen", "escape")]
    [InlineData("Settings", "SettingScreen", "escape")]
    [InlineData("Unlock", "UnlockScreen", "escape")]
    public void BackShowsWithAScreenAndLeavingItByBackOrEscapeHidesItAtHome(string homeButton, string screen, string leave)
    {
        // Back is checked only while the screen is open and must be gone once the home screen
        // returns.
        Open(homeButton);
        Assert.NotNull(Find("Back"));
        Run(leave, "wait 30");
        Assert.Null(Find(screen));
        Assert.Null(Find("Back"));
        Assert.NotNull(Find("HomeScreen"));
    }

    [Theory]
    [InlineData("escape")]
    [InlineData("click Back")]
    public void LeavingTheTutorialTurnsTheWaveAndTheBackgroundBackOn(string leave)
    {
        Open("Tutorial");
        Run(leave, "wait 40");
        Assert.NotNull(Find("Wave"));
        Assert.NotNull(Find("Background"));
        // Wave and Background, which the tutorial turned off, must come back and also stay on into
        // the game.
        PlayerPrefs.SetString("FirstPlay", "1");
        Run("click PlayButton", "wait 40");
        Assert.NotNull(Find("PlayingScreen"));
        Assert.NotNull(Find("Background"));
    }

    [Fact]
    public void TheGameTextsTakeTheirSortingLayer()
    {
        PlayerPrefs.SetString("FirstPlay", "1");
        Open("PlayButton");
        // Both score texts are drawn on the GUI sorting layer at order 10.
        Assert.All(new[] { "HighText", "DiamondText" }.Select(Get<MeshRenderer>), r => Assert.Equal(("GUI", 10), (r.sortingLayerName, r.sortingOrder)));
    }
}
