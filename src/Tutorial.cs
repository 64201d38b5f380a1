using UnityEngine;

/// <summary>
/// The control hint of the level: the swipe hint under swipe control, the buttons hint otherwise.
/// </summary>
public class Tutorial : MonoBehaviour
{
    public GameObject buttonsHint;

    public GameObject swipeHint;

    public void InitTutorial()
    {
        ShowHide(true);
    }

    public void ShowHide(bool show)
    {
        buttonsHint.SetActive(show && GameSettings.swipe != 1);
        swipeHint.SetActive(show && GameSettings.swipe == 1);
    }
}
