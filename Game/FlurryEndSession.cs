/*
 * Sends two install-tracking requests once per run, keeps this object alive across scene loads,
 * and ends the analytics session when the app pauses. The static created flag makes any later copy
 * destroy itself, so both requests go out only from the first instance. Update polls both requests
 * each frame and sets its tracked flag, logging once, on the first frame a request has finished
 * without an error.
 */
using UnityEngine;

public class FlurryEndSession : MonoBehaviour {
	public static bool created = false;
	public bool inmobiTracked = false;
	public bool adsmobiTracked = false;
	public WWW PostConnection;
	public WWW inmobiPostConnection;
	
	private string trackUrl = "http://soma.smaato.net/oapi/dl.jsp";
	
	public void  Awake (){
		
		// created is static, so it outlives scene loads; a copy placed in a later scene finds it
		// true and is destroyed at once.
		if (!created) {
		
			created = true;
			
			WWWForm formAdsmobi = new WWWForm();
			
			formAdsmobi.AddField("app", "YOUR_SMAATO_APP_ID");
			formAdsmobi.AddField("ownid", SystemInfo.deviceUniqueIdentifier);
			
			// A WWW built with a form sends a POST carrying the device identifier.
			PostConnection = new WWW( trackUrl, formAdsmobi);
			
			//inmobi
			string trackingUrlInmobi = "http://ma.mkhoj.com/downloads/trackerV1?adv_id=";
			trackingUrlInmobi = trackingUrlInmobi + "YOUR_INMOBI_ADVERTISER_ID";
			trackingUrlInmobi = trackingUrlInmobi + "&udid=";
			trackingUrlInmobi = trackingUrlInmobi + SystemInfo.deviceUniqueIdentifier;
			trackingUrlInmobi = trackingUrlInmobi + "&app_id=";
			trackingUrlInmobi = trackingUrlInmobi + "YOUR_INMOBI_APP_ID";
			trackingUrlInmobi = trackingUrlInmobi + "&platform=android&timestamp=";
			// The timestamp uses local time with the 24-hour HH format.
			trackingUrlInmobi = trackingUrlInmobi + System.DateTime.Now.ToString("yyyy-MM-dd_HH:mm:ss");
			
			// With no form, this WWW sends a GET, so every value travels in the query string.
			inmobiPostConnection = new WWW(trackingUrlInmobi);
			
			//----------
			DontDestroyOnLoad(this);
		}
		else{
			Destroy(gameObject);
		}
		
	}
	

	
	public void  OnGUI (){
		
	}
	
	public void  OnApplicationPause (){
		FlurryAndroid.onEndSession();
	}
	
	public void  Update (){
		
		if(inmobiPostConnection != null){
			// The tracked flag keeps the log from repeating on later frames, because isDone stays
			// true.
			if(inmobiPostConnection.isDone && inmobiPostConnection.error == null && !inmobiTracked ){
				inmobiTracked = true;
				print("-->inmobi tracking done");
			}
		
		}
		
		if(PostConnection != null){
			
			if(PostConnection.isDone && PostConnection.error == null && !adsmobiTracked ){
				adsmobiTracked = true;
				print("-->adsmobi tracking done");
			}
			
		}
		
		
	}
}
