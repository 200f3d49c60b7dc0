/*
 * Runs a ten-shot swipe-to-kick round. Update reads the first touch, or the mouse when there is no
 * touch, and passes positions to TouchDown, TouchMove and TouchUp. These record a start, turn
 * (half) and end point, and on release push the ball along start-to-half and store half-to-end as
 * a curve direction. FixedUpdate keeps applying that curve and an extra downward pull while the
 * ball flies, while collisions and triggers mark landing or a goal. Every outcome calls
 * LoadNextLevel, which scores, waits and hands off to LoadNextLevel2 to advance the level and call
 * ResetPlayerBall.
 */
using UnityEngine;
using System.Collections;


public class shoot : MonoBehaviour {

    public GameObject target;
	public Transform touchPad;
	public Transform temp;
	public Transform temp2;
	public Transform temp3;
	public Transform goalKeeper;
	public Transform goalAnnouncer;
	public SpawningPeople SpawningClass;
	public Texture GoalTexture;
	public Texture MissTexture;
	public Transform goal_word;
	public Transform miss_word;
	public Transform goalNet;
	
	public Transform trakerParent;
	
	public GameObject everything;
	
	public Transform menuButton;
	public Transform outLine;
	
	public Transform fieldBackCollider;
	
	private float spinPower;
	private float forceIncrease;
	private float downForceIncrease;
	private Vector2 touch_Start;
	private Vector2 touch_Half;
	private Vector2 touch_End;
	private int swipeX,swipeZ;
	/// <summary>
	/// Incremented once per shot outcome in LoadNextLevel; once it passes 10, LoadNextLevel2 saves
	/// the score and leaves the scene instead of resetting the ball.
	/// </summary>
	private int currentLevel=1;
	/// <summary>
	/// Pixel x of the pause panel; Screen.width keeps it just off the right edge, and Update slides
	/// it in steps of 5% of the width.
	/// </summary>
	private int pauseGamePos;
	
	
	private bool spinFound;
	private bool startSpin;
	/// <summary>
	/// Set true in TouchUp only when a kick force is actually applied, and cleared by TouchDown and
	/// ResetPlayerBall.
	/// </summary>
	public  static bool haveShoot;
	
	private float haveShootTimer;
	
	private bool haveHitSomething;
	private bool ballOnGround;
	
	/// <summary>
	/// Guard that lets only the first LoadNextLevel call per shot run, because several outcome
	/// checks can fire on the same or later frames.
	/// </summary>
	private bool goingNextLevel;
	private bool wallHitEffectPlayed;
	
	private bool touchDown;
	private bool pauseGame;
	
	private int resumeStatus;

	public ParticleEmitter wallHitEffect;

	private Vector3 spinDirection;
	private Vector3 targetToShoot;
	
	
	private LayerMask ignoreLayer;
	
	
	private float maxVelocity;
	
	private float previousSpeedX;
	private float previousSpeedY;
	
	private int score_Curve;
	private int score_Speed;
	private float score_Speed_Timer;
	public static int score_Target;
	private int score_Bonus;
	
    private int score_Total;

    /// <summary>
    /// Per-label x offsets that ShowScoreAnimation slides in and out; at 0 the score labels sit
    /// past the left screen edge.
    /// </summary>
    private int score_Speed_pos=0;
    private int score_Curve_pos=0;
    private int score_Target_pos=0;
    private int score_Bonus_pos=0;



    private bool showScore;

    private bool showTotalScore;

    /// <summary>
    /// Points earned but not yet shown; Update moves them into score_Total a few per frame.
    /// </summary>
    private int scoreToAdd;
	
	public GUIStyle fontStyle;
	
	public AudioSource musicSource;
	public AudioClip sound_Kick;
	public AudioClip sound_Goal;
	public AudioClip sound_Miss;
	
	public int musicValue;
	public int soundValue;
	
	
	public Texture levelTexture;
	public Texture levelTexture1;
	public Texture levelTexture2;
	public Texture levelTexture3;
	public Texture levelTexture4;
	public Texture levelTexture5;
	public Texture levelTexture6;
	public Texture levelTexture7;
	public Texture levelTexture8;
	public Texture levelTexture9;
	public Texture levelTexture10;

    public Texture pauseTexture;
    public Texture pauseButtonTexture;

