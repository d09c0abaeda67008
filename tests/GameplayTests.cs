/*
 * Plays the game through text commands and checks a dive up the ladder, hits by birds and the
 * screens that follow. Play saves PlayerPrefs that mark the tutorial as seen and set the hearts,
 * then launches, clicks PlayButton and keeps the MainGame found on Character in game. Jump taps
 * right and steps one frame at a time until JumpDown is true, and MeetBird builds on it. Printed
 * clears the captured output, so a later call returns only newer lines.
 */
using System.Linq;
using UnityEngine;
using Xunit;

public class GameplayTests : GameTest
{
    MainGame game;

    /// <summary>Launches with the tutorial seen and the saved hearts, and opens the game from home.</summary>
    void Play(int hearts = 0)
    {
        PlayerPrefs.SetInt("Char", 1);
        PlayerPrefs.SetString("FirstPlay", "1");
        PlayerPrefs.SetInt("Diamond", hearts);
        PlayerPrefs.Save();
        Launch("click PlayButton", "wait 100");
        game = Get<MainGame>("Character");
    }

    void Jump()
    {
        Run("tap right");
        while (!game.JumpDown) Run("wait 1");
    }

    /// <summary>A bird made as CreateBird makes them, put on the diving player for one frame.</summary>
    void MeetBird()
    {
        GameObject bird = Object.Instantiate(game.BirdSamp[0]);
        bird.transform.parent = game.BIRDS.transform;
        Jump();
        // The bird sits on the player for one frame, which is enough for the trigger check to see
        // a new overlap, then moves to y -60 so later frames bring no second hit.
        bird.transform.position = game.transform.position;
        Run("wait 1");
        bird.transform.position = new Vector3(0, -60, 0);
        Run("wait 70");
    }

    static float Alpha(GameObject g) => g.GetComponent<SpriteRenderer>().color.a;

    [Fact]
    public void ADiveCountsTheRungsPicksUpAHeartAndBuildsThe33MetreLadder()
    {
        Play(hearts: 5);
        // These are the clones under Background; their local positions are recorded so the check
        // after the dive can tell which pieces moved.
        Transform[] pieces = Find("Background").transform.Cast<Transform>().Where(t => t.name.EndsWith("(Clone)")).ToArray();
        Assert.InRange(pieces.Length, 100, 199);
        Vector3[] before = pieces.Select(t => t.localPosition).ToArray();
        Assert.Equal(("0/16 M", "5"), (Text("HighText"), Text("DiamondText")));
        // Sixteen rungs spaced 0.8 apart from -5: -5, -4.2 and so on up to -5 + 0.8 × 15 = 7.
        Assert.Equal(Enumerable.Range(0, 16).Select(i => -5 + 0.8f * i), game.Ladder.Select(r => r.transform.localPosition.y));
        Assert.Equal(game.LadderTop.transform.localPosition.y + 1.03f, game.transform.localPosition.y, 3);
        Assert.All(game.Life, life => Assert.Equal(1, Alpha(life)));

        game.DestroyDiamond();
        Run("wait 1");
        GameObject heart = Object.Instantiate(game.DiamondSamp);
        // A copy keeps the sample's active flag, so the heart is switched on before it is placed
        // under DIAMONDS.
        heart.SetActive(true);
        heart.transform.parent = game.DIAMONDS.transform;
        heart.transform.localPosition = new Vector3(-0.2f, 4, 0);
        // Clears the output so the audio check below sees only the dive's lines.
        Printed();
        Jump();
        Run("wait 5");
        Assert.Equal(game.transform.position.y - 6, Camera.main.transform.position.y, 3);
        while (game.transform.position.y > 3) Run("wait 1");
        Run("tap right", "wait 20");
        Assert.Equal(4.625f, game.transform.position.x, 3);
        while (game.JumpDown) Run("wait 1");

        Assert.Equal("16/16 M", Text("HighText"));
        // Pairs each piece with its position from before the dive: pieces whose name contains
        // "conco" must stay put, and every other piece must have moved.
        Assert.All(pieces.Zip(before), p => Assert.Equal(p.First.name.Contains("conco"), p.First.localPosition == p.Second));

        Assert.Equal("6", Text("DiamondText"));
        Assert.False(heart.GetComponent<SpriteRenderer>().enabled);
        Assert.Equal("[audio] play sound1\n[audio] play sound4\n", Printed());
        // Each key is read in order; for example, Diamond goes from 5 to 6 with the one heart
        // picked up.
        Assert.Equal(new[] { 6, 1, 16, 16, 16, 1 }, new[] { "Diamond", "MostDiamond", "Best", "High", "MostDistance", "MostDive" }.Select(PlayerPrefs.GetInt));

        Run("wait 60");
        Assert.Equal(33, game.Ladder.Length);
        Assert.Equal("33m", game.DotLine.Single().transform.Find("Text").GetComponent<TextMesh>().text);
        Transform[] birds = game.BIRDS.transform.Cast<Transform>().ToArray();
        float[] x = birds.Select(b => b.localPosition.x).ToArray();
        Run("wait 5");
        Assert.Equal(4, birds.Length);
        // Each of the four birds must have a different x after five more frames, so every bird
        // moves.
        Assert.All(birds.Zip(x), b => Assert.NotEqual(b.Second, b.First.localPosition.x));
    }

