/*
 * Drives a two-stage front menu: a title screen with a tap-to-play button, then a carousel of nine
 * trucks with play, watch-video and lock states. Start scales every GUITexture to the screen,
 * refreshes level-based unlock flags in PlayerPrefs, and opens on either the title or the carousel
 * depending on the "ComeFrom" pref. Update routes clicks to ButtonClick only while no overlay page
 * is present. Moving through the carousel goes through CheckIndex, which tweens the trucks and
 * then calls CheckLocks, which decides what the play button shows and does. Ad requests go by
 * SendMessage to an "AdController" object when one exists.
 */
using UnityEngine;

public class MenuManager : MonoBehaviour {
	public GUITexture bg;
	public GUITexture titleGui;
	public GUITexture tapToPlayGui;
	public GUITexture panelGui;
	/// <summary>
	/// Selected truck in the carousel: 0 while the carousel is hidden, 1 to 9 while it is shown. It
	/// is the suffix of the "isUnlockCar" keys and the value saved as "TruckNo".
	/// </summary>
	int currentIndex;
	public GUIText lockDetail;
	/// <summary>
	/// These three textures are swapped onto playGui, and ButtonClick tells the button's mode by
	/// comparing texture names with them.
	/// </summary>
	public Texture watchGui;
	public Texture playbGui;
	public Texture lockGui;
	public GUITexture nextGui;
	public GUITexture preGui;
	public GUITexture playGui;
	public GUITexture homeGui;
	public GUITexture soundGui;
	/// <summary>
	/// Only elements 1 to 9 are sized and tweened, so element 0 is never touched here.
	/// </summary>
	public GUITexture[] trucks;
	/// <summary>
	/// Reference resolution that every pixel size passed to GuiTextureSizer is measured against.
	/// </summary>
	float buildTexPageWidth = 1280;
	float buildTexPageHeight = 800;

	void Start () {
	// Runs first so that a fresh install has "Level" set to 1 before CheckSpecialLock reads it.
	HandlePlayerPref();
		GuiTextureSizer(bg,buildTexPageWidth,buildTexPageHeight);
		GuiTextureSizer(panelGui,buildTexPageWidth,132);
		GuiTextureSizer(titleGui,534,147);
		GuiTextureSizer(tapToPlayGui,426,65);
		// Sizes the carousel buttons and trucks before any branch below can tween them onto the
		// screen.
		SetSelection();
		// Must come before TweenSelection, because CheckIndex ends in CheckLocks, which reads the
		// flags written here.
		CheckSpecialLock();
		// Resets the "LC" marker at once so that only this one scene start opens straight on the
		// carousel. Later starts show the title screen.
		if(PlayerPrefs.GetString("ComeFrom")=="LC"){
			PlayerPrefs.SetString("ComeFrom","Menu");
			TweenSelection();
			DeTweenMenu();
		}else{
			TweenMenu();
		}
		ShowCBigAds();
		// adCount is a static counter on LevelComplete, so the count survives scene loads and is
		// shared with that class.
		LevelComplete.adCount=LevelComplete.adCount+1;
		// Runs after a 0.45 s delay. The parity check inside reads adCount after the increment
		// above.
		Invoke("LoadJAdFullScreen",0.45f);
	}

	/// <summary>
	/// Asks for a full-screen ad only when the shared counter is even, so on alternating menu
	/// starts. If no "AdController" object is found, nothing happens.
	/// </summary>
	void  LoadJAdFullScreen (){
		if(LevelComplete.adCount%2==0){
			Debug.Log("Showing Ads");
			if(GameObject.Find("AdController")){
			GameObject.Find("AdController").SendMessage("LoadJAdFullScreen");
			}	
		}
	}

	/// <summary>
	/// Sends the request every time Start runs, with no counter. It is skipped when no
	/// "AdController" exists.
	/// </summary>
	void ShowCBigAds(){
		if(GameObject.Find("AdController")){
			GameObject.Find("AdController").SendMessage("ShowCBigAds");
		}	
	}

	/// <summary>
	/// Level 10 or higher sets the truck 4 flag, and level 20 or higher sets the truck 7 flag.
	/// ShowLockDetail also uses these flags to gate trucks 5, 6, 8 and 9. The flags are only set,
	/// never cleared, and only when the scene starts.
	/// </summary>
	void CheckSpecialLock(){
		if(PlayerPrefs.GetInt("Level")>=10){
			PlayerPrefs.SetString("isUnlockCar4","true");
		}
		if(PlayerPrefs.GetInt("Level")>=20){
			PlayerPrefs.SetString("isUnlockCar7","true");
		}
	}