    public GUIStyle transparentGUI;

    private bool mouseButtonDown;



	IEnumerator Start(){
        
		spinPower=1.0f;
		forceIncrease=0.02f;
		haveShootTimer=0;
		haveShoot = false;
		pauseGamePos=Screen.width;
        
		// Settings are read as floats and truncated; soundValue must be exactly 1 for any effect
		// to play.
		musicValue = (int)PlayerPrefs.GetFloat("MusicValue");
		soundValue = (int)PlayerPrefs.GetFloat("SoundValue");
		
		if (musicValue==0)
		musicSource.Stop();
		
		ignoreLayer = LayerMask.NameToLayer("Ignore Raycast");
		
		touchPad.gameObject.layer=1;
		
		goalKeeper.animation["leftJump"].speed=1.0f;
		goalKeeper.animation["rightJump"].speed=1.0f;
		
		// Speed 0 holds the "2" clip at its first frame instead of letting it run.
		goalAnnouncer.animation["2"].speed=0.0f;
		goalAnnouncer.animation.Play("2");
		
		menuButton.animation.Play("Take 001");

        target.rigidbody.SetMaxAngularVelocity(30.0f);
	
		Vector3 everythingPosition = everything.transform.position;
		everythingPosition.y = -3.001602f;
		everythingPosition.z = -41.21683f;
		everything.transform.position = everythingPosition;
		
		Vector3 menuButtonPosition = menuButton.localPosition;
		menuButtonPosition.x = -19.34555f;
		menuButtonPosition.y = 20.20401f;
		menuButtonPosition.z = -104.3212f;
		menuButton.localPosition = menuButtonPosition;
		
		Vector3 announcerPosition = goalAnnouncer.localPosition;
		announcerPosition.y = 41.58927f;
		goalAnnouncer.localPosition = announcerPosition;
	// The total-score label stays hidden for the first two seconds of the scene.
	showTotalScore=false;
		yield return new WaitForSeconds(2);
		showTotalScore=true;
		
	}

	public virtual void OnEnable (){
	}

	void OnGUI (){

        // HEADER
        GUI.DrawTexture(new Rect(5, 10, 391, 78), levelTexture);

        // PAUSE SCREEN
        GUI.DrawTexture(new Rect(pauseGamePos, 0, Screen.width, Screen.height), pauseTexture);
        // The pause button is a square whose side is 10% of the screen width, and its height also
        // uses the width so it stays square in the bottom-right corner.
        GUI.DrawTexture(new Rect(Screen.width - (Screen.width * 0.1f), Screen.height - (Screen.width * 0.1f), Screen.width * 0.1f, Screen.width * 0.1f), pauseButtonTexture);



        // A transparent button over the same square toggles pause, just as Escape does in Update.
        if (GUI.Button(new Rect(Screen.width - (Screen.width * 0.1f), Screen.height - (Screen.width * 0.1f), Screen.width * 0.1f, Screen.width * 0.1f), "", transparentGUI)) 
            if (!pauseGame)
                pauseGame = true;
            else
                pauseGame = false;
		
        // These menu buttons are offset by pauseGamePos, so they travel with the panel and lie
        // off-screen while it is hidden.
        if (GUI.Button(new Rect(pauseGamePos + Screen.width * 0.5f, Screen.height * 0.17f, Screen.width * 0.6f , Screen.height * 0.18f), "", transparentGUI))
			pauseGame = false;
		
        if (GUI.Button(new Rect(pauseGamePos + Screen.width * 0.47f, Screen.height * 0.35f, Screen.width * 0.6f, Screen.height * 0.18f), "", transparentGUI))
			Application.LoadLevel(3);
		
        if (GUI.Button(new Rect(pauseGamePos + Screen.width * 0.44f, Screen.height * 0.53f, Screen.width * 0.6f, Screen.height * 0.18f), "", transparentGUI))
			Application.LoadLevel(5);





        // VALUE TEXT
        GUI.Label(new Rect(score_Speed_pos - 155, Screen.height * 0.39f, 150, 30), "Speed  : " + score_Speed, fontStyle);
        // Each label's x is its slide offset minus a constant; the offsets stop at 170, 190, 210
        // and 230, so all four labels come to rest at x = 15.
        GUI.Label(new Rect(score_Curve_pos - 175, Screen.height * 0.46f, 150, 30), "Curve  : " + score_Curve, fontStyle);
        GUI.Label(new Rect(score_Target_pos - 195, Screen.height * 0.53f, 150, 30), "Target : " + score_Target, fontStyle);
        // This shows only the streak part of the goal points, 50 per consecutive goal.
        GUI.Label(new Rect(score_Bonus_pos - 215, Screen.height * 0.6f, 150, 30), "Goal    : " + (score_Bonus * 50), fontStyle);

        // TOTAL SCORE
        fontStyle.alignment = TextAnchor.UpperRight;
        // The alignment is changed on the shared style and then restored, so the other labels stay
        // left-aligned.
        if (showTotalScore)
            GUI.Label(new Rect(60, Screen.height - 36, 130, 100), "" + score_Total + " pts", fontStyle);
        fontStyle.alignment = TextAnchor.UpperLeft;

        
	}

