/*
 * Reacts to ad reward results. Both handlers listen on the same dispatcher event, and each one
 * acts only on its own id. A failure hides toshow and shows the failure object, and a success
 * triggers the success button. Enabling the panel shows toshow again, and both handlers are
 * removed on destroy.
 */
using UnityEngine;

public class CashRewardPanelInMenu : MonoBehaviour {
    public MenuButton toshow;

    public GameObject onFaiulure;

    public MenuButton succes;
	void Start () {
        _Menu_LeveL_EventDispatcher.ShowHandler += OnFailure;
        _Menu_LeveL_EventDispatcher.ShowHandler += OnSucces;
    }

    void OnFailure(int id)
    {
        if(id == AdColonyController.RewardFailed){
            this.toshow.gameObject.SetActive(false);
            onFaiulure.SetActive(true);
        }
    }

    void OnSucces(int id)
    {
        if (id == AdColonyController.RewardSucceeded)
        {
            succes.OnTouch();
        }
    }

    void OnEnable()
    {
        this.toshow.gameObject.SetActive(true);
    }

    void OnDestroy()
    {
        _Menu_LeveL_EventDispatcher.ShowHandler -= OnFailure;
        _Menu_LeveL_EventDispatcher.ShowHandler -= OnSucces;
    }
}
