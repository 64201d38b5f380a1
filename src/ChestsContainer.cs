/*
 * Pool of chest copies kept in two lists. InstantiateChests fills the spare list with inactive
 * clones marked as list-owned. GetFree moves the first spare into the in-use list, or returns null
 * when there is none. Discharge moves an object back to the spares and deactivates it.
 */
using UnityEngine;
using System.Collections.Generic;

public class ChestsContainer
{
    public List<GameObject> chestsDischarged = new List<GameObject> ();
    public List<GameObject> chestInUse = new List<GameObject> ();

    private void AddToContainer (ChestBehaviour chest)
    {
        GameObject obj = Object.Instantiate (chest.gameObject) as GameObject;
        obj.GetComponent<ChestBehaviour>().listOwner = true;
        obj.gameObject.SetActive (false);
        chestsDischarged.Add (obj);
    }

    public void InstantiateChests (int count, ChestBehaviour chest)
    {
        for(int i = 0; i< count; i++)
        {
            AddToContainer(chest);
        }

    }

    public bool free
    {
        get
        {
            return chestsDischarged.Count > 0;
        }
        
    }

    public void Discharge (GameObject chest)
    {
        chestsDischarged.Add(chest);

        chestInUse.Remove(chest);

        chest.gameObject.SetActive(false);
    }

    public GameObject GetFree()
    {
        if(free)
        {
            // The object is handed out still inactive; this method does not activate it.
            GameObject obj = chestsDischarged[0];
            
            chestInUse.Add(obj);
            
            chestsDischarged.Remove(obj);
            
            return obj;
            
        }
        
        return null;
    }
    
}
