/*
 * Builds the whole scene from code, opening with PlayerLoop.Reset and ending with PlayerLoop.Load,
 * so every object and every wired field exists by the time Load runs. Each object comes from Make,
 * which parents it, places it at a local x and y, and sets it active or not. Picture adds a sprite
 * renderer with a blank art named after the object, Clickable adds a box collider on top of that,
 * Label adds a text mesh, and UIText adds a disabled UI text. Of the seven screens only HomeScreen
 * starts active. The samples that get copied are kept inactive or placed at y -40, out of the
 * view.
 */
using System.Linq;
using Batch;
using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// Builds the game's scene in code, as the engine would load it: every object that the scripts
/// look up by name, with the fields that the Inspector would set. The art is blank placeholders.
/// </summary>
public static class Scene
{
    /// <summary>
    /// Objects are made before the scripts that hold them: the Back button comes before the screens
    /// that take it, and the screens come before the buttons that switch to them.
    /// </summary>
    public static void Build()
    {
        PlayerLoop.Reset();

        GameObject camera = Make("Main Camera");
        camera.transform.localPosition = new Vector3(0, 0, -10);
        camera.AddComponent<Camera>();
        // Kept so that its Character can be set once the character exists, further down.
        var cameraManager = camera.AddComponent<CameraManager>();

        GameObject audio = Make("AudioManager");
        var audioManager = audio.AddComponent<AudioManager>();
        audioManager.Au1 = audio.AddComponent<AudioSource>();
        audioManager.Au2 = audio.AddComponent<AudioSource>();
        // Clips names each clip by its index, so this gives music0 and music1, and the next line
        // gives sound0 to sound4.
        audioManager.MusicClip = Clips("music", 2);
        audioManager.SoundFx = Clips("sound", 5);

        GameObject adObject = Make("AD_Controller");
        var ad = adObject.AddComponent<AD_Controller>();
        ad.BatchPlugin = adObject.AddComponent<BatchPlugin>();
        // UIText leaves the text disabled, so Program's show command lists it only once a script
        // enables it.
        ad.text1 = UIText("Message", adObject, 0, 0);
        ad.textinput = Make("Input", adObject).AddComponent<InputField>();

        GameObject promote = Make("BackPromote");
        var backPromote = promote.AddComponent<BackPromote>();
        backPromote.currentid = "com.zalretec.highdive";
        // The panel starts inactive, and its three buttons, icon and texts are made inside it, so
        // they are hidden and shown with it.
        backPromote.panel = Make("panel", promote, active: false);
        // The buttons sit at y -3, 1 and 7, and each one's backpromote points back to the one
        // BackPromote script.
        foreach (var (name, y) in new[] { ("download", -3f), ("ticon", 1f), ("exit", 7f) })
            Clickable(name, backPromote.panel, 0, y).AddComponent<BackPromoteButton>().backpromote = backPromote;
        backPromote.icon = Picture("icon", backPromote.panel, 0, 1);
        backPromote.text1 = UIText("text1", backPromote.panel, 0, 4);
        backPromote.text2 = UIText("text2", backPromote.panel, 0, -1);
        // The ad controller is given the BackPromote object itself, not its panel.
        ad.promote = promote;

        GameObject wave = Picture("Wave", null, 0, -9);
        GameObject background = Make("Background");
        // Four samples, cloud, balloon, star and concorde, all inactive at the Background's
        // origin.
        background.AddComponent<BackgroundManager>().OBSamp =
            new[] { "cloud", "balloon", "star", "concorde" }.Select(n => Picture(n, background, 0, 0, false)).ToArray();

        // Back is a top object, placed high at y 9 and inactive until a screen shows it.
        GameObject back = Clickable("Back", null, 0, 9, false);
        var backButton = back.AddComponent<BackButton>();

        GameObject home = Make("HomeScreen");
        GameObject playing = Make("PlayingScreen", active: false);
        GameObject replay = Make("ReplayScreen", active: false);
        GameObject lose = Make("LoseScreen", active: false);
        GameObject tuto = Make("TutoScreen", active: false);
        GameObject setting = Make("SettingScreen", active: false);
        GameObject unlock = Make("UnlockScreen", active: false);
        backButton.Home = home;
        (backButton.Sp1, backButton.Sp2) = (Art("back-pressed"), Art("back"));

        // Home
        home.AddComponent<HomeScreen>();
        Picture("HomeTit", home, 0, 7);
        GameObject homeButtons = Make("Buttons", home);
        // The y of button i is 3.5 - 2.5 * i, which gives 3.5, 1, -1.5, -4 and -6.5 for the five
        // menu buttons.
        Transform[] menu = new[] { "PlayButton", "Tutorial", "Unlock", "Rate", "Settings" }
            .Select((n, i) => Clickable(n, homeButtons, 0, 3.5f - 2.5f * i).transform).ToArray();
        foreach (Transform t in menu)
        {
            var b = t.gameObject.AddComponent<ButtonInHome>();
            // Every home button gets the same array of all five transforms and the same four
            // screens.
            b.Button = menu;
            (b.PlayingScreen, b.TutoScreen, b.UnlockScreen, b.SettingScreen) = (playing, tuto, unlock, setting);
            (b.Sp1, b.Sp2) = (Art(t.name + "-pressed"), Art(t.name));
        }

        // Playing
        GameObject character = Picture("Character", playing, 0, 0);
        var game = character.AddComponent<MainGame>();
        character.AddComponent<Animator>();
        cameraManager.Character = character.transform;
        GameObject ladder = Make("Ladder", playing);
        // The rung sample lies far below the view, at y -30 under Ladder.
        GameObject ladderSamp = Picture("ladder-samp", ladder, 0, -30);
        // A rung counts its metre wherever across the view the player passes it.
        var rungBox = ladderSamp.AddComponent<BoxCollider2D>();
        (rungBox.size, rungBox.enabled) = (new Vector2(12, 1), false);
        GameObject ladderTop = Picture("ladder-top", ladder, 0, 7.9f);
        GameObject dottline = Picture("dottline", ladder, 3.26f, 7.35f);
        // The label starts as 16m, at (2.08, 0.8) from the dotted line.
        TextMesh dottText = Label("Text", dottline, "16m", 2.08f, 0.8f);
        (dottText.color, dottText.alignment, dottText.anchor) = (new Color32(255, 163, 24, 255), TextAlignment.Right, TextAnchor.UpperRight);
        GameObject birds = Make("Birds", playing);
        GameObject diamonds = Make("Diamonds", playing);
        // x = 3 * i - 3 puts Bird, Eagle and Speeder at -3, 0 and 3, all active at y -40. They are
        // direct children of the playing screen, not of Birds.
        game.BirdSamp = new[] { "Bird", "Eagle", "Speeder" }.Select((n, i) => Clickable(n, playing, 3 * i - 3, -40)).ToArray();
        foreach (GameObject samp in game.BirdSamp) samp.AddComponent<Bird>();
        GameObject diamond = Clickable("diamond", playing, 0, -40, false);
        GameObject shadow = Picture("Shadow", playing, 0, -7.5f, false);
        // Scaled to 0.4 of a unit, and inactive like the diamond sample.
        shadow.transform.localScale = new Vector3(0.4f, 0.4f, 1);
        GameObject gui = Make("GUI", playing);
        GameObject highText = Label("HighText", gui, "", -3.5f, 9).gameObject;
        GameObject diamondText = Label("DiamondText", gui, "", 3.5f, 9).gameObject;
        foreach (GameObject text in new[] { highText, diamondText })
        {
            // Both counters are drawn on the GUI sorting layer at order 10.
            var layer = text.AddComponent<TextMessLayer>();
            (layer.SortingLayerName, layer.SortingOrder) = ("GUI", 10);
        }
        // Life0 to Life2 sit at x -4.5, -3.5 and -2.5, each one unit apart, at y 8.
        game.Life = Enumerable.Range(0, 3).Select(i => Picture("Life" + i, gui, i - 4.5f, 8)).ToArray();
        (game.Shadow, game.HomeScreen, game.GUI, game.HighText, game.LadderSamp, game.LoseScreen, game.ReplayScreen, game.Wave) =
            (shadow, home, gui, highText, ladderSamp, lose, replay, wave);
        (game.DiamondText, game.LadderTop, game.DotLineSamp, game.DiamondSamp, game.DIAMONDS, game.BIRDS, game.LADDERS, game.Back) =
            (diamondText, ladderTop, dottline, diamond, diamonds, birds, ladder, back);
        (game.Ladder, game.DotLine, game.Bird, game.Diamonds) = (new GameObject[0], new GameObject[0], new GameObject[0], new GameObject[0]);
        (game.Set1, game.Set2, game.Set3, game.Set4) = (Arts("walter", 4), Arts("ninja", 4), Arts("zombie", 4), Arts("gary", 4));

        // Replay
        Label("Text", replay, "", 0, 3);
        GameObject h = Picture("H", replay, 1.19f, 1);
        // This Hearts is a different object from the UnlockScreen's Hearts, and ReplayButton
        // receives this one through its field.
        GameObject replayHearts = Label("Hearts", replay, "", 0, 5).gameObject;
        // Yes sits at x -2 and No at x 2. Each shows the art Yes-pressed or No-pressed as Sp1, and
        // Yes or No as Sp2.
        foreach (var (name, x) in new[] { ("Yes", -2f), ("No", 2f) })
        {
            var b = Clickable(name, replay, x, -2).AddComponent<ReplayButton>();
            (b.LoseScreen, b.PlayingScreen, b.Hearts, b.Character, b.H, b.Back) = (lose, playing, replayHearts, character, h, back);
            (b.Sp1, b.Sp2) = (Art(name + "-pressed"), Art(name));
        }

        // Lose
        var loseScreen = lose.AddComponent<LoseScreen>();
        (loseScreen.HomeScreen, loseScreen.Wave, loseScreen.Back, loseScreen.Script) = (home, wave, back, game);
        // High, DiamondCollect and Best start empty, at y 4, 1 and -1.
        loseScreen.High = Label("High", lose, "", 0, 4).gameObject;
        loseScreen.DiamondCollect = Label("DiamondCollect", lose, "", 0, 1).gameObject;
        loseScreen.Best = Label("Best", lose, "", 0, -1).gameObject;

        // Tutorial
        GameObject tutoButton = Clickable("TutoButton", tuto, 0, -5);
        Label("Text", tutoButton, "NEXT", 0, 0);
        // TutoScreen goes on the NEXT button, not on the TutoScreen object.
        var tutorial = tutoButton.AddComponent<TutoScreen>();
        // All six Tut pictures share the spot (0, 2), and the three BG pictures share (0, -20).
        tutorial.Tut = Enumerable.Range(0, 6).Select(i => Picture("Tut" + i, tuto, 0, 2)).ToArray();
        tutorial.BG = Enumerable.Range(0, 3).Select(i => Picture("BG" + i, tuto, 0, -20)).ToArray();
        tutorial.Walter = Picture("Walter", tuto, 0, 5);
        (tutorial.PlayingScreen, tutorial.HomeScreen, tutorial.Wave, tutorial.BGs, tutorial.Back) = (playing, home, wave, background, back);
        (tutorial.Sp1, tutorial.Sp2) = (Art("tuto-pressed"), Art("tuto"));

        // Settings
        var settingScreen = setting.AddComponent<SettingScreen>();
        (settingScreen.Home, settingScreen.Back) = (home, back);
        Picture("SettingTitle", setting, 0, 7);
        GameObject settingButtons = Make("Buttons", setting);
        // The buttons stand at x 2.5 and y 3.5, 0.5 and -2.5. Each takes the art on as Sp1 and off
        // as Sp2.
        foreach (var (name, y) in new[] { ("MusicButton", 3.5f), ("SoundFxButton", 0.5f), ("GameCenterButton", -2.5f) })
        {
            GameObject button = Clickable(name, settingButtons, 2.5f, y);
            var b = button.AddComponent<SettingButton>();
            (b.Sp1, b.Sp2) = (Art("on"), Art("off"));
            // Only Music and SoundFx get an ON label; the GameCenterButton has none.
            if (name != "GameCenterButton") Label("Text", button, "ON", 0, 0);
        }
        GameObject settingTexts = Make("Text", setting);
        // Each caption at x -5 sits one unit below its button. For example, LEADERBOARDS is at y
        // -3.5, under the button at -2.5.
        Label("GameCenter", settingTexts, "LEADERBOARDS", -5, -3.5f);
        Label("Music", settingTexts, "MUSIC", -5, 2.5f);
        Label("Sound", settingTexts, "SOUND", -5, -0.5f);

        // Character shop
        var unlockScreen = unlock.AddComponent<UnlockScreen>();
        (unlockScreen.Home, unlockScreen.Lose, unlockScreen.Back) = (home, lose, back);
        ad.unlockscreen = unlockScreen;
        Picture("Tit", unlock, 0, 7);
        // The heart count starts at 0.
        GameObject hearts = Label("Hearts", unlock, "0", -0.8f, 5.22f).gameObject;
        GameObject shopButtons = Make("Buttons", unlock);
        GameObject labels = Make("Labels", unlock);
        // Each row gives an object name, a caption, and the button's text. The last three rows
        // have no button text.
        var rows = new[] { ("walter", "WALTER", "SELECT"), ("ninja", "NINJA", "250"), ("zombie", "ZOMBIE", "500"), ("gary", "GARY", "1000"),
            ("noads", "REMOVE ADS", null), ("100", "+100 HEARTS", null), ("2000", "+2000 HEARTS", null) };
        // Button i sits at x 2.5 and y 4 - 2 * i, which gives 4, 2, 0 and so on down to -8 for
        // noads, 100 and 2000.
        GameObject[] shop = rows.Select((r, i) => Clickable(r.Item1, shopButtons, 2.5f, 4 - 2 * i)).ToArray();
        // Each caption goes inside its own row object, such as walterRow, at x -2.5 with the same
        // y. Text then holds the seven caption transforms.
        unlockScreen.Text = rows.Select((r, i) => Label(r.Item1 + "Label", Make(r.Item1 + "Row", labels, -2.5f, 4 - 2 * i), r.Item2, 0, 0).transform).ToArray();
        // Only the four characters get a button text (SELECT or a price). From ninja on, each also
        // gets a diamond picture at x 0.8.
        for (int i = 0; i < 4; i++)
        {
            Label("Text", shop[i], rows[i].Item3, 0, 0);
            if (i > 0) Picture("diamond", shop[i], 0.8f, 0);
        }
        // Index 4 is the noads button.
        ad.removeads = shop[4];
        GameObject confirm = Make("Confirm", unlock, active: false);
        Label("Question", confirm, "NOT ENOUGH HEARTS. BUY 2000?", 0, 1);
        // The seven shop buttons plus YES at (-2, -1) and NO at (2, -1) inside Confirm, nine in
        // all.
        GameObject[] shopAll = shop.Concat(new[] { Clickable("YES", confirm, -2, -1), Clickable("NO", confirm, 2, -1) }).ToArray();
        foreach (GameObject button in shopAll)
        {
            // All nine share the same four character buttons, the same Confirm and the same heart
            // label.
            var b = button.AddComponent<UnlockButton>();
            (b.Button, b.Confirm, b.Hearts) = (shop.Take(4).ToArray(), confirm, hearts);
            (b.Dark, b.Light) = (Art("dark"), Art("light"));
        }

        // Load runs last, after every field above is set.
        PlayerLoop.Load();
    }

