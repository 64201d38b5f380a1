/*
 * Shows the cash earned for a new score, and resets the view to the record screen each time the
 * object is enabled.
 */
using UnityEngine;

public class NotificationScore : MonoBehaviour 
{
	public TextMesh cash, freeCash;

	public GameObject Record_screen, Share_screen;

	public void updateLeaderBoardsText()
	{
		cash.text = GameSettings.CashErnedForNewScore.ToString("F0");
	}
	
	// Use this for initialization
	void Start () 
	{
		updateLeaderBoardsText();
	}

	void OnEnable()
	{
		Record_screen.SetActive(true);
		Share_screen.SetActive(false);
	}
}
