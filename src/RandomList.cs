/*
 * On start, picks one child index with Random.Range(0, count), whose upper bound is exclusive. It
 * moves that child to the parent's origin and deactivates every other active child.
 */
using UnityEngine;

public class RandomList : MonoBehaviour {

	void Awake(){
	}
	void Start () {
		
		int count = transform.childCount;
		int randomNum = Random.Range(0,count);
		for (int i = 0; i < count; i++){
			if(i == randomNum) transform.GetChild(i).localPosition = Vector3.zero; else 
			if(transform.GetChild(i).gameObject.activeSelf)
				transform.GetChild(i).gameObject.SetActive(false);
		}
	}
	
	// Update is called once per frame
	void Update () {
	
	}
}