	/// <summary>
	/// "OneTimePrefSet" works as a first-run marker: the first run sets it to 1 together with Level
	/// 1, and "Level" is not overwritten after that.
	/// </summary>
	void HandlePlayerPref(){
	if(PlayerPrefs.GetInt("OneTimePrefSet")==0){
			PlayerPrefs.SetInt("OneTimePrefSet",1);
			PlayerPrefs.SetInt("Level",1);
		}
	}

	void Update () {
		// GameObject.Find returns only active objects, so clicks are ignored while any of these
		// pages is active or the more-games flag is set.
		if(GameObject.Find("LoginObj")==null && GameObject.Find("MoreGameP")==null && GameObject.Find("ExitPage")==null && !MoreGameAction.ismoreGameShowing){
			ButtonClick();
		}
		
	}
	
	/// <summary>
	/// Each button is a separate if, tested against the mouse position on the frame the left button
	/// goes down.
	/// </summary>
	void ButtonClick(){
		// Sends the title elements off before the carousel comes in 0.25 s later, so the two
		// tweens don't overlap.
		if(tapToPlayGui.GetScreenRect().Contains(Input.mousePosition) && Input.GetMouseButtonDown(0)){
			DeTweenMenu();
			Invoke("TweenSelection",0.25f);
			AudioSource.PlayClipAtPoint(Resources.Load("Click") as AudioClip, GameObject.FindWithTag("MainCamera").transform.position);
		}
		
		// The bound keeps currentIndex at 9 or below. For example, at 9 the click is ignored.
		if(nextGui.GetScreenRect().Contains(Input.mousePosition) && Input.GetMouseButtonDown(0) && currentIndex<9){
			currentIndex++;
			CheckIndex();
			AudioSource.PlayClipAtPoint(Resources.Load("brake") as AudioClip, GameObject.FindWithTag("MainCamera").transform.position);
		}
		
		// The lower bound is 1, not 0, because index 0 means the carousel is hidden.
		if(preGui.GetScreenRect().Contains(Input.mousePosition) && Input.GetMouseButtonDown(0) && currentIndex>1){
			AudioSource.PlayClipAtPoint(Resources.Load("brake") as AudioClip, GameObject.FindWithTag("MainCamera").transform.position);
			currentIndex--;
			CheckIndex();
		}
			
		// Hides the carousel (currentIndex becomes 0), then brings the title back after 0.25 s.
		if(homeGui.GetScreenRect().Contains(Input.mousePosition) && Input.GetMouseButtonDown(0)){
			AudioSource.PlayClipAtPoint(Resources.Load("Click") as AudioClip, GameObject.FindWithTag("MainCamera").transform.position);
			DeTweenSelection();
			Invoke("TweenMenu",0.25f);
		}
		
		// Acts only when the button shows the play texture. Lock-texture clicks match neither this
		// branch nor the next, so they do nothing.
		if(playGui.GetScreenRect().Contains(Input.mousePosition) && Input.GetMouseButtonDown(0) && playGui.texture.name==playbGui.name){
			PlayerPrefs.SetInt("TruckNo",currentIndex);
			// The selected index is saved before the load so the "Loading" scene can read it from
			// PlayerPrefs.
			Application.LoadLevel("Loading");
			AudioSource.PlayClipAtPoint(Resources.Load("Click") as AudioClip, GameObject.FindWithTag("MainCamera").transform.position);
		}
		
		// Watch mode only asks the ad controller to play a video. Nothing in this branch changes
		// the unlock state.
		if(playGui.GetScreenRect().Contains(Input.mousePosition) && Input.GetMouseButtonDown(0) && playGui.texture.name==watchGui.name){
			WatchVideo();
			AudioSource.PlayClipAtPoint(Resources.Load("Click") as AudioClip, GameObject.FindWithTag("MainCamera").transform.position);
		}
	}
	
	/// <summary>
	/// Sends "OpenUnityAd" when an "AdController" object is present, and is otherwise silent.
	/// </summary>
	void WatchVideo(){
		if(GameObject.Find("AdController")){
			GameObject.Find("AdController").SendMessage("OpenUnityAd");
		}	
	}
	
