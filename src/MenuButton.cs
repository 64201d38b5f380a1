using UnityEngine;

/// <summary>
/// A touchable menu object: the touch that ends on it as a button calls OnTouch.
/// </summary>
public class MenuButton : MonoBehaviour
{
    public virtual void OnTouch()
    {
    }

    protected void OnMouseUpAsButton()
    {
        OnTouch();
    }
}