	/// <summary>
	/// Called every frame. It moves each offset 10 px toward shown or hidden. When hiding, curve,
	/// target and bonus wait until the speed offset falls to 120, 80 and 40, so the labels leave
	/// one after another from the top.
	/// </summary>
	public virtual void ShowScoreAnimation (){
		if (showScore){
            if (score_Speed_pos <= 160)
                score_Speed_pos = score_Speed_pos + 10;

            if (score_Curve_pos <= 180)
                score_Curve_pos = score_Curve_pos + 10;

            if (score_Target_pos <= 200)
                score_Target_pos = score_Target_pos + 10;

            if (score_Bonus_pos <= 220)
                score_Bonus_pos = score_Bonus_pos + 10;
		}
		
		
		if (!showScore){
            if (score_Speed_pos > 0)
                score_Speed_pos = score_Speed_pos - 10;

            if (score_Curve_pos > 0 && score_Speed_pos <= 120)
                score_Curve_pos = score_Curve_pos - 10;

            if (score_Target_pos > 0 && score_Speed_pos <= 80)
                score_Target_pos = score_Target_pos - 10;

            if (score_Bonus_pos > 0 && score_Speed_pos <= 40)
                score_Bonus_pos = score_Bonus_pos - 10;
		}
	}

	/// <summary>
	/// Clears per-shot flags, timers and scores, and restores normal gravity. score_Bonus and
	/// score_Total are kept, so the goal streak and the total carry into the next shot.
	/// </summary>
	public virtual void ResetPlayerBall (){
		haveShoot=false;
		startSpin=false;
		touchDown=false;
		haveHitSomething=false;
		
		wallHitEffectPlayed=false;
		
		ChangeGravity(true);
		
		haveShootTimer=0;
		resumeStatus=0;
		downForceIncrease=0;
		
		score_Speed=0;
		score_Curve=0;
		score_Target=0;
		score_Speed_Timer=0;
		
		Vector3 ballVelocity=target.rigidbody.velocity;
		ballVelocity.x=0;
		ballVelocity.y=0;
		ballVelocity.z=0;
		target.rigidbody.velocity=ballVelocity;
		// The zeroed velocity and Sleep stop any leftover motion before the next kick.
		target.rigidbody.Sleep();
		
		Quaternion ballRotation=target.transform.rotation;
		ballRotation.x=0;
		ballRotation.y=0;
		ballRotation.z=0;	
		target.transform.rotation=ballRotation;
		
		Quaternion ballLocalRotation=target.transform.localRotation;
		Vector3 ballEuler=ballLocalRotation.eulerAngles;
		ballEuler.x=0;
		ballEuler.y=0;
		ballEuler.z=0;	
		ballLocalRotation.eulerAngles=ballEuler;
		target.transform.localRotation=ballLocalRotation;
		target.rigidbody.angularVelocity=Vector3.zero;
		
		touch_Half=new Vector3(0,0,0);
		
		forceIncrease=0;
	}
	