	/// <summary>
	/// Places the trucks for the current index by tweening their x and y, which are viewport
	/// fractions for GUITextures. The selected truck goes to x 0.41, y 0.34, its neighbours sit at
	/// x 0.19 and x 0.63 with y 0.44, and the rest are pushed beyond 0 or 1. Every move waits 0.2 s
	/// and lasts 0.2 s.
	/// </summary>
	void CheckIndex(){
		switch (currentIndex) {
         // Index 0 pushes every truck past the right edge (x 1.23 and above), which hides the
         // carousel.
         case 0: 
            iTween.MoveTo(trucks[1].gameObject, iTween.Hash("x",1.41f,"y",0.34f,"time",0.2,"delay",0.2,"easetype","spring"));
			iTween.MoveTo(trucks[2].gameObject, iTween.Hash("x",1.63f,"y",0.44f,"time",0.2,"delay",0.2,"easetype","spring"));
			iTween.MoveTo(trucks[3].gameObject, iTween.Hash("x",1.23f,"y",0.44f,"time",0.2,"delay",0.2,"easetype","spring"));
			iTween.MoveTo(trucks[4].gameObject, iTween.Hash("x",1.41f,"y",0.44f,"time",0.2,"delay",0.2,"easetype","spring"));	
			iTween.MoveTo(trucks[5].gameObject, iTween.Hash("x",1.63f,"y",0.44f,"time",0.2,"delay",0.2,"easetype","spring"));	
			iTween.MoveTo(trucks[6].gameObject, iTween.Hash("x",2.23f,"y",0.44f,"time",0.2,"delay",0.2,"easetype","spring"));
			iTween.MoveTo(trucks[7].gameObject, iTween.Hash("x",2.41f,"y",0.44f,"time",0.2,"delay",0.2,"easetype","spring"));
			iTween.MoveTo(trucks[8].gameObject, iTween.Hash("x",2.63f,"y",0.44f,"time",0.2,"delay",0.2,"easetype","spring"));	
			iTween.MoveTo(trucks[9].gameObject, iTween.Hash("x",3.23f,"y",0.44f,"time",0.2,"delay",0.2,"easetype","spring"));	
            break;
         // Truck 1 is centred with truck 2 on its right. No truck has a left neighbour because
         // index 1 is the lowest reachable one.
         case 1: 
			iTween.MoveTo(trucks[1].gameObject, iTween.Hash("x",0.41f,"y",0.34f,"time",0.2,"delay",0.2,"easetype","spring"));
			iTween.MoveTo(trucks[2].gameObject, iTween.Hash("x",0.63f,"y",0.44f,"time",0.2,"delay",0.2,"easetype","spring"));
			iTween.MoveTo(trucks[3].gameObject, iTween.Hash("x",1.23f,"y",0.44f,"time",0.2,"delay",0.2,"easetype","spring"));
			iTween.MoveTo(trucks[4].gameObject, iTween.Hash("x",1.41f,"y",0.44f,"time",0.2,"delay",0.2,"easetype","spring"));	
			iTween.MoveTo(trucks[5].gameObject, iTween.Hash("x",1.63f,"y",0.44f,"time",0.2,"delay",0.2,"easetype","spring"));	
			iTween.MoveTo(trucks[6].gameObject, iTween.Hash("x",2.23f,"y",0.44f,"time",0.2,"delay",0.2,"easetype","spring"));
			iTween.MoveTo(trucks[7].gameObject, iTween.Hash("x",2.41f,"y",0.44f,"time",0.2,"delay",0.2,"easetype","spring"));
			iTween.MoveTo(trucks[8].gameObject, iTween.Hash("x",2.63f,"y",0.44f,"time",0.2,"delay",0.2,"easetype","spring"));	
			iTween.MoveTo(trucks[9].gameObject, iTween.Hash("x",3.23f,"y",0.44f,"time",0.2,"delay",0.2,"easetype","spring"));	
            break;
         case 2: 
			iTween.MoveTo(trucks[1].gameObject, iTween.Hash("x",0.19f,"y",0.44f,"time",0.2,"delay",0.2,"easetype","spring"));
			iTween.MoveTo(trucks[2].gameObject, iTween.Hash("x",0.41f,"y",0.34f,"time",0.2,"delay",0.2,"easetype","spring"));
			iTween.MoveTo(trucks[3].gameObject, iTween.Hash("x",0.63f,"y",0.44f,"time",0.2,"delay",0.2,"easetype","spring"));
			iTween.MoveTo(trucks[4].gameObject, iTween.Hash("x",1.23f,"y",0.44f,"time",0.2,"delay",0.2,"easetype","spring"));	
			iTween.MoveTo(trucks[5].gameObject, iTween.Hash("x",1.41f,"y",0.44f,"time",0.2,"delay",0.2,"easetype","spring"));	
			iTween.MoveTo(trucks[6].gameObject, iTween.Hash("x",1.63f,"y",0.44f,"time",0.2,"delay",0.2,"easetype","spring"));
			iTween.MoveTo(trucks[7].gameObject, iTween.Hash("x",2.23f,"y",0.44f,"time",0.2,"delay",0.2,"easetype","spring"));
			iTween.MoveTo(trucks[8].gameObject, iTween.Hash("x",2.41f,"y",0.44f,"time",0.2,"delay",0.2,"easetype","spring"));	
			iTween.MoveTo(trucks[9].gameObject, iTween.Hash("x",2.63f,"y",0.44f,"time",0.2,"delay",0.2,"easetype","spring"));	
            break;           
         case 3: 
			// Example for index 3: truck 2 moves to 0.19 on the left, truck 3 to the centre at
			// 0.41, 0.34, truck 4 to 0.63, and truck 1 goes off to -0.41.
			iTween.MoveTo(trucks[1].gameObject, iTween.Hash("x",-0.41f,"y",0.44f,"time",0.2,"delay",0.2,"easetype","spring"));
			iTween.MoveTo(trucks[2].gameObject, iTween.Hash("x",0.19f,"y",0.44f,"time",0.2,"delay",0.2,"easetype","spring"));
			iTween.MoveTo(trucks[3].gameObject, iTween.Hash("x",0.41f,"y",0.34f,"time",0.2,"delay",0.2,"easetype","spring"));
			iTween.MoveTo(trucks[4].gameObject, iTween.Hash("x",0.63f,"y",0.44f,"time",0.2,"delay",0.2,"easetype","spring"));	
			iTween.MoveTo(trucks[5].gameObject, iTween.Hash("x",1.23f,"y",0.44f,"time",0.2,"delay",0.2,"easetype","spring"));	
			iTween.MoveTo(trucks[6].gameObject, iTween.Hash("x",1.41f,"y",0.44f,"time",0.2,"delay",0.2,"easetype","spring"));
			iTween.MoveTo(trucks[7].gameObject, iTween.Hash("x",1.63f,"y",0.44f,"time",0.2,"delay",0.2,"easetype","spring"));
			iTween.MoveTo(trucks[8].gameObject, iTween.Hash("x",2.23f,"y",0.44f,"time",0.2,"delay",0.2,"easetype","spring"));	
			iTween.MoveTo(trucks[9].gameObject, iTween.Hash("x",2.41f,"y",0.44f,"time",0.2,"delay",0.2,"easetype","spring"));	
            break;  
         case 4: 
			iTween.MoveTo(trucks[1].gameObject, iTween.Hash("x",-0.63f,"y",0.44f,"time",0.2,"delay",0.2,"easetype","spring"));
			iTween.MoveTo(trucks[2].gameObject, iTween.Hash("x",-0.41f,"y",0.44f,"time",0.2,"delay",0.2,"easetype","spring"));
			iTween.MoveTo(trucks[3].gameObject, iTween.Hash("x",0.19f,"y",0.44f,"time",0.2,"delay",0.2,"easetype","spring"));
			iTween.MoveTo(trucks[4].gameObject, iTween.Hash("x",0.41f,"y",0.34f,"time",0.2,"delay",0.2,"easetype","spring"));	
			iTween.MoveTo(trucks[5].gameObject, iTween.Hash("x",0.63f,"y",0.44f,"time",0.2,"delay",0.2,"easetype","spring"));	
			iTween.MoveTo(trucks[6].gameObject, iTween.Hash("x",1.23f,"y",0.44f,"time",0.2,"delay",0.2,"easetype","spring"));
			iTween.MoveTo(trucks[7].gameObject, iTween.Hash("x",1.41f,"y",0.44f,"time",0.2,"delay",0.2,"easetype","spring"));
			iTween.MoveTo(trucks[8].gameObject, iTween.Hash("x",1.63f,"y",0.44f,"time",0.2,"delay",0.2,"easetype","spring"));	
			iTween.MoveTo(trucks[9].gameObject, iTween.Hash("x",2.23f,"y",0.44f,"time",0.2,"delay",0.2,"easetype","spring"));	
            break;    
         case 5: 
			iTween.MoveTo(trucks[1].gameObject, iTween.Hash("x",-1.23f,"y",0.44f,"time",0.2,"delay",0.2,"easetype","spring"));
			iTween.MoveTo(trucks[2].gameObject, iTween.Hash("x",-0.63f,"y",0.44f,"time",0.2,"delay",0.2,"easetype","spring"));
			iTween.MoveTo(trucks[3].gameObject, iTween.Hash("x",-0.41f,"y",0.44f,"time",0.2,"delay",0.2,"easetype","spring"));
			iTween.MoveTo(trucks[4].gameObject, iTween.Hash("x",0.19f,"y",0.44f,"time",0.2,"delay",0.2,"easetype","spring"));	
			iTween.MoveTo(trucks[5].gameObject, iTween.Hash("x",0.41f,"y",0.34f,"time",0.2,"delay",0.2,"easetype","spring"));	
			iTween.MoveTo(trucks[6].gameObject, iTween.Hash("x",0.63f,"y",0.44f,"time",0.2,"delay",0.2,"easetype","spring"));
			iTween.MoveTo(trucks[7].gameObject, iTween.Hash("x",1.23f,"y",0.44f,"time",0.2,"delay",0.2,"easetype","spring"));
			iTween.MoveTo(trucks[8].gameObject, iTween.Hash("x",1.41f,"y",0.44f,"time",0.2,"delay",0.2,"easetype","spring"));	
			iTween.MoveTo(trucks[9].gameObject, iTween.Hash("x",1.63f,"y",0.44f,"time",0.2,"delay",0.2,"easetype","spring"));	
            break; 
         case 6: 
			iTween.MoveTo(trucks[1].gameObject, iTween.Hash("x",-1.41f,"y",0.44f,"time",0.2,"delay",0.2,"easetype","spring"));
			iTween.MoveTo(trucks[2].gameObject, iTween.Hash("x",-1.23f,"y",0.44f,"time",0.2,"delay",0.2,"easetype","spring"));
			iTween.MoveTo(trucks[3].gameObject, iTween.Hash("x",-0.63f,"y",0.44f,"time",0.2,"delay",0.2,"easetype","spring"));
			iTween.MoveTo(trucks[4].gameObject, iTween.Hash("x",-0.41f,"y",0.44f,"time",0.2,"delay",0.2,"easetype","spring"));	
			iTween.MoveTo(trucks[5].gameObject, iTween.Hash("x",0.19f,"y",0.44f,"time",0.2,"delay",0.2,"easetype","spring"));	
			iTween.MoveTo(trucks[6].gameObject, iTween.Hash("x",0.41f,"y",0.34f,"time",0.2,"delay",0.2,"easetype","spring"));
			iTween.MoveTo(trucks[7].gameObject, iTween.Hash("x",0.63f,"y",0.44f,"time",0.2,"delay",0.2,"easetype","spring"));
			iTween.MoveTo(trucks[8].gameObject, iTween.Hash("x",1.23f,"y",0.44f,"time",0.2,"delay",0.2,"easetype","spring"));	
			iTween.MoveTo(trucks[9].gameObject, iTween.Hash("x",1.41f,"y",0.44f,"time",0.2,"delay",0.2,"easetype","spring"));	
            break; 
         case 7: 
			iTween.MoveTo(trucks[1].gameObject, iTween.Hash("x",-1.63f,"y",0.44f,"time",0.2,"delay",0.2,"easetype","spring"));
			iTween.MoveTo(trucks[2].gameObject, iTween.Hash("x",-1.41f,"y",0.44f,"time",0.2,"delay",0.2,"easetype","spring"));
			iTween.MoveTo(trucks[3].gameObject, iTween.Hash("x",-1.23f,"y",0.44f,"time",0.2,"delay",0.2,"easetype","spring"));
			iTween.MoveTo(trucks[4].gameObject, iTween.Hash("x",-0.63f,"y",0.44f,"time",0.2,"delay",0.2,"easetype","spring"));	
			iTween.MoveTo(trucks[5].gameObject, iTween.Hash("x",-0.41f,"y",0.44f,"time",0.2,"delay",0.2,"easetype","spring"));	
			iTween.MoveTo(trucks[6].gameObject, iTween.Hash("x",0.19f,"y",0.44f,"time",0.2,"delay",0.2,"easetype","spring"));
			iTween.MoveTo(trucks[7].gameObject, iTween.Hash("x",0.41f,"y",0.34f,"time",0.2,"delay",0.2,"easetype","spring"));
			iTween.MoveTo(trucks[8].gameObject, iTween.Hash("x",0.63f,"y",0.44f,"time",0.2,"delay",0.2,"easetype","spring"));	
			iTween.MoveTo(trucks[9].gameObject, iTween.Hash("x",1.23f,"y",0.44f,"time",0.2,"delay",0.2,"easetype","spring"));	
            break; 
         case 8: 
			iTween.MoveTo(trucks[1].gameObject, iTween.Hash("x",-2.23f,"y",0.44f,"time",0.2,"delay",0.2,"easetype","spring"));
			iTween.MoveTo(trucks[2].gameObject, iTween.Hash("x",-1.63f,"y",0.44f,"time",0.2,"delay",0.2,"easetype","spring"));
			iTween.MoveTo(trucks[3].gameObject, iTween.Hash("x",-1.41f,"y",0.44f,"time",0.2,"delay",0.2,"easetype","spring"));
			iTween.MoveTo(trucks[4].gameObject, iTween.Hash("x",-1.23f,"y",0.44f,"time",0.2,"delay",0.2,"easetype","spring"));	
			iTween.MoveTo(trucks[5].gameObject, iTween.Hash("x",-0.63f,"y",0.44f,"time",0.2,"delay",0.2,"easetype","spring"));	
			iTween.MoveTo(trucks[6].gameObject, iTween.Hash("x",-0.41f,"y",0.44f,"time",0.2,"delay",0.2,"easetype","spring"));
			iTween.MoveTo(trucks[7].gameObject, iTween.Hash("x",0.19f,"y",0.44f,"time",0.2,"delay",0.2,"easetype","spring"));	
			iTween.MoveTo(trucks[8].gameObject, iTween.Hash("x",0.41f,"y",0.34f,"time",0.2,"delay",0.2,"easetype","spring"));	
			iTween.MoveTo(trucks[9].gameObject, iTween.Hash("x",0.63f,"y",0.44f,"time",0.2,"delay",0.2,"easetype","spring"));			 	 
            break; 
         // Truck 9 is centred here with only truck 8 visible on its left, since no truck exists
         // past 9.
         case 9: 
			iTween.MoveTo(trucks[1].gameObject, iTween.Hash("x",-2.43f,"y",0.44f,"time",0.2,"delay",0.2,"easetype","spring"));
			iTween.MoveTo(trucks[2].gameObject, iTween.Hash("x",-2.23f,"y",0.44f,"time",0.2,"delay",0.2,"easetype","spring"));
			iTween.MoveTo(trucks[3].gameObject, iTween.Hash("x",-1.63f,"y",0.44f,"time",0.2,"delay",0.2,"easetype","spring"));
			iTween.MoveTo(trucks[4].gameObject, iTween.Hash("x",-1.41f,"y",0.44f,"time",0.2,"delay",0.2,"easetype","spring"));
			iTween.MoveTo(trucks[5].gameObject, iTween.Hash("x",-1.23f,"y",0.44f,"time",0.2,"delay",0.2,"easetype","spring"));	
			iTween.MoveTo(trucks[6].gameObject, iTween.Hash("x",-0.63f,"y",0.44f,"time",0.2,"delay",0.2,"easetype","spring"));	
			iTween.MoveTo(trucks[7].gameObject, iTween.Hash("x",-0.41f,"y",0.44f,"time",0.2,"delay",0.2,"easetype","spring"));				
			iTween.MoveTo(trucks[8].gameObject, iTween.Hash("x",0.19f,"y",0.44f,"time",0.2,"delay",0.2,"easetype","spring"));	
			iTween.MoveTo(trucks[9].gameObject, iTween.Hash("x",0.41f,"y",0.34f,"time",0.2,"delay",0.2,"easetype","spring"));	
            break; 
         }  	
        // Runs after every layout change so the play button and lock text always match the index
        // just shown.
        CheckLocks();
	}

