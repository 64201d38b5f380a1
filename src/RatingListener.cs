/*
 * Each OnUpdate shows this object while GameSettings.health is above zero and hides it otherwise;
 * Show inverts this.
 */
using UnityEngine;

public class RatingListener : Hard_Menu_Event_Listener{
	
    public bool Show = true;
	
	private void Start(){}
	

	public override void OnUpdate(){
		if(GameSettings.health >0){
			gameObject.SetActive(Show);	
			
		}
		else {
			gameObject.SetActive(!Show);
		}
	}
}
