using UnityEngine;

public class RandomList : MonoBehaviour {

	void Awake(){
	}
	void Start () {
		
		int count = transform.childCount;
		int randomNum = Random.Range(0,count);
		for (int forr = 0; forr < count; forr++){
			if(forr == randomNum) transform.GetChild(forr).localPosition = Vector3.zero; else 
			if(transform.GetChild(forr).gameObject.activeSelf)
				transform.GetChild(forr).gameObject.SetActive(false);
		}
	}
	
	// Update is called once per frame
	void Update () {
	
	}
}
