using UnityEngine;

public static class LevelsManager
{
    public const string MainMenuName = "MainMenu";

    /// <summary>
    /// The level chosen to play next; a Normal level unless one is set.
    /// </summary>
    public static Level currentLevel = new Level();

    public static bool IsInMainMenu
    {
        get { return Application.loadedLevelName == MainMenuName; }
    }
}