    static GameObject Make(string name, GameObject parent = null, float x = 0, float y = 0, bool active = true)
    {
        var g = new GameObject(name);
        // The parent is set before the local position, so x and y are taken relative to the
        // parent. A null parent makes a top object.
        if (parent != null) g.transform.parent = parent.transform;
        g.transform.localPosition = new Vector3(x, y, 0);
        // An object made active under an inactive parent, as on the hidden screens, still stays
        // hidden until its parent is shown.
        g.SetActive(active);
        return g;
    }

    /// <summary>A blank placeholder image of 100 x 100 pixels, one world unit square.</summary>
    static Sprite Art(string name)
    {
        // The sprite takes the texture's name, so Art("back") gives a sprite named back.
        var texture = new Texture2D(100, 100) { name = name };
        return Sprite.Create(texture, new Rect(0, 0, 100, 100), new Vector2(0.5f, 0.5f));
    }

    /// <summary>
    /// Arts("walter", 4) gives walter0 to walter3.
    /// </summary>
    static Sprite[] Arts(string name, int count) => Enumerable.Range(0, count).Select(i => Art(name + i)).ToArray();

    static AudioClip[] Clips(string name, int count) => Enumerable.Range(0, count).Select(i => new AudioClip { name = name + i }).ToArray();

    static GameObject Picture(string name, GameObject parent, float x, float y, bool active = true)
    {
        GameObject g = Make(name, parent, x, y, active);
        // The sprite is named after the object, so the picture Wave shows the art Wave.
        g.AddComponent<SpriteRenderer>().sprite = Art(name);
        return g;
    }

    /// <summary>A picture with a collider, so that it can be pressed or touched.</summary>
    static GameObject Clickable(string name, GameObject parent, float x, float y, bool active = true)
    {
        GameObject g = Picture(name, parent, x, y, active);
        // Program's click command refuses any object without a Collider2D.
        g.AddComponent<BoxCollider2D>();
        return g;
    }

    static TextMesh Label(string name, GameObject parent, string text, float x, float y)
    {
        GameObject g = Make(name, parent, x, y);
        g.AddComponent<MeshRenderer>();
        var mesh = g.AddComponent<TextMesh>();
        mesh.text = text;
        return mesh;
    }

    static Text UIText(string name, GameObject parent, float x, float y)
    {
        var text = Make(name, parent, x, y).AddComponent<Text>();
        // Program's show command skips a disabled Text, so this stays out of its listing until
        // enabled.
        text.enabled = false;
        return text;
    }
}
