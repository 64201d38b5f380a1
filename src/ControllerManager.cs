/*
 * Turns touch swipes into lane changes and turbo start or end on the player car, and exposes Left,
 * Right, Up and Down for other callers. Awake stores the singleton, and Start reads the swipe
 * setting once. Left and Right also feed an achievement check timed from timeStart.
 */
using UnityEngine;

public class ControllerManager : MonoBehaviour
{
    private static ControllerManager _instance;

    public static ControllerManager instance
    {
        get { return _instance; }
    }

    public float swipeSensitivity = 7.5f;
    private bool swipe = true;

    private void Awake()
    {
        _instance = this;
    }

    private void Start()
    {
        if (GameSettings.swipe == 1)
        {
            swipe = true;
        }
        else
        {
            swipe = false;
        }
        timeStart = Time.time;
    }

    public void Left()
    {
        PlayerManager.instance.carMovement.track -= 1;
        // Achievement 10 is checked once more than 20 s have passed since timeStart, and a quicker
        // change restarts the clock. Example: with the clock starting at 0 s, a move at 5 s resets
        // it to 5, and the next move at 30 s passes the check.
        if (Time.time - timeStart > 20)
        {
            Achievements.checkAndSet(10);
        }
        else
        {
            timeStart = Time.time;
        }
    }

    public void Right()
    {
        PlayerManager.instance.carMovement.track += 1;
        if (Time.time - timeStart > 20)
        {
            Achievements.checkAndSet(10);
        }
        else
        {
            timeStart = Time.time;
        }
    }

    float timeStart;

    public void Up()
    {
        PlayerManager.instance.carMovement.StartTurbo();
    }

    public void Down()
    {
        PlayerManager.instance.carMovement.EndTurbo();
    }

    private bool _swipeLock = false;

    private Vector3 _touchStart;
    private Vector3 _touchEnd;

    // Update is called once per frame
    private void Update()
    {
        // The start point is in viewport coordinates, so the thresholds are screen fractions and
        // don't depend on resolution.
        if (Input.touchCount > 0 && Input.GetTouch(0).phase == TouchPhase.Began)
        {
            _touchStart = Camera.main.ScreenToViewportPoint(Input.GetTouch(0).position);
        }
        else if (Input.touchCount > 0 && !_swipeLock && swipe)
        {
            _touchEnd = Camera.main.ScreenToViewportPoint(Input.GetTouch(0).position);
            float x = _touchEnd.x - _touchStart.x;
            float y = _touchEnd.y - _touchStart.y;
            // Horizontal wins while |y| < 2|x|, and the threshold is 1/7.5 ≈ 0.133. Example: x
            // 0.15, y 0.2 reads as Right.
            if (2*Mathf.Abs(x) > Mathf.Abs(y))
            {
                if (x > 1f/swipeSensitivity)
                {
                    Right();
                    _swipeLock = true;
                }
                else if (x < -(1f/swipeSensitivity))
                {
                    Left();
                    _swipeLock = true;
                }
            }
            else
            {
                if (y > 1f/swipeSensitivity)
                {
                    Up();
                    _swipeLock = true;
                }
                else if (y < -(1f/swipeSensitivity))
                {
                    Down();
                    _swipeLock = true;
                }
            }
        }
        // Unlocks only on TouchPhase.Ended, so each touch fires at most one action.
        if (Input.touchCount > 0)
        {
            if (Input.GetTouch(0).phase == TouchPhase.Ended)
            {
                _swipeLock = false;
            }
        }
    }
}