	/// <summary>
	/// Saves the unlock flag for the selected truck, then reruns CheckIndex so CheckLocks turns the
	/// button into play at once.
	/// </summary>
	void UnlockCurrentTruck(){
		PlayerPrefs.SetString("isUnlockCar"+currentIndex,"true");
		CheckIndex();
	}	
	
	/// <summary>
	/// A stored "true" for the index wins over every rule in ShowLockDetail. For example, truck 2
	/// with "isUnlockCar2" set to "true" shows play straight away.
	/// </summary>
	void CheckLocks(){
		if(PlayerPrefs.GetString("isUnlockCar"+currentIndex)=="true"){
			lockDetail.text=string.Empty;
			playGui.texture=playbGui;
		}else{
			ShowLockDetail();
		}
	}
	
	/// <summary>
	/// Applies the built-in rule per index when no flag is stored. No case exists for 0, so with
	/// the carousel hidden the button and text stay as they were.
	/// </summary>
	void ShowLockDetail(){
			switch (currentIndex) {
         	// Truck 1 always shows play without needing a flag.
         	case 1: 
			lockDetail.text=string.Empty;
			playGui.texture=playbGui;
            break;
         	case 2: 
			// Watch messages use width/18 and the longer level messages width/20, in integer
			// division. On a 1280-wide screen that is 71 versus 64.
			lockDetail.fontSize=Screen.width/18;
			lockDetail.text="Watch Video To Unlock";
			playGui.texture=watchGui;
            break;
         	case 3: 
			lockDetail.fontSize=Screen.width/18;
			lockDetail.text="Watch Video To Unlock";
			playGui.texture=watchGui;
            break;
         	// Truck 4 only leaves this branch once CheckSpecialLock has stored its flag at level
         	// 10.
         	case 4: 
			playGui.texture=lockGui;
			lockDetail.fontSize=Screen.width/20;
			lockDetail.text="Complete 10 Days To Unlock";
            break;
         	// Trucks 5 and 6 are reached through level 10: before the truck 4 flag they are
         	// locked, and after it they need a video.
         	case 5: 
			lockDetail.fontSize=Screen.width/18;			
			if(PlayerPrefs.GetString("isUnlockCar4")=="true"){
				playGui.texture=watchGui;
				lockDetail.text="Watch Video To Unlock";
			}else{
				playGui.texture=lockGui;
				lockDetail.fontSize=Screen.width/20;
				lockDetail.text="Complete 10 Days To Unlock";
			}
            break;
         	case 6: 
			lockDetail.fontSize=Screen.width/18;
			if(PlayerPrefs.GetString("isUnlockCar4")=="true"){
				playGui.texture=watchGui;
				lockDetail.text="Watch Video To Unlock";
			}else{
				lockDetail.fontSize=Screen.width/20;
				playGui.texture=lockGui;
				lockDetail.text="Complete 10 Days To Unlock";
			}
            break;
         	// Truck 7 stays locked here until level 20 sets its flag.
         	case 7: 
			lockDetail.fontSize=Screen.width/20;
			playGui.texture=lockGui;
			lockDetail.text="Complete 20 Days To Unlock";
            break;
			// Trucks 8 and 9 follow the same rule as 5 and 6, but the truck 7 flag decides between
			// lock and watch.
			case 8: 
			lockDetail.fontSize=Screen.width/18;
			if(PlayerPrefs.GetString("isUnlockCar7")=="true"){
				playGui.texture=watchGui;
				lockDetail.text="Watch Video To Unlock";
			}else{
			playGui.texture=lockGui;
			lockDetail.fontSize=Screen.width/20;
			lockDetail.text="Complete 20 Days To Unlock";
			}
            break;
         	case 9: 
			// The watch texture set here is replaced by the lock texture in the else branch, so
			// the final texture still follows the flag.
			lockDetail.fontSize=Screen.width/18;
			playGui.texture=watchGui;
			if(PlayerPrefs.GetString("isUnlockCar7")=="true"){
				lockDetail.text="Watch Video To Unlock";
			}else{
			playGui.texture=lockGui;
			lockDetail.fontSize=Screen.width/20;
			lockDetail.text="Complete 20 Days To Unlock";	
			}
            break;
         	
			}		
	}

