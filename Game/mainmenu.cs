/*
 * Runs the main menu as a page switch on current_page: 0 main, 1 instructions, 2 leaderboard, 3
 * prizes with a scrolling terms panel, 4 settings. Start seeds missing PlayerPrefs keys, loads the
 * saved volumes and starts the leaderboard fetch. OnGUI draws the page background and then
 * invisible buttons sized as fractions of the screen, and changes pages. Update handles the Back
 * key and touch scrolling of the terms panel. GetHighScore is a coroutine that stores the returned
 * rank in PlayerPrefs, fills leader and sets rankSuffix, all of which OnGUI reads on the
 * leaderboard page.
 */
using UnityEngine;
using System.Collections;

public class mainmenu : MonoBehaviour {

	//--===============================
	public ArrayList leader;
	/// <summary>
	/// Any value outside 0 to 4 draws no background and shows no buttons, and the Back key leaves
	/// it unchanged.
	/// </summary>
	public int current_page;
	//--===============================
	public GUIStyle transparentGUI;
	public Texture MainBackground;
	public Texture PrizesBackground;
	public Texture LeaderboardBackground;
	public Texture SettingsBackground;
	// Instruction related variables
	public int instructionPageNumber;
	public Texture instructionPage1;
	public Texture instructionPage2;
	public Texture instructionPage3;
	public Texture instructionPage4;
	public Texture instructionPage5;
	/// <summary>
	/// Counts from 1, and only 1 to 5 have a texture, so any other value draws no instruction page.
	/// </summary>
	public int instructionCurrentPage;
	public int previousPage;
	// Leaderboard related variables
	public string userScore;
	public string userRank;
	public Hashtable[] leaderHash;
	/// <summary>
	/// When true, rows 0 to 4 of leader are shown; when false, rows 5 to 9.
	/// </summary>
	public bool leader_isPage1;
	//--===============================
	public GUIStyle whiteFont;
	public GUIStyle greyFont;
	public GUIStyle userNameFont;
	public GUIStyle rankFont;
	public GUIStyle pointFont;
	public GUIStyle whiteFont_Big;
	public GUIStyle greyFont_Big;
	public GUIStyle userNameFont_Big;
	public GUIStyle rankFont_Big;
	public GUIStyle pointFont_Big;
	public GUIStyle Left;
	public GUIStyle Right;
	//--===============================
	public Texture2D onButton;
	public Texture2D offButton;
	public bool SettingUp;
	//--===============================
	public GUISkin HorizontalSkins;
	public Texture2D PausedMenuBG;
	/// <summary>
	/// Counts as on when above 0. The toggles only ever write 0 or 1, and the value is used
	/// directly as the volume of the music and cheer sources.
	/// </summary>
	public float MusicValue = 1f;
	public float SoundValue = 1f;
	//--===============================
	public string rankSuffix;
	//--===============================
	public AudioSource MainMenuMusic;
	public AudioSource ButtonSound;
	public AudioSource CheerSound;
	//--===============================
	public bool showingTnC;
	public TextAsset asset_TnC;
	public TextAsset asset_TnC_iPhone4;
	public TextAsset asset_TnC_3GS;
	public GUIStyle TnC_Big;
	public GUIStyle TnC_iPhone4;
	//--===============================
	public Vector2 scrollViewVector = new Vector2(0, 0);
    /// <summary>
    /// Integer scratch copy of the scroll offset that the touch handler in Update works on.
    /// </summary>
    public int scrollBarY = 0;
    public Vector2 touchStartPos;
    public float lastPosY;

