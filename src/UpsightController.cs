/*
 * Initialises Upsight in Awake, then requests an app open at start and whenever the app resumes
 * from pause.
 */
using UnityEngine;

public class UpsightController : MonoBehaviour
{
	void Awake()
	{
		Upsight.init( PluginsConfiguration.upsightTokenAndroid, PluginsConfiguration.upsightSecretAndroid, null );
	}
	void Start()
	{
		Upsight.requestAppOpen();
	}
	
	void OnApplicationPause(bool pauseStatus)
	{
		if (!pauseStatus)
		{
			Upsight.requestAppOpen();
		}
	}

}
