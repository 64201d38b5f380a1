using UnityEngine;

/// <summary>
/// A scrolled store list: shows visibleCount entries from first on, each one step below the last.
/// </summary>
public class StoreList : MonoBehaviour
{
    public GameObject[] entries;

    public int visibleCount = 2;

    public Vector3 step = new Vector3(0, -1, 0);

    private int first;

    void OnEnable()
    {
        Refresh();
    }

    public void Next()
    {
        if (first + visibleCount < entries.Length)
            first++;
        Refresh();
    }

    public void Previous()
    {
        if (first > 0)
            first--;
        Refresh();
    }

    private void Refresh()
    {
        for (int i = 0; i < entries.Length; i++)
        {
            bool visible = i >= first && i < first + visibleCount;
            entries[i].SetActive(visible);
            if (visible)
                entries[i].transform.localPosition = step * (i - first);
        }
    }
}