	public void  Start (){
		FacebookAndroid.init("YOUR_FACEBOOK_APP_ID");
		
		FlurryAndroid.onStartSession("YOUR_FLURRY_API_KEY");
		
		current_page = 0;
		leader_isPage1 = true;
		
		// Defaults are written only for missing keys, so values saved in earlier runs are kept.
		if (!PlayerPrefs.HasKey ("rank"))
			PlayerPrefs.SetString ("rank", "99");
		if (!PlayerPrefs.HasKey ("name"))
			PlayerPrefs.SetString ("name", "I just");
		if (!PlayerPrefs.HasKey ("NRIC"))
			PlayerPrefs.SetString ("NRIC", "0");
		if (!PlayerPrefs.HasKey ("PhoneNumber"))
			PlayerPrefs.SetString ("PhoneNumber", "0");
		if (!PlayerPrefs.HasKey ("Email"))
			PlayerPrefs.SetString ("Email", "player@mail.example");
		if (!PlayerPrefs.HasKey ("UserID"))
			PlayerPrefs.SetString ("UserID", "0");
		if (!PlayerPrefs.HasKey ("isRegistered"))
			PlayerPrefs.SetInt ("isRegistered", 0);
		if (!PlayerPrefs.HasKey ("HighScore"))
			PlayerPrefs.SetInt ("HighScore", 0);
		if (!PlayerPrefs.HasKey ("CurrentScore"))
			PlayerPrefs.SetInt ("CurrentScore", 0);
			
		if (!PlayerPrefs.HasKey ("MusicValue"))
		{
			PlayerPrefs.SetFloat ("MusicValue", 1f);
			Debug.Log("set music Value");
		}

	    if (!PlayerPrefs.HasKey ("SoundValue"))
		{
	        PlayerPrefs.SetFloat ("SoundValue", 1f);
			Debug.Log("set sound Value");
		}
		//--===================
		MusicValue = PlayerPrefs.GetFloat("MusicValue" );
		SoundValue = PlayerPrefs.GetFloat("SoundValue" );
		//--===================
		instructionCurrentPage = 1;
		
		// The fetch starts here, so the list may be ready before the player opens the leaderboard.
		// leader stays null until a reply arrives, and OnGUI shows loading rows while it is null.
		StartCoroutine (GetHighScore());
		
		MainMenuMusic.Play();
		CheerSound.Play();
 
		
	}

	public void  Update (){
		// Back first closes the terms panel. Otherwise it quits from the main page or returns any
		// other page to the main page, and on the instructions page it also resets to page 1.
		if(Input.GetKeyDown(KeyCode.Escape)){
		  if(showingTnC)
			showingTnC = false;
		  else{
  			if(current_page == 0)
  				Application.Quit();
  			else if(current_page == 1){
  				current_page = 0;
				instructionCurrentPage = 1;
  			}	
  			else if(current_page == 2){
  				current_page = 0;
  			}	
  			else if(current_page == 3){
  				current_page = 0;
  			}	
  			else if(current_page == 4)
  				current_page = 0;
  			}
		}
		// Only touches inside the panel scroll it: x between 20% and 80% of the width, and y
		// between 5% and 85% of the height measured from the top. touch.position counts y from the
		// bottom, so it is flipped with Screen.height minus y.
		if(showingTnC){
		
		   if((Input.touchCount > 0)){
		   	  Touch touch =  Input.touches[0];
               if(
                  touch.position.x > (Screen.width * 0.2f) &&
				  touch.position.x < (Screen.width * 0.8f) &&
				  (Screen.height - touch.position.y) > (Screen.height * 0.05f) &&
				  (Screen.height - touch.position.y) < (Screen.height * 0.85f)
				  ){
				  print("inside");
				}else{
					
					print((Screen.height - touch.position.y) + "  " + (Screen.height - touch.position.y));
					return;
				}
			   
			   switch(touch.phase){
	               case TouchPhase.Began:
	                   // deltaPosition is the movement since the last frame, not a position. The
	                   // scroll step below uses each frame's delta alone and reads none of this.
	                   touchStartPos = touch.deltaPosition;
					   lastPosY = touchStartPos.y;
					   break;
				   case TouchPhase.Moved:
				   
				      // The scroll step is this frame's finger movement, negated and scaled by 10.
				      // For example, a finger moving up 3 pixels gives -30, so the view moves down
				      // 30 pixels.
				      float deltaY = -touch.deltaPosition.y;
					  deltaY *= 10;
					  
					  // The offset starts from the value GUI.BeginScrollView last returned, so GUI
					  // scrolling and touch scrolling share one position.
					  scrollBarY = (int)scrollViewVector.y;
					  scrollBarY = (int)(scrollBarY - deltaY);
					  
					  lastPosY = touch.deltaPosition.y;
					  // Only y is kept; x is always reset to 0.
					  scrollViewVector = new Vector2(0, scrollBarY);
					  
					  break;
				   
				   }  //switch
		   }   //Input.touchCount > 0
		   
		}   //showingTnC
	}

