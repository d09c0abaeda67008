/*
 * Runs one climb-and-dive round for the player object. OnEnable builds a ladder of High rungs and
 * FixedUpdate animates it into place. After that the player falls onto the ladder top, and a
 * tap-and-release makes them jump above it and fall past the rungs while taps steer left or right;
 * each rung trigger adds to the meter. Reaching y -7 counts as a dive and raises High by 17, while
 * touching a bird counts as a death, and either one schedules Delay 0.8 s later to rebuild the
 * level or spend a life. The static Top, Best and DiamondColect and several PlayerPrefs keys carry
 * the results outside this class.
 */
using System;
using UnityEngine;
using UnityEngine.UI;

public class MainGame : MonoBehaviour
{
    /// <summary>
    /// Scene references set in the inspector; LadderSamp, DotLineSamp, DiamondSamp and BirdSamp are
    /// templates that get cloned, and BIRDS, DIAMONDS and LADDERS are parents whose children get
    /// faded, reset or destroyed.
    /// </summary>
    public GameObject Shadow, HomeScreen, GUI, HighText, LadderSamp, LoseScreen, ReplayScreen, Wave, DiamondText,
        LadderTop, DotLineSamp, DiamondSamp, DIAMONDS, BIRDS, LADDERS, Back;

    /// <summary>
    /// Ladder, DotLine, Bird and Diamonds are rebuilt as new arrays each time their Create method
    /// runs. Life must hold at least three icons, because SetLife and OnEnable index 0 to 2.
    /// </summary>
    public GameObject[] Life, Ladder, DotLine, Bird, BirdSamp, Diamonds;

    /// <summary>
    /// High is the ladder length in rungs for the current level and grows by 17 after each dive
    /// (16, 33, 50, ...). CompleteMeter counts the rung triggers passed since the last reset.
    /// NoOfLife counts the lives left after the current one.
    /// </summary>
    public int CompleteMeter, High = 16, NoOfLife = 3;

    /// <summary>
    /// Flags that drive the FixedUpdate state machine. First means waiting for the tap that starts
    /// a jump, Check means a dive has finished and Delay must build the next level, and FallDown
    /// means the player is dropping onto the ladder top.
    /// </summary>
    public bool MoveRight, MoveLeft, JumpUp, JumpDown, First = true, Check, FallDown = true,
        isDie, CreatingLadder;
    /// <summary>
    /// Counts the diamonds picked up during this enable; OnEnable resets it.
    /// </summary>
    public static int DiamondColect;
    /// <summary>
    /// World y of the ladder top, -4.9 + 0.8 * High. Rung i ends at -5 + 0.8 * i, so rung High-1
    /// plus the 0.9 gap gives exactly Top; for example, with High 16 the rung 15 is at 7 and Top is
    /// 7.9.
    /// </summary>
    public static float Top;
    /// <summary>
    /// Set to the High reached on each dive; OnEnable resets it to 0.
    /// </summary>
    public static int Best = 0;
    /// <summary>
    /// Step counter for the fall speed in JumpDown; it goes back to 1 after a dive or a death.
    /// </summary>
    private int Timer = 1;
    public Sprite[] Set1, Set2, Set3, Set4;
    /// <summary>
    /// Holds a roll from 1 to 99, since the integer Random.Range excludes its upper bound; it picks
    /// the bird pattern in CreateBird.
    /// </summary>
    int RANDOM = 0;
    /// <summary>
    /// The x of Point is used as the left edge of play and its negation as the right edge. CamPos
    /// holds the last camera position that Update saw.
    /// </summary>
    Vector3 Point, CamPos;
    /// <summary>
    /// Counts the times all lives were used up without a return to the lose screen; it sets the
    /// diamond price for a replay in Delay.
    /// </summary>
    internal int DieCount = 0; 


