using UnityEngine;

/// <summary>
/// Shows one tip at a time; next() goes round the list.
/// </summary>
public class TipsList : SingletonBehaviour<TipsList>
{
    public GameObject[] tips;

    public int current;

    void OnEnable()
    {
        Show();
    }

    public void next()
    {
        current = (current + 1) % tips.Length;
        Show();
    }

    private void Show()
    {
        for (int i = 0; i < tips.Length; i++)
        {
            tips[i].SetActive(i == current);
        }
    }
}
