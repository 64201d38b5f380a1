using System;
using System.Collections.Generic;
using Shop;
using UnityEngine;

/// <summary>
/// Small helpers for building a scene in code, the way a scene file holds it.
/// </summary>
public static class Make
{
    /// <summary>
    /// An object at a local position under parent (a scene root when parent is null).
    /// </summary>
    public static GameObject Obj(string name, GameObject parent = null, float x = 0f, float y = 0f, float z = 0f)
    {
        GameObject g = new GameObject(name);
        if (parent != null)
        {
            g.transform.parent = parent.transform;
        }
        g.transform.localPosition = new Vector3(x, y, z);
        return g;
    }

    /// <summary>
    /// A new object holding one component.
    /// </summary>
    public static T Add<T>(string name, GameObject parent = null, float x = 0f, float y = 0f, float z = 0f) where T : Component
    {
        return Obj(name, parent, x, y, z).AddComponent<T>();
    }

    /// <summary>
    /// An object of the scene that starts inactive.
    /// </summary>
    public static GameObject Hidden(string name, GameObject parent = null, float x = 0f, float y = 0f, float z = 0f)
    {
        GameObject g = Obj(name, parent, x, y, z);
        g.SetActive(false);
        return g;
    }

    static GameObject prefabs;

    /// <summary>
    /// A prefab: a template the code instantiates, kept under an inactive holder so that it does
    /// not run itself while its copies do.
    /// </summary>
    public static GameObject Prefab(string name)
    {
        if (!prefabs)
        {
            prefabs = Obj("Prefabs");
            prefabs.SetActive(false);
        }
        return Obj(name, prefabs);
    }

    /// <summary>
    /// Placeholder art: an object with a renderer.
    /// </summary>
    public static Renderer Art(string name, GameObject parent, float x = 0f, float y = 0f, float z = 0f)
    {
        return Add<MeshRenderer>(name, parent, x, y, z);
    }

    /// <summary>
    /// Placeholder art with a texture of the given size.
    /// </summary>
    public static Renderer Textured(string name, GameObject parent, int width, int height)
    {
        Renderer r = Art(name, parent);
        r.material.mainTexture = new Texture2D(width, height);
        return r;
    }

    public static TextMesh Text(string name, GameObject parent, string text)
    {
        TextMesh t = Add<TextMesh>(name, parent);
        t.text = text;
        return t;
    }

    /// <summary>
    /// A button labelled with its name.
    /// </summary>
    public static T Button<T>(string name, GameObject parent) where T : MenuButton
    {
        T button = Add<T>(name, parent);
        button.gameObject.AddComponent<TextMesh>().text = name;
        return button;
    }

    /// <summary>
    /// A button labelled with its name whose touch calls the given method of the game.
    /// </summary>
    public static SceneButton Button(string name, GameObject parent, Action onTouch)
    {
        SceneButton button = Button<SceneButton>(name, parent);
        button.onTouch = onTouch;
        return button;
    }

    public static GameObject Window(string name, GameObject parent)
    {
        GameObject g = Obj(name, parent);
        g.tag = "window";
        return g;
    }

    public static BoxCollider Box(GameObject g, float width, float height, float length, string tag = null, string layer = "Car")
    {
        BoxCollider box = g.AddComponent<BoxCollider>();
        box.size = new Vector3(width, height, length);
        box.center = new Vector3(0f, height / 2f, 0f);
        g.layer = LayerMask.NameToLayer(layer);
        if (tag != null)
        {
            g.tag = tag;
        }
        return box;
    }

    /// <summary>
    /// A shop button, showing its price, for each product of the catalogue sold in that store.
    /// </summary>
    public static GameObject[] Products(GameObject parent, string store)
    {
        List<GameObject> buttons = new List<GameObject>();
        foreach (KeyValuePair<string, ShopEntry> product in ShopDictionaries.shopDictionary_ForCurrentVersion)
        {
            if (StoreOf(product.Value) == store)
            {
                ShopButton button = Add<ShopButton>(product.Key, parent);
                button.shopItem.remoteName = product.Key;
                button.priceText = button.gameObject.AddComponent<TextMesh>();
                buttons.Add(button.gameObject);
            }
        }
        return buttons.ToArray();
    }

    static string StoreOf(ShopEntry e)
    {
        return e.MysteryAmount > 0 ? "MysteryBox" : e.DoubleCoin > 0 ? "MoreSmartestDeals"
            : e.GoldAmount > 0 && e.HealthAmount > 0 ? "BoosterPacks" : e.GoldAmount > 0 ? "MoreGold" : "MoreHealth";
    }
}