	public virtual void Update (){
		if (Input.GetKeyDown(KeyCode.Escape))
            if (!pauseGame)
                pauseGame = true;
            else
                pauseGame = false;
		
		// A ball past the side limits or beyond outLine in z counts as a miss. Horizontal and
		// upward speed are removed so it drops in place. This runs every frame while the ball is
		// outside, and goingNextLevel absorbs the repeats.
		if (target.rigidbody.position.x < -71.5f || target.rigidbody.position.x > 69.5f || target.rigidbody.position.z > outLine.position.z){
			Vector3 ballVelocity=target.rigidbody.velocity;
			ballVelocity.x=0;
			ballVelocity.z=0;
			if (ballVelocity.y > 0)
				ballVelocity.y=0;
			target.rigidbody.velocity=ballVelocity;
			StartCoroutine(LoadNextLevel(false));
			Debug.Log ("ballMiss from line 273");
		}


        ShowScoreAnimation();


        // ADD SCORE OVER TIME
        if (scoreToAdd > 2) {
            score_Total = score_Total + 3;
            scoreToAdd = scoreToAdd - 3;
        }
        else if (scoreToAdd > 0){
            score_Total = score_Total + scoreToAdd;
            scoreToAdd = 0;
        }


        // PAUSE MANAGEMENT
        if (pauseGame && pauseGamePos > Screen.width * 0.05f)
            pauseGamePos = (int)(pauseGamePos - Screen.width * 0.05f);
        else if (!pauseGame && pauseGamePos < Screen.width)
            pauseGamePos = (int)(pauseGamePos + Screen.width * 0.05f);



        if (Input.touchCount > 0 ){
            Touch touch = Input.touches[0];
		    Vector2 position = touch.position;
			
			// Touch positions are rescaled to a 1024 x 767 reference, so thresholds like 250 and
			// 20 mean the same on any screen; the mouse path passes raw pixels instead.
			position.y = position.y / Screen.height * 767;
			position.x = position.x / Screen.width * 1024;
			
			Debug.Log ("hit position : " + position);

            // The y value is capped at 560 in reference units.
            if (position.y > 560)
                position.y = 560;
			
			switch(touch.phase)
			{
				case TouchPhase.Began:
								
                    // A swipe can start only in the bottom band (screen y counts from the bottom),
                    // outside the leftmost 10% of the width, and only while no shot is in flight.
                    if (!haveShoot && position.y < 250 && !pauseGame && position.x > 1024 * 0.1f)
						TouchDown(position);
					break;

				case TouchPhase.Moved:
                    if (touchDown)
                        TouchMove(position);
					break;
					
				case TouchPhase.Stationary:
				break;
				
				case TouchPhase.Ended:
				case TouchPhase.Canceled:
					
					if (touchDown)
						TouchUp(position);
					
				break;
				
			}
		}
		else
			MouseButtonDownShoot();
				
        if (haveShoot){			

            if (ballOnGround)
            {
                // A landed ball whose horizontal speed is at most 0.1 on both axes is treated as
                // stopped, which counts as a miss.
                if (Mathf.Abs(target.rigidbody.velocity.x) <= 0.1f)
                    if (Mathf.Abs(target.rigidbody.velocity.z) <= 0.1f)
                        StartCoroutine(LoadNextLevel(false));
            }
				
			// The frame's time is added, so these timers follow real time at any frame rate.
			score_Speed_Timer+=Time.deltaTime;
			haveShootTimer+=Time.deltaTime;
						
            // Any shot is ended as a miss five seconds after the kick.
            if (haveShootTimer > 5)
                StartCoroutine(LoadNextLevel(false));
		}
	}

	/// <summary>
	/// Mirrors the touch phases. A press starts a swipe, every held frame feeds TouchMove
	/// (including the press frame, after TouchDown), and a release ends the swipe only if one was
	/// started.
	/// </summary>
	public virtual void MouseButtonDownShoot (){
		Vector3 position=Input.mousePosition;
		
		if (Input.GetMouseButtonDown(0))
		{
            if (!haveShoot && !pauseGame)
			{
				mouseButtonDown=true;
		        TouchDown(position);
			}
		}
		else
		{
			if(Input.GetMouseButtonUp(0))
			{
				if (touchDown)
				{
                    mouseButtonDown = false;
					TouchUp(position);
				}
			}
		}
		
        if (mouseButtonDown)
            TouchMove(position);

	}

	public virtual void ScoreCalculate (){
		// Only logs the half-to-end distance; score_Curve is set in TouchUp instead.
		float curveScore = Vector2.Distance(new Vector2(touch_Half.x,touch_Half.y),new Vector2(touch_End.x,touch_End.y));
		Debug.Log ("curve score : "+curveScore);
	}

