using System;
using UnityEngine;

/// <summary>
/// One licence plate: its look, the kind of car it belongs to and whether the player owns it
/// (kept in PlayerPrefs).
/// </summary>
[Serializable]
public class LicensePlateEntity
{
    public string name;

    public LicensePlateEnum type;

    public Texture texture;

    public bool acces;

    public void Load()
    {
        acces = PlayerPrefs.GetInt("plate_" + name, acces ? 1 : 0) == 1;
    }

    public void SetPossesion(bool possesion)
    {
        acces = possesion;
        PlayerPrefs.SetInt("plate_" + name, possesion ? 1 : 0);
    }

    public void ChangeTexture(GameObject target)
    {
        if (target.renderer)
            target.renderer.material.mainTexture = texture;
    }
}