	/// <summary>
	/// Fades the title in, returns its scale to zero so only the pixelInset from GuiTextureSizer
	/// sets its size, and slides tap-to-play in to x 0.18.
	/// </summary>
	void TweenMenu(){
		iTween.FadeTo(titleGui.gameObject,iTween.Hash("alpha",1,"time",0.4,"delay",0.1,"easetype","easeOutQuint"));
		iTween.ScaleTo(titleGui.gameObject,iTween.Hash("x",0.0f,"y",0,"time",0.54,"delay",0.1,"easetype","easeOutQuint"));
		iTween.MoveTo(tapToPlayGui.gameObject,iTween.Hash("x",0.18f,"time",0.8,"delay",0.3,"easetype","spring"));
	}
	
	/// <summary>
	/// Undoes TweenMenu: fades the title out, shrinks it with a negative scale, and slides
	/// tap-to-play off to x -1.8.
	/// </summary>
	void DeTweenMenu(){
		iTween.FadeTo(titleGui.gameObject,iTween.Hash("alpha",0,"time",0.2,"delay",0.1,"easetype","easeOutQuint"));
		iTween.ScaleTo(titleGui.gameObject,iTween.Hash("x",-0.5f,"y",-0.2,"time",0.3,"delay",0.1,"easetype","easeOutQuint"));
		iTween.MoveTo(tapToPlayGui.gameObject,iTween.Hash("x",-1.8f,"time",0.2,"delay",0.1,"easetype","spring"));
	}
	
