using System;

/// <summary>
/// A button whose touch event calls a public method of the game, as a scene's button event is wired
/// in the inspector.
/// </summary>
public class SceneButton : MenuButton
{
    public Action onTouch;

    public override void OnTouch()
    {
        onTouch();
    }
}