	/// <summary>
	/// Each GUI pass draws the current page's full-screen background first and its buttons after
	/// it, so the buttons sit on top of the artwork.
	/// </summary>
	public void  OnGUI (){	
		switch(current_page)
		{
		case 0:
			GUI.DrawTexture(new Rect(0, 0, Screen.width, Screen.height), MainBackground);
			break;
		case 1:// instructions page
			if(instructionCurrentPage == 1)
				GUI.DrawTexture(new Rect(0, 0, Screen.width, Screen.height), instructionPage1);
			else if(instructionCurrentPage == 2)
				GUI.DrawTexture(new Rect(0, 0, Screen.width, Screen.height), instructionPage2);
			else if(instructionCurrentPage == 3)
				GUI.DrawTexture(new Rect(0, 0, Screen.width, Screen.height), instructionPage3);
			else if(instructionCurrentPage == 4)
				GUI.DrawTexture(new Rect(0, 0, Screen.width, Screen.height), instructionPage4);
			else if(instructionCurrentPage == 5)
				GUI.DrawTexture(new Rect(0, 0, Screen.width, Screen.height), instructionPage5);
			break;
		case 2:// rank page
			GUI.DrawTexture(new Rect(0, 0, Screen.width, Screen.height), LeaderboardBackground);
			break;
		case 3:// prize page
			GUI.DrawTexture(new Rect(0, 0, Screen.width, Screen.height), PrizesBackground);
			break;
		case 4:// settings page
			GUI.DrawTexture(new Rect(0, 0, Screen.width, Screen.height), SettingsBackground);
			break;
		}
		
		if(current_page == 0)
		{
			// Buttons use transparentGUI with no text, so they act as invisible hit areas over the
			// background art. On an 800x480 screen this rect is at x 519, y 85, and measures 282
			// by 58.
			if(GUI.Button(new Rect(Screen.width * 0.649f, Screen.height * 0.178f, Screen.width *0.353f, Screen.height * 0.121f), string.Empty, transparentGUI))
			{
				FlurryAndroid.logEvent("Enter Play Game", false);
				ButtonSound.Play();
				// Loads the scene at build index 3.
				Application.LoadLevel(3);
			}
			if(GUI.Button(new Rect(Screen.width * 0.649f, Screen.height * 0.309f, Screen.width *0.353f, Screen.height * 0.121f), string.Empty, transparentGUI)){
				FlurryAndroid.logEvent("Viewed Instructions", false);
				ButtonSound.Play();
				current_page = 1;
				instructionCurrentPage = 1;
			}
			if(GUI.Button(new Rect(Screen.width * 0.649f, Screen.height * 0.437f, Screen.width *0.353f, Screen.height * 0.121f), string.Empty, transparentGUI))
			{
				FlurryAndroid.logEvent("Viewed Leaderboard", false);
				ButtonSound.Play();
				// Fetches again so the rank and list are current each time the page opens. The old
				// list stays on screen until a successful reply replaces it.
				StartCoroutine (GetHighScore());
				current_page = 2;
			}	
			if(GUI.Button(new Rect(Screen.width * 0.649f, Screen.height * 0.57f, Screen.width *0.353f, Screen.height * 0.121f), string.Empty, transparentGUI))
			{
				FlurryAndroid.logEvent("Viewed Prizes", false);
				ButtonSound.Play();
				current_page = 3;
			}
			if(GUI.Button(new Rect(Screen.width * 0.649f, Screen.height * 0.704f, Screen.width *0.353f, Screen.height * 0.121f), string.Empty, transparentGUI))
			{
				FlurryAndroid.logEvent("Viewed Settings", false);
				ButtonSound.Play();
				current_page = 4;
			}	
		}
		else if(current_page == 1)
		{
			if(instructionCurrentPage == 1)
			{
				// The link area exists only on the first instruction page.
				if(GUI.Button(new Rect(Screen.width * 0.494f, Screen.height * 0.208f, Screen.width * 0.488f, Screen.height * 0.069f), string.Empty, transparentGUI))
				{
					ButtonSound.Play();
					Application.OpenURL("http://www.studio.example/promo");	
				}
			}
			// The next button advances until instructionPageNumber is reached and then returns to
			// the main page. With instructionPageNumber set to 5, a tap on page 5 goes back to the
			// menu.
			if(GUI.Button(new Rect(Screen.width * 0.833f, Screen.height * 0.781f, Screen.width * 0.146f, Screen.height * 0.195f), string.Empty, transparentGUI))
			{
				ButtonSound.Play();
				if(instructionCurrentPage < instructionPageNumber)
					instructionCurrentPage++;
				else
				{
					current_page = 0;
					instructionCurrentPage = 0;
				}
			}
		}
		else if(current_page == 2)
		{
			if(GUI.Button(new Rect(Screen.width * 0.818f, Screen.height * 0.766f, Screen.width *0.16f, Screen.height * 0.214f), string.Empty, transparentGUI))//mainmenuBackbutton
			{
				ButtonSound.Play();
				current_page = 0;
			}
			
			// One arrow is drawn at a time, in the same spot. Right on the first page switches to
			// rows 6 to 10, and Left switches back.
			if(!leader_isPage1)
			{
				if(GUI.Button(new Rect(Screen.width * 0.65f, Screen.height * 0.7f, Screen.width * 0.04f, Screen.height * 0.12f), string.Empty, Left))
				{
					ButtonSound.Play();
					leader_isPage1 = true;
				}
				
			}else{
				if(GUI.Button(new Rect(Screen.width * 0.65f, Screen.height * 0.7f, Screen.width * 0.04f, Screen.height * 0.12f), string.Empty, Right))
				{
					ButtonSound.Play();
					leader_isPage1 = false;
				}
			}
			// The player's own rank is read from PlayerPrefs, which holds 99 until a reply
			// arrives, with rankSuffix appended.
			GUI.Label(new Rect(Screen.width * 0.173f, Screen.height * 0.427f, Screen.width * 0.081f, Screen.height * 0.11f), PlayerPrefs.GetString("rank") + rankSuffix, rankFont_Big);
			GUI.Label(new Rect(Screen.width * 0.043f, Screen.height * 0.322f, Screen.width * 0.84f, Screen.height * 0.11f), ""+PlayerPrefs.GetInt ("HighScore") + " points", pointFont_Big);
			// Five rows per page, spaced 5.4% of the screen height apart, starting 62% of the way
			// down. For example, the row with i = 2 sits at 0.62 + 0.108 = 0.728 of the height.
			for(int i = 0 ; i < 5 ; i++)
			{
				int index;
				if(leader_isPage1)
					index = i;
				else
					index = i+5;
				// Before any reply, placeholder rows show their position counting from 1, such as
				// #6 for the first row of the second page.
				if(leader == null)
				{
					index++;
					if(i % 2 == 0)
					{
						GUI.Label(new Rect(Screen.width*0.05f, Screen.height*(0.62f+(0.054f*i)), Screen.width*0.05f, Screen.height*0.05f), "#"+index, whiteFont_Big);
						GUI.Label(new Rect(Screen.width*0.187f, Screen.height*(0.62f+(0.054f*i)), Screen.width*0.21f, Screen.height*0.05f), "loading...", greyFont_Big);
						GUI.Label(new Rect(Screen.width*0.5f, Screen.height*(0.62f+(0.054f*i)), Screen.width*0.12f, Screen.height*0.05f), "loading...", greyFont_Big);
					}else{
						GUI.Label(new Rect(Screen.width*0.05f, Screen.height*(0.62f+(0.054f*i)), Screen.width*0.05f, Screen.height*0.05f), "#"+index, whiteFont_Big);
						GUI.Label(new Rect(Screen.width*0.187f, Screen.height*(0.62f+(0.054f*i)), Screen.width*0.21f, Screen.height*0.05f), "loading...", greyFont_Big);
						GUI.Label(new Rect(Screen.width*0.5f, Screen.height*(0.62f+(0.054f*i)), Screen.width*0.12f, Screen.height*0.05f), "loading...", greyFont_Big);
					}
				}else if(index < leader.Count){
					// A row past the end of a shorter server list is left empty.
					Hashtable hash = (Hashtable)leader[index];
					if(i % 2 == 0)
					{
						// Rank, name and points come from each server entry by key.
						GUI.Label(new Rect(Screen.width*0.05f, Screen.height*(0.62f+(0.054f*i)), Screen.width*0.05f, Screen.height*0.05f), "#"+hash["Rank"], whiteFont_Big);
						GUI.Label(new Rect(Screen.width*0.187f, Screen.height*(0.62f+(0.054f*i)), Screen.width*0.21f, Screen.height*0.05f), ""+hash["UserName"], greyFont_Big);
						GUI.Label(new Rect(Screen.width*0.5f, Screen.height*(0.62f+(0.054f*i)), Screen.width*0.12f, Screen.height*0.05f), ""+hash["Point"], greyFont_Big);
					}else{
						GUI.Label(new Rect(Screen.width*0.05f, Screen.height*(0.62f+(0.054f*i)), Screen.width*0.05f, Screen.height*0.05f), "#"+hash["Rank"], whiteFont_Big);
						GUI.Label(new Rect(Screen.width*0.187f, Screen.height*(0.62f+(0.054f*i)), Screen.width*0.21f, Screen.height*0.05f), ""+hash["UserName"], greyFont_Big);
						GUI.Label(new Rect(Screen.width*0.5f, Screen.height*(0.62f+(0.054f*i)), Screen.width*0.12f, Screen.height*0.05f), ""+hash["Point"], greyFont_Big);
					}	
				}
			}
		}
		else if(current_page == 3)
		{
			// Opens the terms panel. The back button below closes the panel first and leaves the
			// page only when no panel is shown.
			if(GUI.Button(new Rect(0, Screen.height*0.885f, Screen.width * 0.35f, Screen.height * 0.1f), string.Empty, transparentGUI))
			{
				ButtonSound.Play();
				FlurryAndroid.logEvent("Viewed TNC", false);
				showingTnC = true;
			}
			if(GUI.Button(new Rect(Screen.width * 0.818f, Screen.height * 0.766f, Screen.width *0.16f, Screen.height * 0.214f), string.Empty, transparentGUI))//mainmenuBackbutton
			{
				ButtonSound.Play();
				if(!showingTnC)
				  current_page = 0;
				else
				  showingTnC = false;
			}
			
			if(showingTnC)
			{
				// The four empty default-style buttons fill the same rect as the scroll view,
				// behind it.
				GUI.Button(new Rect(Screen.width * 0.2f - 10, Screen.height * 0.05f, Screen.width * 0.6f + 20, Screen.height * 0.8f), "");//III
				GUI.Button(new Rect(Screen.width * 0.2f - 10, Screen.height * 0.05f, Screen.width * 0.6f + 20, Screen.height * 0.8f), "");//II
				GUI.Button(new Rect(Screen.width * 0.2f - 10, Screen.height * 0.05f, Screen.width * 0.6f + 20, Screen.height * 0.8f), "");//I
				
				GUI.Button(new Rect(Screen.width * 0.2f - 10, Screen.height * 0.05f, Screen.width * 0.6f + 20, Screen.height * 0.8f), "");//0
				
				// The content rect is 4000 pixels tall, which limits how far the view can scroll.
				// The returned offset is stored, so the touch scrolling in Update continues from
				// it.
				scrollViewVector = GUI.BeginScrollView( new Rect(Screen.width * 0.2f - 10, Screen.height * 0.05f, Screen.width * 0.6f + 20, Screen.height * 0.8f), scrollViewVector, new Rect(0, 0, Screen.width * 0.585f, 4000), transparentGUI, transparentGUI);
				Debug.Log("scrollViewVector : " + scrollViewVector);
				
				GUI.Label( new Rect(10 + 1, 5, Screen.width * 0.585f - 1, 15000), asset_TnC.text, TnC_Big);
				
				GUI.EndScrollView();
				
			}
		}
		else if(current_page == 4)
		{
			// Opens the login dialog with the two permissions only when there is no valid session.
			// With a valid session, the tap only plays the sound.
			if(GUI.Button(new Rect(Screen.width * 0.192f, Screen.height * 0.308f, Screen.width * 0.063f, Screen.height * 0.079f), string.Empty, transparentGUI))
			{
				ButtonSound.Play();
				string[] perms = new string[]{"publish_stream", "offline_access"};
				
				if(!FacebookAndroid.isSessionValid()){
					FacebookAndroid.showLoginDialog(perms);	
				}
				
			}
			
			// Each toggle shows the on or off texture to match the current value and flips the
			// value between 0 and 1. It saves the value at once, so Start reloads it on the next
			// run.
			if(MusicValue > 0)
			{
				if(GUI.Button(new Rect(Screen.width * 0.457f, Screen.height * 0.584f, Screen.width * 0.121f, Screen.height * 0.055f), onButton, transparentGUI))
				{
					ButtonSound.Play();
					MusicValue = 0;
					PlayerPrefs.SetFloat("MusicValue", MusicValue);
				}
			}else{
				if(GUI.Button(new Rect(Screen.width * 0.457f, Screen.height * 0.584f, Screen.width * 0.121f, Screen.height * 0.055f), offButton, transparentGUI))
				{
					ButtonSound.Play();
					MusicValue = 1;
					PlayerPrefs.SetFloat("MusicValue", MusicValue);
				}
			}
			if(SoundValue > 0)
			{		
				// Unlike the music toggle, the sound toggle plays no click.
				if(GUI.Button(new Rect(Screen.width * 0.457f, Screen.height * 0.708f, Screen.width * 0.121f, Screen.height * 0.055f), onButton, transparentGUI))
				{
					SoundValue = 0;
					PlayerPrefs.SetFloat("SoundValue", SoundValue);
				}
			}else{
				if(GUI.Button(new Rect(Screen.width * 0.457f, Screen.height * 0.708f, Screen.width * 0.121f, Screen.height * 0.055f), offButton, transparentGUI))
				{
					SoundValue = 1;
					PlayerPrefs.SetFloat("SoundValue", SoundValue);
				}
			}
			
			if(GUI.Button(new Rect(Screen.width * 0.818f, Screen.height * 0.766f, Screen.width *0.16f, Screen.height * 0.214f), string.Empty, transparentGUI))//mainmenuBackbutton
			{
				ButtonSound.Play();
				current_page = 0;
			}

		}
		
		// The volumes are applied on every GUI pass, so a toggle takes effect at once. The cheer
		// sound follows the music setting.
		MainMenuMusic.volume = MusicValue;
		ButtonSound.volume = SoundValue;
		CheerSound.volume = MusicValue;
	}
 	