	/// <summary>
	/// Sizes the carousel controls from the 1280 by 800 reference. The play, home and sound buttons
	/// share one size.
	/// </summary>
	void SetSelection(){
		GuiTextureSizer(playGui,253,65);
		GuiTextureSizer(homeGui,253,65);
		GuiTextureSizer(soundGui,253,65);
		GuiTextureSizer(nextGui,59,103);
		GuiTextureSizer(preGui,59,103);
		// Starts at 1, matching CheckIndex, which never moves element 0.
		for (int i = 1; i < trucks.Length; i++) {
		GuiTextureSizer(trucks[i],254,316);
		}
	}
	
	/// <summary>
	/// Selects truck 1 before moving the buttons in, so the first CheckLocks sets the play button
	/// texture before it becomes visible.
	/// </summary>
	void TweenSelection(){
		lockDetail.text=string.Empty;
		currentIndex=1;
		CheckIndex();
		iTween.MoveTo(playGui.gameObject,iTween.Hash("x",0.41,"time",0.2,"delay",0.2,"easetype","spring"));
		iTween.MoveTo(nextGui.gameObject,iTween.Hash("x",0.88,"time",0.2,"delay",0.2,"easetype","spring"));
		iTween.MoveTo(preGui.gameObject,iTween.Hash("x",0.08,"time",0.2,"delay",0.2,"easetype","spring"));	
		iTween.MoveTo(homeGui.gameObject,iTween.Hash("x",0.7,"time",0.2,"delay",0.2,"easetype","spring"));
		iTween.MoveTo(soundGui.gameObject,iTween.Hash("x",0.1,"time",0.2,"delay",0.2,"easetype","spring"));	
	}
	