    [Fact]
    public void ABirdCostsALifeAndTheThirdDeathWithoutHeartsEndsOnTheLoseScreen()
    {
        Play();
        Printed();
        MeetBird();
        Assert.Contains("[audio] play sound2", Printed());
        Assert.Equal(1, PlayerPrefs.GetInt("MostKilled"));
        Assert.Equal(game.LadderTop.transform.localPosition.y + 1.03f, game.transform.localPosition.y, 3);
        // Lives are read by sprite alpha: one hit dims only the third, to 50/255.
        Assert.Equal(new[] { 1, 1, 50 / 255f }, game.Life.Select(Alpha));
        Assert.All(game.Ladder, r => Assert.Equal(1, Alpha(r)));

        MeetBird();
        MeetBird();
        // Only the text before the first "[ads]" counts, and it must end with the hit sound and
        // then music1.
        Assert.EndsWith("[audio] play sound2\n[audio] play music1\n", Printed().Split("[ads]")[0]);
        Assert.NotNull(Find("LoseScreen"));
        Assert.Null(Find("PlayingScreen"));
        Assert.Equal(16, game.High);
    }

    [Theory]
    [InlineData("Yes", "PlayingScreen")]
    [InlineData("No", "LoseScreen")]
    public void ARunOutWithHeartsOffersAReplay(string answer, string screen)
    {
        Play(hearts: 30);
        for (int i = 0; i < 3; i++) MeetBird();
        Assert.NotNull(Find("ReplayScreen"));
        Assert.Contains("for 20 ", Text("Text"));
        Assert.Equal("30", Text("Hearts"));

        Printed();
        Run("click " + answer, "wait 100");
        Assert.NotNull(Find(screen));
        Assert.Equal(answer == "Yes" ? 1 : 0, game.DieCount);
        if (answer == "Yes")
        {
            Assert.Contains("[audio] play music0 (loop)", Printed());
            // Saying yes spends 20 of the 30 hearts, leaving 10.
            Assert.Equal(10, PlayerPrefs.GetInt("Diamond"));
            Assert.Equal("0/16 M", Text("HighText"));
        }
    }

    [Fact]
    public void TheLoseScreenShowsTheRunReportsItAndEscapeGoesHome()
    {
        Play();
        (int best, int high) = (130, 120);
        PlayerPrefs.SetInt("Best", best);
        MainGame.DiamondColect = 2;
        Printed();
        // The lose screen is shown by hand, with Best 130, High 120 and two collected hearts set
        // beforehand.
        game.transform.parent.gameObject.SetActive(false);
        PlayerPrefs.SetInt("High", high);
        game.LoseScreen.SetActive(true);

        Assert.Equal(("120M", "Best: 130M", "+2 hearts"), (Text("High"), Text("Best"), Text("DiamondCollect")));
        string printed = Printed();
        Assert.Contains("[social] score LEADERBOARD_BEST_ID = 130", printed);
        // Splitting on the marker gives one more part than there are matches, so 5 means five
        // score reports.
        Assert.Equal(5, printed.Split("[social] score").Length - 1);
        Assert.Contains("[social] achievement ACHIEVEMENT_1_ID = 100", printed);
        Assert.Equal(1, PlayerPrefs.GetInt("counts"));
        Assert.NotNull(Find("Back"));

        Run("escape");
        Assert.NotNull(Find("HomeScreen"));
        Assert.Null(Find("LoseScreen"));
        Assert.Null(Find("Back"));
    }
}