	/// <summary>
	/// Posts the app ID and the stored user ID, then waits for the reply. On a network error it
	/// logs the error and leaves the rank, leader and rankSuffix as they were.
	/// </summary>
	public IEnumerator  GetHighScore (){
 		string url = "http://www.scores.example/GameAR/WebServices/Leaderboard.ashx";
		
	    WWWForm form = new WWWForm();
	    form.AddField("AppID", "YOUR_LEADERBOARD_APP_ID");
	    form.AddField("Userid", PlayerPrefs.GetString("UserID"));
		print("userid " + PlayerPrefs.GetString("UserID"));
		
	    WWW www = new WWW(url, form);
	    yield return www;
		
		if(www.error != null){
		    Debug.Log ("error : " + www.error);
		    yield break;
		}
	    print("OK");
		
		// The reply is parsed as a JSON object. The code reads Status, userRank as a string, and
		// LeaderBoard as a list of objects keyed Rank, UserName and Point.
		Hashtable hash = MiniJSON.jsonDecode(www.text) as Hashtable;
		
		print(hash["Status"]);
		PlayerPrefs.SetString ("rank", (string)hash["userRank"]);
		
		print ("userrank " + hash["userRank"]);
		print ("userrank2 " + PlayerPrefs.GetString ("rank"));		
		
		// If LeaderBoard is not a list, leader becomes null and OnGUI goes back to showing loading
		// rows.
		leader = hash["LeaderBoard"] as ArrayList;
		
		int tempRank = int.Parse((string)hash["userRank"]);
		// Rank 0 gets no suffix, so the stored rank shows as a plain 0.
		if(tempRank == 0)
		{
			rankSuffix = "";
			yield break;
		}
		// The last digit picks the suffix, except that the teens (11 to 13, 111 to 113 and so on)
		// take "th". For example, 23 % 10 = 3, giving "23rd", and 13 gives "13th".
		if(tempRank % 100 / 10 == 1)
			tempRank = 0;
		// For 112: 112 % 100 is 12 and 12 / 10 is 1, so tempRank was set to 0 and stays 0 here,
		// giving "th". For 101: 1 / 10 is 0, so that step is skipped, and 101 % 10 = 1 gives "st".
		tempRank %= 10;
		if( tempRank == 1)
			rankSuffix = "st";
		else if(tempRank == 2)
			rankSuffix = "nd";
		else if(tempRank == 3)
			rankSuffix = "rd";
		else
			rankSuffix = "th";
	}
	
}
