using System;
using UnityEngine;

/// <summary>
/// A buy panel; Hide closes every open one.
/// </summary>
public class Buy : MonoBehaviour
{
    public static Action Hide;

    void OnEnable()
    {
        Hide += OnHide;
    }

    void OnDisable()
    {
        Hide -= OnHide;
    }

    public void OnHide()
    {
        gameObject.SetActive(false);
    }
}
