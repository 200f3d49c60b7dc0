/*
 * Runs the post-game screen: it shows the score, offers replay, share, submit and exit buttons,
 * and has a registration form. pageState picks which page OnGUI draws each pass: 0 is the score
 * page, 1 is the registration form and 2 is the page shown after a successful post. Update handles
 * the back key and touch scrolling of the terms text, sharing scrollViewVector and ViewingTerms
 * with OnGUI. Submitting starts a WWW post in PostConnection and sets Connecting. Later OnGUI
 * passes poll that request and, on success, store the returned UserID in PlayerPrefs and move to
 * page 2. RegistrationError, NRICError and Connecting each draw a full-screen overlay that hides
 * the form until it is dismissed or finishes.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;
using System.Text.RegularExpressions;

public class AfterGameGui : MonoBehaviour
{
	public GUITexture AfterActionReportBG;
	public Texture2D btmBar;
	public Texture2D btmBarBack;
	public Texture2D ScoreBG;
	public Texture2D RegisterBG;
	public Texture2D ThankYouBG;
	public Texture2D PopUpError;
	public Texture2D PopUpErrorNRIC;
	public Texture2D ConnectingBG;
	public Texture2D ConnectingError;
	public GUIText ScoreGui;
	public GUIStyle InvisibleButtonStyle;
	public GUIStyle InvisibleArial;
	public int theScore = 2000;
	public bool RegistrationError;
	public bool NRICError;
	public bool Connecting;
	public bool AgreedToTerms;
	public bool ViewingTerms;
	/// <summary>
	/// Current page: 0 is the score page, 1 is the registration form and 2 is the post-success
	/// page; it is changed in OnGUI and Update.
	/// </summary>
	public int pageState;
	public string Usrname = string.Empty;
	public string NRIC = string.Empty;
	public string Mobile = string.Empty;
	public string Email = string.Empty;
	public Font fontStandard;
	public Font font3GS;
	public Material font3GSMaterial;
	public bool PostFaceBookMessage;
	public string RegUrl = "https://www.promo-games.example/GameAR/WebServices/RegUser.ashx";
	public string SubmitScoreUrl = "https://www.promo-games.example/GameAR/WebServices/SubmitPoint.ashx";
	/// <summary>
	/// The request currently in flight. OnGUI polls isDone and error on it while Connecting is
	/// true.
	/// </summary>
	public WWW PostConnection;
	public ArrayList ReturnValues;
	public AudioSource BGMusic;
	public AudioSource ErrorSound;
	public AudioSource ButtonSound;
	public AudioSource Cheer;
	public TextAsset asset_TnC;
	public TextAsset asset_TnC2;
	public TextAsset asset_TnC3;
	public GUIStyle TnC_Big;
	/// <summary>
	/// Scroll offset of the terms view. Update writes its y from touch drags, and OnGUI passes it
	/// through BeginScrollView, which returns the new offset.
	/// </summary>
	public Vector2 scrollViewVector = new Vector2(0f, 0f);
	/// <summary>
	/// Integer copy of the scroll y, used as scratch when applying a drag and reset to 0 when the
	/// terms close.
	/// </summary>
	public int scrollBarY;
	public Vector2 touchStartPos;
	public float lastPosY;

	// Use this for initialization
	
	public void Start ()
	{
		// Volumes come from PlayerPrefs; GetFloat returns 0 when the key is missing, so audio
		// stays silent until the settings have been saved.
		BGMusic.volume = PlayerPrefs.GetFloat("MusicValue");
		Cheer.volume = PlayerPrefs.GetFloat("MusicValue");
		ErrorSound.volume = PlayerPrefs.GetFloat("SoundValue");
		ButtonSound.volume = PlayerPrefs.GetFloat("SoundValue");
		
		BGMusic.Play ();
		// Reads the score stored under CurrentScore; if that key is absent this shows "0 Points".
		ScoreGui.text = PlayerPrefs.GetInt("CurrentScore") + " Points";
	}
	
	// Update is called once per frame
	public void Update ()
	{
		// The back key first closes the terms text. Otherwise it acts on the current page: pages 0
		// and 2 load scene 5, and page 1 returns to the score page.
		if(Input.GetKeyDown(KeyCode.Escape))
		{
			if(ViewingTerms)
			{
				ViewingTerms = false;
				scrollBarY = 0;
				scrollViewVector = new Vector2(0f, scrollBarY);
			}
			else
			{
				if(pageState == 0)
				{
					Application.LoadLevel(5);
				}
				else if(pageState == 1)
				{
					// On the form, back does nothing while the on-screen keyboard is visible or
					// any pop-up or connection overlay is up.
					if(!iPhoneKeyboard.visible && !RegistrationError && !Connecting && !NRICError)
					{
						if(ViewingTerms)
						{
							ViewingTerms = false;
							scrollBarY = 0;
							scrollViewVector = new Vector2(0f, scrollBarY);
						}
						else
						{
							// Clears the form and restores the score text and background, which
							// matches the on-screen back button in OnGUI.
							Usrname = string.Empty;
							NRIC = string.Empty;
							Mobile = string.Empty;
							Email = string.Empty;
							
							pageState = 0;
							ScoreGui.enabled = true;
							AfterActionReportBG.texture = ScoreBG;
						}
					}
				}
				else if(pageState == 2)
				{
					Application.LoadLevel(5);
				}
			}
		}
		
		// Touch scrolling follows only the first touch and only while the terms are open.
		if(ViewingTerms && Input.touchCount > 0)
		{
			Touch t = Input.touches[0];
			
			// Touch y counts from the bottom, so Screen.height - y converts it to the top-origin
			// GUI space. Touches outside the scroll view's box (x from 20% to 80%, top offset from
			// 5% to 85%) are ignored; on an 800-wide screen, x must lie between 160 and 640.
			if( t.position.x <= Screen.width*0.2f || t.position.x >= Screen.width*0.8f || (Screen.height - t.position.y) <= Screen.height*0.05f || (Screen.height - t.position.y) >= Screen.height*0.85f)
			{
				print(Screen.height-t.position.y+"  "+(Screen.height-t.position.y));
				return;
			}
			print("inside");
				
			switch(t.phase)
			{
			case TouchPhase.Began:
				touchStartPos = t.deltaPosition;
				lastPosY = touchStartPos.y;
				break;
				
			case TouchPhase.Moved:
				// Each pixel of drag moves the view ten pixels. A finger moving up 3 pixels gives
				// val = -30, so y grows by 30 and later text comes into view. The result is
				// truncated to an int.
				float val = -t.deltaPosition.y;
					
				val = val * 10;

				scrollBarY = (int)scrollViewVector.y;
				scrollBarY = (int)(scrollBarY - val);
				
				lastPosY = t.deltaPosition.y;
				scrollViewVector = new Vector2(0f, scrollBarY);
				
				break;
			}
		}
	}
	
	public void OnGUI()
	{
		string[] fbPermissions = {"publish_stream", "offline_access"};
		// The share dialog opens on a later OnGUI pass once a session is valid; the flag stays set
		// until then and is cleared after the dialog is shown once.
		if(PostFaceBookMessage && FacebookAndroid.isSessionValid())
		{
			FacebookAndroid.showPostMessageDialogWithOptions("http://itunes.apple.com/us/app/ixbeno-golden-strike/id503038243?ls=1&mt=8","Ixbeno Golden Strike","http://www.promo-games.example/GameAR/WebServices/facebook_share_thumb.jpg",PlayerPrefs.GetString("name")+" got a high score playing the Ixbeno Golden Strike game! If you love scoring goals and want to win an all expense paid trip to watch the UEFA EURO™ 2012 in Poland, start your scoring spree now!");
			PostFaceBookMessage = false;
		}
		
		if(pageState == 0)
		{
			if(!Connecting)
			{
				// The buttons are invisible rectangles sized from the screen so they sit over the
				// background art. This one loads scene 3.
				if(GUI.Button(new Rect(Screen.width/2.85f,Screen.height/2.13f,Screen.width/2.53f,Screen.width/15.65f),string.Empty,InvisibleButtonStyle))
				{
					ButtonSound.Play();
					Application.LoadLevel(3);
				}
				
				if(GUI.Button(new Rect(Screen.width/3f,Screen.height/1.71f,Screen.width/2.53f,Screen.width/15.65f),string.Empty,InvisibleButtonStyle))
				{
					ButtonSound.Play();
							
					if(!FacebookAndroid.isSessionValid())
						FacebookAndroid.showLoginDialog(fbPermissions);
					
					PostFaceBookMessage = true;
				}
				
				if(GUI.Button(new Rect(Screen.width/3.2f,Screen.height/1.43f,Screen.width/2.53f,Screen.width/15.65f),string.Empty,InvisibleButtonStyle))
				{
					ButtonSound.Play();
					// An unset isRegistered reads as 0 and opens the form. A value of 1 posts the
					// score directly with the stored UserID. Any other value does nothing.
					if(PlayerPrefs.GetInt("isRegistered")==0)
					{
						pageState = 1;	
						ScoreGui.enabled = false;
						
						AfterActionReportBG.texture = RegisterBG;
					}
					else if(PlayerPrefs.GetInt("isRegistered")==1)
					{
						Connecting = true;
						
						WWWForm regform = new WWWForm();
						regform.AddField("AppID","YOUR_APP_ID");
						regform.AddField("UserID",PlayerPrefs.GetString("UserID"));
						// The score is sent as its decimal string, for example "1500".
						regform.AddField("Point",string.Empty + PlayerPrefs.GetInt("CurrentScore"));
						
						PostConnection = new WWW(SubmitScoreUrl,regform);
						
						FlurryAndroid.logEvent("Started Submitted Score Connection", false);
					}
					
				}
				
				// Loads scene 5 without playing the button sound.
				if(GUI.Button(new Rect(Screen.width/3.4f,Screen.height/1.23f,Screen.width/2.53f,Screen.width/15.65f),string.Empty,InvisibleButtonStyle))
				{	
					Application.LoadLevel(5);
				}
			}
		}
		else if(pageState == 1)//register page
		{
			// The form and its buttons are hidden while any pop-up or connection overlay is
			// showing.
			if(!RegistrationError && !Connecting && !NRICError)
			{
				// Maximum lengths are 30 for the name, 10 for NRIC, 14 for mobile and 50 for
				// email.
				Usrname = GUI.TextField(new Rect(Screen.width/2.73f,Screen.height/10.2f,Screen.width/2.23f,Screen.width/34.333f),Usrname,30,InvisibleArial);
				NRIC = GUI.TextField(new Rect(Screen.width/2.61f,Screen.height/5.3f,Screen.width/2.23f,Screen.width/34.333f),NRIC,10,InvisibleArial);
				Mobile = GUI.TextField(new Rect(Screen.width/2.51f,Screen.height/3.49f,Screen.width/2.23f,Screen.width/34.333f),Mobile,14,InvisibleArial);
				
				// Runs after every edit and keeps only digits, hyphens and spaces, so typing
				// "12a3" leaves "123".
				Mobile = Regex.Replace(Mobile, @"[^0-9- ]", string.Empty);
				
				Email = GUI.TextField(new Rect(Screen.width/2.4f,Screen.height/2.62f,Screen.width/2.23f,Screen.width/34.333f),Email,50,InvisibleArial);
				
				// Removes CR and LF characters so that none are sent in the form fields.
				Usrname = Usrname.Replace("\n",string.Empty).Replace("\r",string.Empty);
				NRIC = NRIC.Replace("\n",string.Empty).Replace("\r",string.Empty);
				Mobile = Mobile.Replace("\n",string.Empty).Replace("\r",string.Empty);
				Email = Email.Replace("\n",string.Empty).Replace("\r",string.Empty);
				
				// The terms checkbox must be ticked or submission raises RegistrationError.
				AgreedToTerms = GUI.Toggle(new Rect(Screen.width/2.23f,Screen.height/2.19f,Screen.width/25.6f,Screen.width/25.6f),AgreedToTerms,string.Empty);
					
				if(!ViewingTerms)
				{
					if(GUI.Button(new Rect(Screen.width/1.52f,Screen.height/2.17f,Screen.width/5.25f,Screen.width/68.28f),string.Empty,InvisibleButtonStyle))
					{
						ButtonSound.Play();
						ViewingTerms = true;
					}
					
					// Clear button: empties the four fields but leaves the checkbox as it is.
					if(GUI.Button(new Rect(Screen.width/2.1f,Screen.height/1.13f,Screen.width/5.27f,Screen.width/18.75f),string.Empty,InvisibleButtonStyle))
					{
						Usrname = string.Empty;
						NRIC = string.Empty;
						Mobile = string.Empty;
						Email = string.Empty;
					}
					
					if(GUI.Button(new Rect(Screen.width/2.24f,Screen.height/1.36f,Screen.width/4.27f,Screen.width/16.75f),string.Empty,InvisibleButtonStyle))
					{
						ButtonSound.Play();
						
						// Empty fields or an unticked box are reported before the NRIC format is
						// checked, so NRICError only appears once all fields are filled.
						if(NRIC == string.Empty||Mobile == string.Empty||Usrname == string.Empty||Email == string.Empty||AgreedToTerms == false)
						{
							RegistrationError = true;
							ErrorSound.Play();
						}
						else if(!ValidNRIC(NRIC))
						{
							Debug.Log("WHY? " + NRIC.Length);
							NRICError = true;
							ErrorSound.Play();
						}
						else
						{
							// Sends the registration form; the reply is handled by the Connecting
							// branch further down in OnGUI.
							Connecting = true;
							WWWForm regform = new WWWForm();
							regform.AddField("AppID","YOUR_APP_ID");
							regform.AddField("Name",Usrname);
							regform.AddField("Email",Email);
							regform.AddField("NRIC",NRIC);
							regform.AddField("Mobile",Mobile);
							regform.AddField("Point",string.Empty + PlayerPrefs.GetInt("CurrentScore"));
							
							PostConnection = new WWW(RegUrl,regform);
							print(RegUrl);
							FlurryAndroid.logEvent("Started Registration Connection", false);
							
							Debug.Log("PostConnection " + PostConnection);
						}
					}
				}
				else
				{
				
					// A plain button is drawn as the panel behind the terms text; its click result
					// is ignored.
					GUI.Button(new Rect(Screen.width*0.2f-10, Screen.height*0.05f, Screen.width*0.6f+20, Screen.height*0.8f), string.Empty);
					// The content area is a fixed 16000 pixels tall, and both scroll bars use the
					// invisible style.
					scrollViewVector = GUI.BeginScrollView(new Rect(Screen.width*0.2f-10, Screen.height*0.05f, Screen.width*0.6f+20, Screen.height*0.8f), scrollViewVector, new Rect(0f, 0f, Screen.width*0.585f, 16000), InvisibleButtonStyle, InvisibleButtonStyle);
						GUI.Label(new Rect(11f,5f, Screen.width*0.585f-1, 16000), asset_TnC.text, TnC_Big);
					GUI.EndScrollView();
				}
			}
		}
		else if(pageState == 2)//please check your email page
		{	
			// Offers the same replay, share and exit actions as page 0, without the submit button.
			if(GUI.Button(new Rect(Screen.width/3.1f,Screen.height/2.33f,Screen.width/2.55f,Screen.width/14.9f),string.Empty,InvisibleButtonStyle))
			{
				ButtonSound.Play();
				Application.LoadLevel(3);
			}
			
			if(GUI.Button(new Rect(Screen.width/3.3f,Screen.height/1.83f,Screen.width/2.55f,Screen.width/14.9f),string.Empty,InvisibleButtonStyle))
			{
				ButtonSound.Play();
						
				if(!FacebookAndroid.isSessionValid())
					FacebookAndroid.showLoginDialog(fbPermissions);
				
				PostFaceBookMessage = true;
			}
			
			if(GUI.Button(new Rect(Screen.width/3.5f,Screen.height/1.51f,Screen.width/2.55f,Screen.width/14.9f),string.Empty,InvisibleButtonStyle))
			{
				ButtonSound.Play();
				Application.LoadLevel(5);
			}
		}
		
		
		// After the page-specific controls, this draws either page 1's back button or one overlay,
		// in this priority: RegistrationError, then NRICError, then the connection state.
		if(!RegistrationError && !Connecting && !NRICError)
		{
			if(pageState == 1)
			{
				// This rectangle in the bottom-right corner is reused as the back and dismiss
				// button on every overlay.
				if(GUI.Button(new Rect(Screen.width*0.818f,Screen.height*0.766f,Screen.width*0.16f,Screen.height*0.214f),string.Empty,InvisibleButtonStyle))
				{			
					ButtonSound.Play();
					if(ViewingTerms)
					{
						ViewingTerms = false;
						scrollBarY = 0;
						scrollViewVector = new Vector2(0f, scrollBarY);
					}
					else
					{
						Usrname = string.Empty;
						NRIC = string.Empty;
						Mobile = string.Empty;
						Email = string.Empty;
						
						pageState = 0;
						ScoreGui.enabled = true;
						AfterActionReportBG.texture = ScoreBG;
					}
				}
			}
		}
		else
		{
			if(RegistrationError)
			{
				GUI.DrawTexture(new Rect(0f,0f,Screen.width,Screen.height),PopUpError);
				
				if(GUI.Button(new Rect(Screen.width*0.818f,Screen.height*0.766f,Screen.width*0.16f,Screen.height*0.214f),string.Empty,InvisibleButtonStyle))
				{
					ButtonSound.Play();
					RegistrationError = false;
				}
			}
			else
			{
				if(NRICError)
				{
					GUI.DrawTexture(new Rect(0f,0f,Screen.width,Screen.height),PopUpErrorNRIC);
					
					if(GUI.Button(new Rect(Screen.width*0.818f,Screen.height*0.766f,Screen.width*0.16f,Screen.height*0.214f),string.Empty,InvisibleButtonStyle))
					{
						ButtonSound.Play();
						Debug.Log("WHY?");
						NRICError = false;
					}
				}
				else
				{
					if(Connecting)
					{
						// Polled on each OnGUI call; the connecting image stays until the request
						// finishes.
						if(PostConnection.isDone == false)
						{
							GUI.DrawTexture(new Rect(0f,0f,Screen.width,Screen.height),ConnectingBG);
						}
						else
						{
							// Any reply without a transport error counts as success, including a
							// score submission whose reply has no UserID; both lead to page 2.
							if(PostConnection.error == null)
							{
								
								var dict = MiniJSON.jsonDecode(PostConnection.text) as Hashtable;
								FlurryAndroid.logEvent("Connection Succeed", false);
								if(dict != null && dict.ContainsKey("UserID"))
								{
									// The explicit cast needs UserID to be a JSON string; another
									// value type throws InvalidCastException. The typed name is
									// stored for the share message, and isRegistered = 1 makes
									// later submissions skip the form.
									PlayerPrefs.SetString("UserID",(string)dict["UserID"]);
									PlayerPrefs.SetString("name",Usrname);
									PlayerPrefs.SetInt("isRegistered",1);
									print(dict["UserID"]);
								}
								pageState = 2;
								ScoreGui.enabled = false;
								AfterActionReportBG.texture = ThankYouBG;
								Connecting = false;
							}
							else
							{
								// The error image stays until dismissed. Dismissing clears
								// Connecting and shows the page underneath without retrying.
								GUI.DrawTexture(new Rect(0f,0f,Screen.width,Screen.height),ConnectingError);
								
								if(GUI.Button(new Rect(Screen.width*0.818f,Screen.height*0.766f,Screen.width*0.16f,Screen.height*0.214f),string.Empty,InvisibleButtonStyle))
								{
									ButtonSound.Play();
									FlurryAndroid.logEvent("Connection Failed", false);
									Connecting = false;
								}
							}
						}
					}
				}
			}
		}
		
		
	}
	
	/// <summary>
	/// Posts the same registration fields as a coroutine and waits by yielding the WWW object. It
	/// does not set Connecting, so OnGUI's overlay only picks up this request if Connecting is
	/// true.
	/// </summary>
	public IEnumerator BeginConnection(int type)
	{
		WWWForm regform = new WWWForm();
		regform.AddField("AppID","YOUR_APP_ID");
		regform.AddField("Name",Usrname);
		regform.AddField("Email",Email);
		regform.AddField("NRIC",NRIC);
		regform.AddField("Mobile",Mobile);
		regform.AddField("Point",string.Empty + PlayerPrefs.GetInt("CurrentScore"));
		
		PostConnection = new WWW(RegUrl,regform);
		yield return PostConnection;
		Debug.Log("PostConnection " + PostConnection);
	}
	
	
	public bool ValidNRIC(string nric)
	{
		// Accepts S, F, T or G in either case, then exactly seven digits, then one letter. For
		// example "S1234567D" passes and "S123456D" fails; the final letter is not checked against
		// the digits.
		Regex r = new Regex(@"^[SFTGsftg]([0-9]{7})[A-Za-z]$");
		
		if(!r.IsMatch(nric))
		{
			Debug.Log("false");
			return false;
		}
		else
		{
			Debug.Log("true");
			return true;
		}
	}
}
