using UnityEngine;

/// <summary>
/// Signs the player in to Play Games when the menu starts.
/// </summary>
public class GameServiceMgr : SingletonBehaviour<GameServiceMgr>
{
    public void AuthenticateOnStart()
    {
        PlayGameServices.authenticate(OnAuthenticated);
    }

    private void OnAuthenticated(bool signedIn, string error)
    {
        if (signedIn)
            Debug.Log("Play Games: signed in");
        else
            Debug.Log("Play Games: sign-in failed => " + error);
    }
}
