using UnityEngine;

/// <summary>
/// The fuel-out window: when its countdown finishes, one free gas is given.
/// </summary>
public class FillTankMenu : MonoBehaviour
{
    public TimeCount timeCount;

    void Update()
    {
        if (timeCount.finished)
        {
            timeCount.finished = false;
            GameSettings.SetOneFreeGas();
        }
    }
}
