using UnityEngine;

public class chartboostMgr : MonoBehaviour
{
	private void Awake()
	{
		Chartboost.init( PluginsConfiguration.chartBoostAndroidAppId, PluginsConfiguration.chartBoostAndroidAppSig, PluginsConfiguration.chartBoostIOSAppId, PluginsConfiguration.chartBoostIOSAppSig, true );
		
		// cache an interstitial
		#if UNITY_IPHONE
		Chartboost.cacheInterstitial( CBLocation.Iphone_Menu );
		#else
		Chartboost.cacheInterstitial( CBLocation.Default );
		#endif
		
		Chartboost.cacheMoreApps();
	}
	
	
	void OnEnable()
	{
		// Listen to all impression-related events
		Chartboost.didCacheInterstitialEvent += didCacheInterstitialEvent;
		Chartboost.didFailToCacheInterstitialEvent += didFailToCacheInterstitialEvent;
		Chartboost.didFinishInterstitialEvent += didFinishInterstitialEvent;
		Chartboost.didCacheMoreAppsEvent += didCacheMoreAppsEvent;
		Chartboost.didFailToCacheMoreAppsEvent += didFailToCacheMoreAppsEvent;
		Chartboost.didFinishMoreAppsEvent += didFinishMoreAppsEvent;
	}
	
	
	void OnDisable()
	{
		Chartboost.didCacheInterstitialEvent -= didCacheInterstitialEvent;
		Chartboost.didFailToCacheInterstitialEvent -= didFailToCacheInterstitialEvent;
		Chartboost.didFinishInterstitialEvent -= didFinishInterstitialEvent;
		Chartboost.didCacheMoreAppsEvent -= didCacheMoreAppsEvent;
		Chartboost.didFailToCacheMoreAppsEvent -= didFailToCacheMoreAppsEvent;
		Chartboost.didFinishMoreAppsEvent -= didFinishMoreAppsEvent;
	}
	
	
	void didCacheInterstitialEvent( CBLocation location )
	{
		Debug.Log( "Chartboost: didCacheInterstitialEvent: " + location );
	}
	
	
	void didFailToCacheInterstitialEvent( CBLocation location )
	{
		Debug.Log( "Chartboost: didFailToCacheInterstitialEvent: " + location );
	}
	
	
	void didFinishInterstitialEvent( string reason )
	{
		Debug.Log( "Chartboost: didFinishInterstitialEvent: " + reason );
	}
	
	
	void didCacheMoreAppsEvent()
	{
		Debug.Log( "Chartboost: didCacheMoreAppsEvent" );
	}
	
	
	void didFailToCacheMoreAppsEvent()
	{
		Debug.Log( "Chartboost: didFailToCacheMoreAppsEvent" );
	}
	
	
	void didFinishMoreAppsEvent( string reason )
	{
		Debug.Log( "Chartboost: didFinishMoreAppsEvent: " + reason );
	}
}
