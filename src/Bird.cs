/*
 * Patrols an object left and right around its anchor Pos, reversing and flipping its sprite at
 * each end of MovingRange. On enable, unless the "Replay" pref is nonzero, Creating picks a speed
 * from the object's name, a range clamped to the view and a random starting direction. Update then
 * steps it each frame along whichever direction flag is set.
 */
using UnityEngine;

public class Bird : MonoBehaviour {
    public int State;
    public float Speed;
    public float MovingRange;
    public Vector3 Point, Pos;
    bool MovingLeft, MovingRight;
    public bool Replay;

    void Start () {	
		
	}

    void Update()
    {
        if (MovingLeft)
        {
            MoveLeft();
        }
        if (MovingRight)
        {
            MoveRight();
        }
    }

    void OnEnable()
    {
        if (PlayerPrefs.GetInt("Replay") == 0)
        {
            Creating();
        }
    }

    void MoveLeft()
    {
        transform.localPosition -= new Vector3(Speed * 0.01f, 0, 0);
        if (Pos.x - MovingRange > transform.localPosition.x)
        {
            MovingLeft = false;
            MovingRight = true;
            transform.localScale = new Vector2(-1, 1);
        }
    }

    void MoveRight()
    {
        transform.localPosition += new Vector3(Speed * 0.01f, 0, 0);
        if (transform.localPosition.x - Pos.x > MovingRange)
        {
            MovingRight = false;
            MovingLeft = true;
            transform.localScale = new Vector2(1, 1);
        }
    }

    void Creating()
    {
        // Integer range 1 to 9: values 1 to 5 start moving left and 6 to 9 start moving right.
        State = Random.Range(1, 10);
        Point = Camera.main.ScreenToWorldPoint(Camera.main.transform.localPosition);
        MovingRange = Random.Range(1, Mathf.Abs(Point.x + 0.6f));
        if (name == "Bird")
        {
            Speed = 1.5f;
        }
        if (name.Contains("Bird") && name != "Bird")
        {
            // The integer overload gives 1 or 2 here, 7 or 8 for Eagle and 4 or 5 for Speeder.
            Speed = Random.Range(1, 3);
            if (Replay)
            {
                transform.localPosition = Pos;
                Replay = false;
            }
        }
        if (name.Contains("Eagle"))
        {
            Speed = Random.Range(7, 9);
            if (Replay)
            {
                transform.localPosition = Pos;
                Replay = false;
            }
        }
        if (name.Contains("Speeder"))
        {
            Speed = Random.Range(4, 6);
            if (Replay)
            {
                transform.localPosition = Pos;
                Replay = false;
            }
        }
        Pos = transform.localPosition;
        // Keeps Pos.x ± MovingRange between Point.x + 0.6 and its absolute value. For example,
        // Point.x = -3.4 gives bounds of -2.8 and 2.8, so a bird at x = 2 with range 2 gets range
        // 0.8.
        if (Pos.x + MovingRange > Mathf.Abs(Point.x + 0.6f))
        {
            MovingRange = Mathf.Abs(Point.x + 0.6f) - Pos.x;
        }
        if (Pos.x - MovingRange < Point.x + 0.6f)
        {
            MovingRange = Pos.x - Point.x - 0.6f;
        }
        if (State <= 5)
        {
            MovingLeft = true;
            MovingRight = false;
            transform.localScale = new Vector2(1, 1);
        }
        else
        {
            MovingLeft = false;
            MovingRight = true;
            transform.localScale = new Vector2(-1, 1);
        }
    }
}