    void Start()
    {

    }
    /// <summary>
    /// Runs every time this object or its parent becomes active again, including after Delay
    /// deactivates the parent, so each entry starts a fresh round at the current High.
    /// </summary>
    void OnEnable()
    {
        GameObject.FindObjectOfType<AD_Controller>().hideBanner();
        Back.SetActive(false);
        // Computed once per enable; Moving and CreateDiamond take their horizontal bounds from it.
        Point = Camera.main.ScreenToWorldPoint(Camera.main.transform.localPosition);
        CamPos = Camera.main.transform.position;
        Top = -4.9f + High * 0.8f;
        DiamondColect = 0;
        CompleteMeter = 0;
        HighText.GetComponent<TextMesh>().text = "0/" + High + " M";
        DiamondText.GetComponent<TextMesh>().text = PlayerPrefs.GetInt("Diamond").ToString();
        Wave.SetActive(true);
        SetSprite(0);
        SetLife(0);
        // CreateLadder sets CreatingLadder itself, so FixedUpdate starts the rung animation on the
        // next physics step.
        CreateLadder(High);
        CreatingLadder = true;
        Best = 0;
        for (int i = 0; i < 3; i++)
        {
            Life[i].GetComponent<SpriteRenderer>().color = new Color32(255, 255, 255, 255);
        }
        // Spends the life used by this round; starting from 3, two remain, and Delay dims icons 2
        // and 1 before the third death.
        NoOfLife--;
        CreateDiamond();
    }
    void Update()
    {
        // Keeps the GUI at the camera's height; it is moved only on frames where the camera has
        // moved.
        if (Camera.main.transform.position != CamPos)
        {
            GUI.transform.localPosition = new Vector3(0, Camera.main.transform.localPosition.y, 0);
            CamPos = Camera.main.transform.position;
        }
        // The first tap only shows sprite 1; the jump starts on release. Later taps steer toward
        // the tapped half of the screen, but only while the player is falling, not diving and not
        // dying.
        if (Input.GetMouseButtonDown(0))
        {
            if (First)
            {
                SetSprite(1);
            }
            if (!First && !Check && !isDie)
            {
                if (Input.mousePosition.x >= Screen.width / 2f)
                {
                    MoveLeft = false;
                    MoveRight = true;
                }
                else
                {
                    MoveLeft = true;
                    MoveRight = false;
                }
            }
        }
        // The release is ignored until FallDown is cleared by landing on the ladder top, so the
        // player can't jump while still dropping in.
        if (Input.GetMouseButtonUp(0) && First && !FallDown)
        {
            First = !First;
            JumpUp = true;
        }
        // On each frame during the 0.8 s before Delay runs, the death lowers the alpha of the
        // level's sprites; the Color32 step converts to 8/255 or 20/255 of alpha per frame.
        if (isDie)
        {
            // The rungs fade only while the player is still within Top - 11 below the ladder top.
            if (LadderTop.transform.localPosition.y - transform.localPosition.y >= Top - 11)
            {
                for (int i = 0; i < Ladder.Length; i++)
                {
                    Ladder[i].GetComponent<SpriteRenderer>().color -= new Color32(0, 0, 0, 8);
                }
                LadderTop.GetComponent<SpriteRenderer>().color -= new Color32(0, 0, 0, 8);
            }
            if (High > 16)
            {
                for (int i = 0; i < DotLine.Length; i++)
                {
                    DotLine[i].GetComponent<SpriteRenderer>().color -= new Color32(0, 0, 0, 20);
                    DotLine[i].transform.FindChild("Text").GetComponent<TextMesh>().color -= new Color32(0, 0, 0, 20);
                }
            }
            DotLineSamp.GetComponent<SpriteRenderer>().color -= new Color32(0, 0, 0, 20);
            DotLineSamp.transform.FindChild("Text").GetComponent<TextMesh>().color -= new Color32(0, 0, 0, 20);
            foreach (Transform child in BIRDS.transform)
            {
                child.GetComponent<SpriteRenderer>().color -= new Color32(0, 0, 0, 20);
            }
            foreach (Transform child in DIAMONDS.transform)
            {
                child.GetComponent<SpriteRenderer>().color -= new Color32(0, 0, 0, 20);
            }
            GameObject.Find("Bird").GetComponent<SpriteRenderer>().color -= new Color32(0, 0, 0, 20);
        }
    }
    /// <summary>
    /// Movement and the ladder animation run on the fixed timestep, so their per-step distances are
    /// per physics step, not per rendered frame.
    /// </summary>
    void FixedUpdate()
    {
        Moving();
        if (CreatingLadder)
        {
            LadderAnimation();
        }
    }
    /// <summary>
    /// Creates index rungs named "ladder0", "ladder1" and so on, and places them in their start
    /// positions for LadderAnimation; the player is set 8 units above LadderTop. Callers pass High,
    /// and the animation and DotLine code rely on that.
    /// </summary>
    void CreateLadder(int index)
    {
        Ladder = new GameObject[index];
        LadderTop.transform.localPosition = new Vector3(0, Top + 7, 0);
        for (int i = 0; i < Ladder.Length; i++)
        {
            Ladder[i] = Instantiate(LadderSamp);
            Ladder[i].transform.parent = GameObject.Find("Ladder").transform;
            // For the first level all 16 rungs start stacked at y 15; later levels keep the lower
            // rungs at their final spots and stack only the top ten at Top + 7.
            if (High == 16)
            {
                Ladder[i].transform.localPosition = new Vector3(0, 15, 0);
                LadderTop.transform.localPosition = new Vector3(0, 15, 0);
            }
            else
            {
                // For example, with High 33, Top is 21.5, so rungs 23 to 32 start at 28.5 and
                // rungs 0 to 22 are already at -5 + 0.8 * i.
                if (i >= High - 10)
                {
                    Ladder[i].transform.localPosition = new Vector3(0, Top + 7, 0);
                }
                else
                {
                    Ladder[i].transform.localPosition = new Vector3(0, -5 + 0.8f * i, 0);
                }
            }
            Ladder[i].GetComponent<SpriteRenderer>().color = new Color32(255, 255, 255, 255);
            Ladder[i].name = "ladder" + i;
        }
        // The player waits above the ladder top; FallDown is not acted on until CreatingLadder is
        // cleared.
        transform.localPosition = new Vector3(0, LadderTop.transform.localPosition.y + 8, 0);
        CreatingLadder = true;
    }
    /// <summary>
    /// Slides the stacked rungs down each physics step. When the lead rung passes its threshold,
    /// every rung snaps to -5 + 0.8 * i, its collider is turned on, LadderTop moves to the top rung
    /// + 0.9 (equal to Top), and CreatingLadder is cleared.
    /// </summary>
    void LadderAnimation()
    {
        if (High == 16)
        {
            for (int i = 0; i < Ladder.Length; i++)
            {
                // Rung i moves by 1 - 0.2 * i per step, so rung 0 falls by 1, rung 5 stays put and
                // higher rungs move up; all of them are snapped at the end anyway.
                Ladder[i].transform.localPosition -= new Vector3(0, 1f - 0.2f * i);
            }
            // Rung 0 starts at 15 and falls 1 per step, so this is reached after 20 steps.
            if (Ladder[0].transform.localPosition.y <= -5)
            {
                for (int i = 0; i < Ladder.Length; i++)
                {
                    Ladder[i].transform.localPosition = new Vector3(0, -5 + i * 0.8f, 0);
                    Ladder[i].GetComponent<BoxCollider2D>().enabled = true;
                }
                // Index 15 assumes the first level has exactly 16 rungs.
                LadderTop.transform.localPosition = new Vector3(0, Ladder[15].transform.localPosition.y + 0.9f, 0);
                CreatingLadder = false;
            }
        }
        else
        {
            for (int i = High - 10; i < Ladder.Length; i++)
            {
                // The factor is 0 for rung High-10, so it falls 1 per step, and rung High-1 falls
                // 1 + 0.7 * 9 = 7.3 per step.
                Ladder[i].transform.localPosition -= new Vector3(0, 1f - 0.7f * (High - i - 10));
            }
            // Ends once rung High-10 is within 5 of its resting spot above rung High-11; with High
            // 33, rung 22 sits at 12.6, the limit is 18.4, and rung 23 falls from 28.5 to 17.5 in
            // 11 steps.
            if (Ladder[High - 10].transform.localPosition.y <= 5 + Ladder[High - 11].transform.localPosition.y + 0.8f)
            {
                for (int i = 0; i < Ladder.Length; i++)
                {
                    Ladder[i].transform.localPosition = new Vector3(0, -5 + i * 0.8f, 0);
                    Ladder[i].GetComponent<BoxCollider2D>().enabled = true;
                }
                LadderTop.transform.localPosition = new Vector3(0, Ladder[High - 1].transform.localPosition.y + 0.9f, 0);
                CreatingLadder = false;
                // Height markers are made only after a later level's ladder is in place; the first
                // level never calls this.
                CreateDotLine();
            }
        }
    }
    /// <summary>
    /// Places one labelled marker for each earlier 17-rung level, each 17 rungs (13.6 units) below
    /// the previous one, starting just under Top.
    /// </summary>
    void CreateDotLine()
    {
        if (High > 16)
        {
            // With High 33 this gives 34/17 - 1 = 1 marker; with High 50 it gives 2, labelled
            // "50m" and "33m".
            DotLine = new GameObject[(High + 1) / 17 - 1];
        }
        for (int i = 0; i < DotLine.Length; i++)
        {
            DotLine[i] = Instantiate(DotLineSamp);
            DotLine[i].transform.parent = DotLineSamp.transform.parent;
            DotLine[i].transform.FindChild("Text").GetComponent<TextMesh>().text = (High - i * 17) + "m";
            // The side follows the parity of the labelled height High - 17i. Odd heights end up on
            // the left and even heights on the right, so a height's marker stays on the same side
            // from level to level.
            if (High % 2 != 0)
            {
                if (i % 2 == 0)
                {
                    DotLine[i].transform.localPosition = new Vector3(-3.26f, (Top - i * 17 * 0.8f) - 0.55f, 0);
                    DotLine[i].transform.FindChild("Text").transform.localPosition = new Vector3(-1.9f, 0.8f, 0);
                    DotLine[i].transform.FindChild("Text").GetComponent<TextMesh>().alignment = TextAlignment.Left;
                    DotLine[i].transform.FindChild("Text").GetComponent<TextMesh>().anchor = TextAnchor.UpperLeft;
                }
                else
                {
                    DotLine[i].transform.localPosition = new Vector3(3.26f, (Top - i * 17 * 0.8f) - 0.55f, 0);
                    DotLine[i].transform.FindChild("Text").transform.localPosition = new Vector2(2.08f, 0.8f);
                    DotLine[i].transform.FindChild("Text").GetComponent<TextMesh>().alignment = TextAlignment.Right;
                    DotLine[i].transform.FindChild("Text").GetComponent<TextMesh>().anchor = TextAnchor.UpperRight;
                }
            }
            else
            {
                if (i % 2 == 0)
                {
                    DotLine[i].transform.localPosition = new Vector3(3.26f, (Top - i * 17 * 0.8f) - 0.55f, 0);
                    DotLine[i].transform.FindChild("Text").transform.localPosition = new Vector2(2.08f, 0.8f);
                    DotLine[i].transform.FindChild("Text").GetComponent<TextMesh>().alignment = TextAlignment.Right;
                    DotLine[i].transform.FindChild("Text").GetComponent<TextMesh>().anchor = TextAnchor.UpperRight;
                }
                else
                {
                    DotLine[i].transform.localPosition = new Vector3(-3.26f, (Top - i * 17 * 0.8f) - 0.55f, 0);
                    DotLine[i].transform.FindChild("Text").transform.localPosition = new Vector3(-1.9f, 0.8f, 0);
                    DotLine[i].transform.FindChild("Text").GetComponent<TextMesh>().alignment = TextAlignment.Left;
                    DotLine[i].transform.FindChild("Text").GetComponent<TextMesh>().anchor = TextAnchor.UpperLeft;
                }
            }
        }
    }
    /// <summary>
    /// Destroys the rungs and markers of the current level. Unity destroys objects at the end of
    /// the frame, so iterating the children while calling Destroy is allowed, and a CreateLadder in
    /// the same frame adds new rungs next to ones still pending removal.
    /// </summary>
    public void DestroyLadder()
    {
        foreach (Transform child in LADDERS.transform)
        {
            // The clones are named "ladder" + i, with no hyphen, so they are removed; children
            // whose names contain "ladder-" or "dott" are kept.
            if (!child.name.Contains("ladder-") && !child.name.Contains("dott"))
            {
                Destroy(child.gameObject);
            }
        }
        if (High > 16)
        {
            for (int i = 0; i < DotLine.Length; i++)
            {
                Destroy(DotLine[i]);
            }
        }
    }
    /// <summary>
    /// Spawns birds under the "Birds" object below the new Top; no birds are made while High is 16,
    /// and each Bird component stores its spawn point in Pos.
    /// </summary>
    void CreateBird()
    {
        RANDOM = UnityEngine.Random.Range(1, 100);
        // The first later level, 33, always gets four birds of the first type, 5 units apart, each
        // at a random whole-number x from -4 to 3.
        if (High == 33)
        {
            Bird = new GameObject[4];
            for (int i = 0; i < 4; i++)
            {
                Bird[i] = Instantiate(BirdSamp[0]);
                Bird[i].SetActive(true);
                Bird[i].transform.parent = GameObject.Find("Birds").transform;
                Bird[i].transform.localPosition = new Vector3(UnityEngine.Random.Range(-4, 4), Top - 4 - 5 * i, 0);
                Bird[i].GetComponent<Bird>().Pos = Bird[i].transform.localPosition;
            }
        }
        else
        {
            if (High > 33)
            {
                // 94 of the 99 possible rolls land here and give 1 to 3 birds 4.7 apart. Extra
                // bird types unlock from High 118 (indices 0 to 1) and High 169 (indices 0 to 2).
                if (RANDOM < 95)
                {
                    Bird = new GameObject[UnityEngine.Random.Range(1, 4)];
                    for (int i = 0; i < Bird.Length; i++)
                    {
                        if (High > 16 && High < 118)
                        {
                            Bird[i] = Instantiate(BirdSamp[0]);
                        }
                        if (High >= 118 && High < 169)
                        {
                            Bird[i] = Instantiate(BirdSamp[UnityEngine.Random.Range(0, 2)]);
                        }
                        if (High >= 169)
                        {
                            Bird[i] = Instantiate(BirdSamp[UnityEngine.Random.Range(0, 3)]);
                        }
                        Bird[i].transform.parent = GameObject.Find("Birds").transform;
                        Bird[i].transform.localPosition = new Vector3(UnityEngine.Random.Range(-4, 4), Top - 4 - (4.7f * i), 0);
                        Bird[i].GetComponent<Bird>().Pos = Bird[i].transform.localPosition;
                    }
                }
                // The other 5 rolls give 2 to 4 birds. The first two are always the first type and
                // sit at x 3.5 and -3.5 on the same row; the rest follow 4.7 apart and may use the
                // unlocked types.
                if (RANDOM >= 95)
                {
                    Bird = new GameObject[UnityEngine.Random.Range(2, 5)];
                    for (int i = 0; i < Bird.Length; i++)
                    {
                        if (High > 16 && High < 118)
                        {
                            Bird[i] = Instantiate(BirdSamp[0]);
                        }
                        if (High >= 118 && High < 169)
                        {
                            if (i < 2)
                            {
                                Bird[i] = Instantiate(BirdSamp[0]);
                            }
                            else
                            {
                                Bird[i] = Instantiate(BirdSamp[UnityEngine.Random.Range(0, 2)]);
                            }
                        }
                        if (High >= 169)
                        {
                            if (i < 2)
                            {
                                Bird[i] = Instantiate(BirdSamp[0]);
                            }
                            else
                            {
                                Bird[i] = Instantiate(BirdSamp[UnityEngine.Random.Range(0, 3)]);
                            }
                        }
                        Bird[i].transform.parent = GameObject.Find("Birds").transform;
                        if (i == 0)
                        {
                            Bird[0].transform.localPosition = new Vector3(3.5f, Top - 4, 0);
                        }
                        else
                        {
                            if (i == 1)
                            {
                                Bird[1].transform.localPosition = new Vector3(-3.5f, Top - 4, 0);
                            }
                            else
                            {
                                Bird[i].transform.localPosition = new Vector3(UnityEngine.Random.Range(-4, 4), Top - 4 - (4.7f * (i - 1)), 0);
                            }
                        }
                        Bird[i].GetComponent<Bird>().Pos = Bird[i].transform.localPosition;
                    }
                }
            }
        }
    }
    public void DestroyBird()
    {
        foreach (Transform child in BIRDS.transform)
        {
            Destroy(child.gameObject);
        }
    }
    /// <summary>
    /// Places either zero or one diamond, since the integer Random.Range(0, 2) returns 0 or 1.
    /// </summary>
    void CreateDiamond()
    {
        Diamonds = new GameObject[UnityEngine.Random.Range(0, 2)];
        for (int i = 0; i < Diamonds.Length; i++)
        {
            Diamonds[i] = Instantiate(DiamondSamp);
            Diamonds[i].SetActive(true);
            Diamonds[i].transform.parent = GameObject.Find("Diamonds").transform;
            // The x stays 0.3 inside the edges given by Point.x, and the y falls within the 9
            // units below Top - 1.
            Diamonds[i].transform.localPosition = new Vector3(UnityEngine.Random.Range(Point.x + 0.3f, Mathf.Abs(Point.x) - 0.3f), UnityEngine.Random.Range(Top - 10, Top - 1));
        }
    }
    public void DestroyDiamond()
    {
        foreach (Transform child in DIAMONDS.transform)
        {
            Destroy(child.gameObject);
        }
    }
    /// <summary>
    /// Picks the sprite set from the stored "Char" value 1 to 4; any other value leaves the sprite
    /// unchanged. Index 0 is used at rest, 1 on the starting tap, 2 while rising and 3 once below
    /// the ladder top.
    /// </summary>
    void SetSprite(int index)
    {
        if (PlayerPrefs.GetInt("Char") == 1)
        {
            gameObject.GetComponent<SpriteRenderer>().sprite = Set1[index];
        }
        if (PlayerPrefs.GetInt("Char") == 2)
        {
            gameObject.GetComponent<SpriteRenderer>().sprite = Set2[index];
        }
        if (PlayerPrefs.GetInt("Char") == 3)
        {
            gameObject.GetComponent<SpriteRenderer>().sprite = Set3[index];
        }
        if (PlayerPrefs.GetInt("Char") == 4)
        {
            gameObject.GetComponent<SpriteRenderer>().sprite = Set4[index];
        }
    }
    /// <summary>
    /// Advances every active movement state by one physics step. Horizontal moves go 0.25 per step
    /// until they hit an edge, which ends the move.
    /// </summary>
    void Moving()
    {
        if (MoveLeft)
        {
            transform.localPosition -= new Vector3(0.25f, 0, 0);
            if (transform.localPosition.x <= Point.x + 1)
            {
                MoveLeft = false;
                transform.localPosition = new Vector3(Point.x + 1, transform.localPosition.y, 0);
            }
        }
        if (MoveRight)
        {
            transform.localPosition += new Vector3(0.25f, 0, 0);
            if (transform.localPosition.x >= -Point.x - 1)
            {
                transform.localPosition = new Vector3(-Point.x - 1, transform.localPosition.y, 0);
                MoveRight = false;
            }
        }
        // Rises 0.24 per step from the ladder top until 8.1 above LadderTop, then switches to the
        // descent.
        if (JumpUp)
        {
            Camera.main.gameObject.GetComponent<CameraManager>().isMoving = true;
            SetSprite(2);
            transform.localPosition += new Vector3(0, 0.24f, 0);
            if (transform.localPosition.y >= LadderTop.transform.localPosition.y + 8.1f)
            {
                JumpUp = false;
                JumpDown = true;
            }
        }
        if (JumpDown)
        {
            Timer++;
            // The polygon collider is added on the first descent if it is missing;
            // OnTriggerEnter2D and Delay later switch it off and on.
            if(gameObject.GetComponent<PolygonCollider2D>() == null)
                gameObject.AddComponent<PolygonCollider2D>();
            Camera.main.gameObject.GetComponent<CameraManager>().isMoving = true;
            // Fall speed grows by 0.0005 per step: 0.201 when Timer is 2 and 0.3 when Timer
            // reaches 200.
            transform.localPosition -= new Vector3(0, 0.2f + 0.001f * Timer/2);
            // The sprite goes back to 0 in the band 2.1 to 5.1 above LadderTop, and changes to 3
            // once the player is below the ladder top.
            if (transform.localPosition.y <= LadderTop.transform.localPosition.y + 5.1f)
            {
                if (transform.localPosition.y >= LadderTop.transform.localPosition.y + 2.1f)
                {
                    SetSprite(0);
                }
            }
            if (transform.localPosition.y <= LadderTop.transform.localPosition.y)
            {
                SetSprite(3);
            }
            // The shadow shows from y -2 to -7 and grows 0.025 per step. Delay resets it to 0.4
            // after a dive or a death.
            if (transform.localPosition.y <= -2)
            {
                if (transform.localPosition.y >= -7)
                {
                    DisplayShadow();
                }
            }
            // Reaching y -7 finishes the level. The dive animation and sound start, steering
            // stops, and Check makes Delay build the next level.
            if (transform.localPosition.y <= -7)
            {
                Shadow.SetActive(false);
                gameObject.GetComponent<Animator>().enabled = true;
                gameObject.GetComponent<Animator>().Play("Dive");
                AudioManager.PlaySound_(4);
                JumpDown = false;
                MoveLeft = false;
                MoveRight = false;
                Check = true;
                Timer = 1;
                // The stored "Best" keeps the larger of its old value and High, while the static
                // Best is set to High either way.
                if (PlayerPrefs.GetInt("Best") < High)
                {
                    Best = High;
                    PlayerPrefs.SetInt("Best", High); 
                }
                else
                {
                    Best = High;
                    PlayerPrefs.SetInt("Best", PlayerPrefs.GetInt("Best"));
                }
                PlayerPrefs.SetInt("High", High);
                PlayerPrefs.SetInt("MostDistance", PlayerPrefs.GetInt("MostDistance") + High);
                PlayerPrefs.SetInt("MostDive", PlayerPrefs.GetInt("MostDive") + 1);
                // Moves to the next level; for example, High 16 becomes 33 and Top goes from 7.9
                // to 21.5. CreateDotLine and CreateBird read these new values when Delay runs.
                High += 17;
                Top = -4.9f + High * 0.8f;
                // Cancels any pending Delay so that only one runs, 0.8 s after this dive.
                CancelInvoke();
                Invoke("Delay", 0.8f);
            }
        }
  
        // Drops 0.4 per step onto the rebuilt ladder. Each character lands at its own offset above
        // LadderTop, and the camera is placed 4.4 below the top; FallDown then clears, which
        // allows the tap that starts a jump.
        if (FallDown && !CreatingLadder)
        {
            transform.localPosition -= new Vector3(0, 0.4f, 0);
            // The first character is also held at x -0.2 while it falls.
            if (PlayerPrefs.GetInt("Char") == 1)
            {
                transform.localPosition = new Vector3(-0.2f, transform.localPosition.y, 0);
                if (transform.localPosition.y <= LadderTop.transform.localPosition.y + 1.03f)
                {
                    transform.localPosition = new Vector3(transform.localPosition.x, LadderTop.transform.localPosition.y + 1.03f, 0);
                    Camera.main.transform.localPosition = new Vector3(0, LadderTop.transform.localPosition.y - 4.4f, -10);
                    FallDown = false;
                }
            }
            if (PlayerPrefs.GetInt("Char") == 2)
            {
                if (transform.localPosition.y <= LadderTop.transform.localPosition.y + 0.73f)
                {
                    transform.localPosition = new Vector3(transform.localPosition.x, LadderTop.transform.localPosition.y + 0.73f, 0);
                    Camera.main.transform.localPosition = new Vector3(0, LadderTop.transform.localPosition.y - 4.4f, -10);
                    FallDown = false;
                }
            }
            if (PlayerPrefs.GetInt("Char") == 3)
            {
                if (transform.localPosition.y <= LadderTop.transform.localPosition.y + 0.745f)
                {
                    transform.localPosition = new Vector3(transform.localPosition.x, LadderTop.transform.localPosition.y + 0.745f, 0);
                    Camera.main.transform.localPosition = new Vector3(0, LadderTop.transform.localPosition.y - 4.4f, -10);
                    FallDown = false;
                }
            }
            if (PlayerPrefs.GetInt("Char") == 4)
            {
                if (transform.localPosition.y <= LadderTop.transform.localPosition.y + 0.82f)
                {
                    transform.localPosition = new Vector3(transform.localPosition.x, LadderTop.transform.localPosition.y + 0.82f, 0);
                    Camera.main.transform.localPosition = new Vector3(0, LadderTop.transform.localPosition.y - 4.4f, -10);
                    FallDown = false;
                }
            }
            // On the first level the camera rises 0.1 per step while the player drops, until
            // landing places it.
            if (First && High == 16)
            {
                Camera.main.transform.localPosition += new Vector3(0, 0.1f, 0);
            }
        }
    }
    /// <summary>
    /// Keeps the shadow under the player at y -7.5 and grows it by 0.025 per call; Delay resets it
    /// to 0.4.
    /// </summary>
    void DisplayShadow()
    {
        Shadow.SetActive(true);
        Shadow.transform.localPosition = new Vector3(transform.localPosition.x, -7.5f);
        Shadow.transform.localScale += new Vector3(0.025f, 0.025f);
    }
    /// <summary>
    /// Reacts to the trigger's name: rungs raise the meter, diamonds are collected, and birds kill
    /// the player.
    /// </summary>
    void OnTriggerEnter2D(Collider2D col)
    {
        if (col.name.Contains("ladder"))
        {
            CompleteMeter++;
            HighText.GetComponent<TextMesh>().text = CompleteMeter + "/" + High + " M";
        }
        // A collected diamond is only hidden, not destroyed; Delay enables the sprites under
        // "Diamonds" again.
        if (col.name.Contains("dia"))
        {
            PlayerPrefs.SetInt("Diamond", PlayerPrefs.GetInt("Diamond") + 1);
            PlayerPrefs.SetInt("MostDiamond", PlayerPrefs.GetInt("MostDiamond") + 1);
            DiamondText.GetComponent<TextMesh>().text = PlayerPrefs.GetInt("Diamond").ToString();
            DiamondColect++;
            AudioManager.PlaySound_(1);
            col.gameObject.GetComponent<SpriteRenderer>().enabled = false;
        }
        // A death stops all motion and turns off the player's collider to prevent further hits. It
        // then schedules Delay after cancelling any pending one.
        if (col.name.Contains("Eagle") || col.name.Contains("Speeder") || col.name.Contains("Bird"))
        {
            isDie = true;
            MoveLeft = false;
            MoveRight = false;
            JumpDown = false;
            gameObject.GetComponent<Animator>().enabled = true;
            gameObject.GetComponent<Animator>().Play("Die");
            GetComponent<PolygonCollider2D>().enabled = false;
            Shadow.SetActive(false);
            CancelInvoke();
            Invoke("Delay", 0.8f);
            Timer = 1;
            // A death on the first level resets the stored "High" to 0.
            if (High == 16)
            {
                PlayerPrefs.SetInt("High", 0);
            }
            AudioManager.PlaySound_(2);
            PlayerPrefs.SetInt("MostKilled", PlayerPrefs.GetInt("MostKilled") + 1);
        }
    }
    /// <summary>
    /// Called by Invoke 0.8 s after a death or a dive. The death branch puts the current level
    /// back, or ends the run when no lives are left; the Check branch builds the next, higher
    /// level.
    /// </summary>
    void Delay()
    {         
        // Puts the player 8 above the ladder top with FallDown set, and restores full alpha and
        // fixed colours on everything the death fade dimmed.
        if (isDie)
        {
            GetComponent<PolygonCollider2D>().enabled = true;
            gameObject.GetComponent<Animator>().enabled = false;
            gameObject.GetComponent<SpriteRenderer>().enabled = true;
            transform.localPosition = new Vector3(0, LadderTop.transform.localPosition.y + 8, 0);
            FallDown = true;
            SetSprite(0);
            CompleteMeter = 0;
            HighText.GetComponent<TextMesh>().text = 0 + "/" + High + " M";
            for (int i = 0; i < Ladder.Length; i++)
            {
                Ladder[i].GetComponent<SpriteRenderer>().color = new Color32(255, 255, 255, 255);
            }
            LadderTop.GetComponent<SpriteRenderer>().color = new Color32(255, 255, 255, 255);
            if (High > 16)
            {
                for (int i = 0; i < DotLine.Length; i++)
                {
                    DotLine[i].GetComponent<SpriteRenderer>().color = new Color32(255, 255, 255, 255);
                    DotLine[i].transform.Find("Text").GetComponent<TextMesh>().color = new Color32(255, 163, 24, 255);
                }
            }
            DotLineSamp.GetComponent<SpriteRenderer>().color = new Color32(255, 255, 255, 255);
            DotLineSamp.transform.FindChild("Text").GetComponent<TextMesh>().color = new Color32(255, 163, 24, 255);
            foreach (Transform child in BIRDS.transform)
            {
                child.GetComponent<SpriteRenderer>().color = new Color32(255, 255, 255, 255);
            }
            foreach (Transform child in DIAMONDS.transform)
            {
                child.GetComponent<SpriteRenderer>().color = new Color32(255, 255, 255, 255);
            }
            GameObject.Find("Bird").GetComponent<SpriteRenderer>().color = new Color32(255, 255, 255, 255);
            foreach (Transform child in GameObject.Find("Diamonds").transform)
            {
                child.gameObject.GetComponent<SpriteRenderer>().enabled = true;
            }
            First = true;
            isDie = false;
            Shadow.transform.localScale = new Vector2(0.4f, 0.4f);
            // With lives left, one is spent and its icon dimmed. For example, with NoOfLife at 2
            // it drops to 1 and icon 2 fades.
            if (NoOfLife > 0)
            {
                NoOfLife--;
                Life[NoOfLife + 1].GetComponent<SpriteRenderer>().color = new Color32(255, 255, 255, 50);
                Camera.main.transform.localPosition = new Vector3(0, LadderTop.transform.localPosition.y - 4.4f, -10);
            }
            else
            {
                // With no lives left, the count returns to 3 for the next enable, the camera goes
                // back to the origin, and this object's parent is turned off.
                DieCount++;
                Life[0].GetComponent<SpriteRenderer>().color = new Color32(255, 255, 255, 50);
                NoOfLife = 3;
                Camera.main.GetComponent<CameraManager>().isMoving = false;
                Camera.main.transform.position = new Vector3(0, 0, -10);
                AudioManager.PlayMusic_(1);
                DestroyLadder();
                // Continuing costs 20 stored diamonds for each time the run has ended: 20 the
                // first time, 40 the second, and so on. Without enough diamonds the lose screen
                // opens and High and DieCount reset.
                if (PlayerPrefs.GetInt("Diamond") < 20 * DieCount)
                {
                    High = 16;
                    DieCount = 0;
                    transform.parent.gameObject.SetActive(false);
                    LoseScreen.SetActive(true);
                    DestroyBird();
                    DestroyDiamond();
                }
                else
                {
                    transform.parent.gameObject.SetActive(false);
                    // With enough diamonds the replay screen opens, and High and the existing
                    // birds are kept, with their Replay flag set.
                    foreach (Transform child in BIRDS.transform)
                    {
                        child.GetComponent<Bird>().Replay = true;
                    }
                    ReplayScreen.SetActive(true);
                    DestroyLadder();
                }
            }
        }
        // After a dive the ladder is rebuilt for the already raised High, with the camera at Top -
        // 4.4. The player is left to fall onto the new top, and new birds and diamonds are
        // spawned.
        if(Check)
        {
            DestroyLadder();
            CreateLadder(High);
            CompleteMeter = 0;
            HighText.GetComponent<TextMesh>().text = CompleteMeter + "/" + High + " M";
            transform.localPosition = new Vector3(0, LadderTop.transform.localPosition.y + 8, 0);
            Camera.main.transform.localPosition = new Vector3(0, Top - 4.4f, -10);
            Check = false;
            FallDown = true;
            First = true;
            Shadow.transform.localScale = new Vector2(0.4f, 0.4f);
            gameObject.GetComponent<Animator>().enabled = false;
            gameObject.GetComponent<SpriteRenderer>().enabled = true;
            SetSprite(0);
            CreateBird();
            CreateDiamond();
            foreach (Transform child in GameObject.Find("Diamonds").transform)
            {
                child.gameObject.GetComponent<SpriteRenderer>().enabled = true;
            }
        }
    }
    /// <summary>
    /// Sets all three life icons to the same sprite index from the set of the chosen character; a
    /// "Char" value outside 1 to 4 leaves them unchanged.
    /// </summary>
    void SetLife(int index)
    {
        if (PlayerPrefs.GetInt("Char") == 1)
        {
            for (int i = 0; i < 3; i++)
            {
                Life[i].GetComponent<SpriteRenderer>().sprite = Set1[index];
            }
        }
        if (PlayerPrefs.GetInt("Char") == 2)
        {
            for (int i = 0; i < 3; i++)
            {
                Life[i].GetComponent<SpriteRenderer>().sprite = Set2[index];
            }
        }
        if (PlayerPrefs.GetInt("Char") == 3)
        {
            for (int i = 0; i < 3; i++)
            {
                Life[i].GetComponent<SpriteRenderer>().sprite = Set3[index];
            }
        }
        if (PlayerPrefs.GetInt("Char") == 4)
        {
            for (int i = 0; i < 3; i++)
            {
                Life[i].GetComponent<SpriteRenderer>().sprite = Set4[index];
            }
        }
    }
}