	public virtual void isCurving (){
		Vector3 dir=(temp3.position - temp.position);
		RaycastHit hit;
		// Casts up to 5000 units from the start marker toward the end marker and draws the result
		// in the editor.
		Physics.Raycast (temp.position, dir, out hit, 5000);
		
		Debug.DrawLine(temp.position,hit.point);
	}

	public virtual void OnTriggerEnter ( Collider other  ){
		Debug.Log ("OnTriggerEnter : "+other.name);
		if (other.name == "GoalTrigger"){
			// Example: a goal 0.4 s after the kick gives 60 points and 1.2 s gives -20, which is
			// clamped to 0. The timer counts only while haveShoot is set.
			score_Speed=(int)(100-(score_Speed_Timer*100));
			Debug.Log ("timer is : "+score_Speed_Timer);
			if (score_Speed > 100)
				score_Speed=100;
			
			if (score_Speed < 0)
				score_Speed=0;
			
			Vector3 ballVelocity=target.rigidbody.velocity;
			// Halving the horizontal speed slows the ball as it enters the goal.
			ballVelocity.x=ballVelocity.x/2;
			ballVelocity.z=ballVelocity.z/2;
			target.rigidbody.velocity=ballVelocity;
			
			StartCoroutine(LoadNextLevel(true));
		}
			
			
		// The match is by object name, not by reference.
		if (other.name == fieldBackCollider.name)
			StartCoroutine(LoadNextLevel(false));
	}

	public virtual IEnumerator LoadNextLevel ( bool isGoal  ){
		// When an outcome is already being handled, the coroutine ends at once.
		if (!goingNextLevel){
		goingNextLevel=true;
		
		
		goalAnnouncer.animation["3"].speed=1.0f;
		goalAnnouncer.animation.Play("3");
		
		currentLevel++;

          
        // adjust score
		if (isGoal){
			
			goal_word.renderer.enabled = true;
			miss_word.renderer.enabled = false;

			goalNet.animation.Play("bounce");
			
			// The streak is raised before adding, so the first goal adds 50 and the second in a
			// row adds 100. Example: curve 40, target 0, speed 60 on a second straight goal gives
			// 200 pending points.
			score_Bonus++;
			
			scoreToAdd = scoreToAdd + (score_Curve + score_Target + score_Speed + (50*score_Bonus));
			
			// The score labels slide in for the two-second wait and then start sliding out.
			showScore=true;
			
				if (soundValue == 1)
					audio.PlayOneShot(sound_Goal);
			
			yield return new WaitForSeconds(2);
			
			showScore=false;
		}

        else{

            if (soundValue == 1)
                audio.PlayOneShot(sound_Miss);

			goal_word.renderer.enabled = false;
			miss_word.renderer.enabled = true;
			// A miss resets the goal streak.
			score_Bonus=0;
			
			yield return new WaitForSeconds(2);
		}
		
		// goingNextLevel stays set until LoadNextLevel2 clears it.
		StartCoroutine(LoadNextLevel2());
	}
	}

	public virtual IEnumerator LoadNextLevel2 (){
		
		showScore=false;
		
		goalAnnouncer.animation["2"].speed=0.0f;
		goalAnnouncer.animation.Play("2");
		
		yield return new WaitForSeconds(1);
		
		if (currentLevel > 10){
			yield return new WaitForSeconds(1);
			// Points still pending are added here, since they would not finish counting before the
			// scene changes. GetInt returns 0 for a missing key, so the first finished round with
			// a positive score sets HighScore.
			PlayerPrefs.SetInt("CurrentScore", score_Total+scoreToAdd);
            if (PlayerPrefs.GetInt("HighScore") < score_Total + scoreToAdd)
                PlayerPrefs.SetInt("HighScore", score_Total + scoreToAdd);
            
            Application.LoadLevel(4);
            yield break;

        }
		goalKeeper.animation.Play("ready");

        SpawningClass.LoadPositions(currentLevel);

        // Clearing the guard here, before ResetPlayerBall, lets outcomes be handled again for the
        // next shot.
        goingNextLevel = false;
		
		// The header texture follows currentLevel, which has already been incremented.
		if(currentLevel == 1)
			levelTexture=levelTexture1;
		
		if(currentLevel == 2)
			levelTexture=levelTexture2;
		
		if(currentLevel == 3)
			levelTexture=levelTexture3;
		
		if(currentLevel == 4)
			levelTexture=levelTexture4;
		
		if(currentLevel == 5)
			levelTexture=levelTexture5;
		
		if(currentLevel == 6)
			levelTexture=levelTexture6;
		
		if(currentLevel == 7)
			levelTexture=levelTexture7;
		
		if(currentLevel == 8)
			levelTexture=levelTexture8;
		
		if(currentLevel == 9)
			levelTexture=levelTexture9;
		
		if(currentLevel == 10)
			levelTexture=levelTexture10;
		
		resumeStatus=0;
		ResetPlayerBall();
	}