	/// <summary>
	/// Sets currentIndex to 0, so CheckIndex moves every truck off to the right and the buttons
	/// slide past the screen edges.
	/// </summary>
	void DeTweenSelection(){
		lockDetail.text=string.Empty;
		currentIndex=0;
		CheckIndex();
		iTween.MoveTo(playGui.gameObject,iTween.Hash("x",1.41,"time",0.2,"delay",0.2,"easetype","spring"));
		iTween.MoveTo(nextGui.gameObject,iTween.Hash("x",1.88,"time",0.2,"delay",0.2,"easetype","spring"));
		iTween.MoveTo(preGui.gameObject,iTween.Hash("x",-1.08,"time",0.2,"delay",0.2,"easetype","spring"));	
		iTween.MoveTo(homeGui.gameObject,iTween.Hash("x",1.79,"time",0.2,"delay",0.2,"easetype","spring"));
		iTween.MoveTo(soundGui.gameObject,iTween.Hash("x",-1.1,"time",0.2,"delay",0.2,"easetype","spring"));		
	}
	
	/// <summary>
	/// Gives a texture a pixel size scaled from the 1280 by 800 reference, with its corner at the
	/// transform's position. On a 1920 by 1080 screen, the title's 534 by 147 becomes 1920 ×
	/// 534/1280 = 801 by 1080 × 147/800 ≈ 198.45 pixels.
	/// </summary>
	void GuiTextureSizer (GUITexture guiTexture, float textureWidth, float textureHeight) 			
	{			
			guiTexture.pixelInset= new Rect( 
			0,0,
			Screen.width * (textureWidth / buildTexPageWidth), 
			Screen.height * (textureHeight / buildTexPageHeight));		
	}
}
