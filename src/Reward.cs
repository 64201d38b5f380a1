using UnityEngine;

/// <summary>
/// A reward window's grant: health packs when health is set, cash otherwise.
/// </summary>
public class Reward : MonoBehaviour
{
    public int amount;

    public bool health;

    public TextMesh amountText;

    public void RewardPlayer()
    {
        if (health)
            GameSettings.health += amount;
        else
            GameSettings.Cash += amount;
        GameSettings.Save();

        if (amountText)
            amountText.text = amount.ToString();

        if (SingletonBehaviour<_Menu_LeveL_EventDispatcher>.instance)
            SingletonBehaviour<_Menu_LeveL_EventDispatcher>.instance.UpdateTotal_Score();
    }
}