	public virtual void FixedUpdate (){

		
        // The curve force grows by 0.1 each physics step up to about 9 (about 90 steps). It is
        // applied along spinDirection only until the ball touches something or lands.
        if (haveShoot && !haveHitSomething){
            if (!ballOnGround)
            {
                if (forceIncrease < 9)
                    forceIncrease += 0.1f;

            }
			
            if (!ballOnGround && !goingNextLevel)
				target.rigidbody.AddForce(spinDirection * forceIncrease);
		}
		
        if (haveShoot && !goingNextLevel){
            // While the ball rises or stays above y = -16.5, the downward force grows by 5 per
            // step to 65, which caps the push at 325.
            if (target.rigidbody.velocity.y > 0 || target.transform.position.y > -16.5f)
            {
                if (downForceIncrease < 65)
                    downForceIncrease += 5;

                target.rigidbody.AddForce(Vector3.down * 5 * downForceIncrease);
            }
		}

        if (ballOnGround)
        {
            // Damping by 0.95 per step leaves about 36% of the speed after 20 steps, which lets
            // Update's stop check trigger.
            target.rigidbody.velocity = target.rigidbody.velocity * 0.95f;
            target.rigidbody.angularVelocity = target.rigidbody.angularVelocity * 0.95f;
        }
	}
	
    public virtual void OnCollisionEnter(Collision theCollision) {
        Debug.Log("OnCollisionEnter : " + theCollision.gameObject.name);
        // Any contact other than the touch pad stops the curve force, switches to the stronger
        // gravity and spawns a hit effect at the ball.
        if (theCollision.gameObject.name != "touchPad"){
            haveHitSomething = true;
            ChangeGravity(false);


            if (theCollision.gameObject.name != "touchPad"){
                Instantiate(wallHitEffect, target.transform.position, Quaternion.identity);
            }
        }

        // The named walls do not count as ground; any other collider, the touch pad included,
        // marks the ball as landed.
        if (theCollision.gameObject.name != "field back collider" && theCollision.gameObject.name != "back" && theCollision.gameObject.name != "left" && theCollision.gameObject.name != "right" && theCollision.gameObject.name != "top")
            ballOnGround = true;
    }

    /// <summary>
    /// Physics.gravity is global, so this affects every rigidbody in the scene; ResetPlayerBall
    /// restores the normal value.
    /// </summary>
    public virtual void ChangeGravity ( bool  toNormal  ){
        if (toNormal)
            Physics.gravity = new Vector3(0, -9.8f, 0);
        else
            Physics.gravity = new Vector3(0, -25, 0);
    }

    public static bool GetHaveShoot() {
        return haveShoot;
    }

    public virtual void OnLevelWasLoaded (int level){
	}


	/// <summary>
	/// Starts a swipe with all three points at the press position, and clears the spin and landing
	/// state left from the previous shot.
	/// </summary>
	public virtual void TouchDown ( Vector3  Hit  ){
		ballOnGround=false;
		touchDown=true;
		touch_Start=Hit;
		touch_Half=Hit;
		touch_End=Hit;
		
		forceIncrease=0;
		
		swipeX=0;
		swipeZ=0;
		
		spinFound=false;
		spinDirection=new Vector3(0,0,0);
		haveShoot=false;
		
		temp.position=Hit;
	}

	public virtual void TouchMove ( Vector3  Hit  ){
		// After the sideways direction is fixed, moving back against it marks a turn (spinFound),
		// and touch_Half stops following the finger at that point.
		if (swipeX == 1){
			if (Hit.x < touch_Half.x)
				spinFound=true;
		}
		else
		if (swipeX == -1){
			if (Hit.x > touch_Half.x)
				spinFound=true;
		}
		
		
		if (swipeX == 0){
			// swipeX is fixed once the finger moves more than 20 units sideways from the start.
			if (Hit.x > touch_Start.x+20)
				swipeX=1;
			else
			if (Hit.x < touch_Start.x-20)
				swipeX=-1;
		}
		
		if (swipeZ == 0){
			if (Hit.y > touch_Start.y)
				swipeZ=1;
			else
				swipeZ=-1;
		}
		
		if (!spinFound)
		{
			touch_Half=Hit;
			temp2.position=Hit;
			touch_End=Hit;
		}
		else{
			// After the turn, the end point updates only if it rises at least half as much as it
			// moves sideways. Example: from half (500,200), a move to (540,215) is ignored and a
			// move to (520,230) is taken.
			if ((Hit.y - touch_Half.y) * 2 >= Mathf.Abs(Hit.x - touch_Half.x)){

				
				touch_End=Hit;
			}
		}
	}

	public virtual void TouchUp ( Vector3  Hit  ){
		touchDown=false;
		temp3.position=Hit;
		
		
		// A swipe that ends lower than it started is rejected.
		if (touch_Start.y > touch_End.y)
			Debug.Log ("you can only shoot infront!!!");
		else
		{
			
			// Screen points become local x/z positions under the tracker, whose rotation is copied
			// from this object, so the force vectors follow its facing.
			temp.localPosition=new Vector3(touch_Start.x,0,touch_Start.y);
			temp2.localPosition=new Vector3(touch_Half.x,0,touch_Half.y);
			temp3.localPosition=new Vector3(touch_End.x,0,touch_End.y);
			
			trakerParent.rotation=gameObject.transform.rotation;
			
			targetToShoot=temp2.localPosition - temp.localPosition;
			spinDirection=temp3.localPosition - temp2.localPosition;
			
			
			// The ratio of sideways to upward movement from start to half is capped at 1, giving a
			// curve score of 0 to 100. Example: 30 sideways over 150 up gives 20. The test is
			// written as !(scoreC < 1) so a NaN from 0/0 also becomes 1.
			float scoreC=Mathf.Abs(touch_Half.x - touch_Start.x) / Mathf.Abs(touch_Half.y - touch_Start.y);
			
			if (!(scoreC < 1))
				scoreC=1;
			
			score_Curve=(int)(scoreC*100);
			
			
			
			// A swipe with no turn curves along the kick direction.
			if (spinDirection == new Vector3(0,0,0))
				spinDirection=targetToShoot;
			
			// A movement shorter than 15 units to both the half and end points is treated as a
			// tap, and no kick happens.
			if (Vector2.Distance(touch_Start,touch_Half) < 15 && Vector2.Distance(touch_Start,touch_End) < 15){
				Debug.Log ("stop shooting");
			}
			else{
			
				if (soundValue == 1)
					audio.PlayOneShot(sound_Kick);
			
				// The kick is 17.5 times the start-to-half vector plus a fixed 2950 along this
				// object's up, with spin torque scaled by the curve's x.
				targetToShoot /= 2; 
				target.rigidbody.AddForce(targetToShoot * 35);
				target.rigidbody.AddForce(gameObject.transform.up * 2950);
			
				target.rigidbody.AddTorque(gameObject.transform.up * spinDirection.x * 15);
		
				haveShoot=true;
				haveShootTimer=0;
				haveHitSomething=false;
				
				SpawningClass.BallHaveBeenShoot();
			
				// Range(0,3) returns 0, 1 or 2, so each keeper move has a one-in-three chance.
				int randomValue=Random.Range(0,3);
				if (randomValue==0)
							goalKeeper.animation.Play("leftJump");
				else
				if (randomValue==1)
							goalKeeper.animation.Play("rightJump");
				else
							goalKeeper.animation.Play("midDef");
							
				
				ScoreCalculate();
				
				if(Mathf.Abs(target.rigidbody.velocity.x) > Mathf.Abs(target.rigidbody.velocity.z))
					maxVelocity=Mathf.Abs(target.rigidbody.velocity.x);
				else
					maxVelocity=Mathf.Abs(target.rigidbody.velocity.z);
			}
		}
	}

}
