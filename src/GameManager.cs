/*
 * Runs one level of a shooting game. On load it places the player and enables the level object for
 * MainMenu.currentlevel, looks up the enemies by tag and sets the enemy total shown on screen.
 * Each frame it counts each newly destroyed enemy once and refreshes the headshot and body
 * counters. When every enemy reference is null it schedules Complete, which pays the reward into
 * PlayerPrefs and records progress. UI buttons go through butonarg, which pauses, resumes or loads
 * scenes through Load and switches ad placements through AdsManager.
 */
using UnityEngine;
using UnityEngine.Advertisements;
using UnityEngine.UI;

public class GameManager : MonoBehaviour
{
   public Transform Player;
	/// <summary>
	/// Set in Start, so it refers to the manager of the level scene that started most recently.
	/// </summary>
	public static GameManager ins;
	public GameObject levelcommpletepanel,loadingpanel,pausepanel,gameplaypanel,enemywavepanel;
	public int panelindex;
	public static bool isLevelSelection;
	public GameObject joystick;
	/// <summary>
	/// Each flag is set once its enemy has been counted, so BodyCount adds every kill only once
	/// although it runs every frame.
	/// </summary>
	private bool body1, body2, body3, body4, body5,body6,body7,body8,body9,body10,body11,body12,body13,body14,body15;
	private bool body1a, body1b,body1c, body1d, body1e;
	/// <summary>
	/// Filled in Start by tag lookup. Unity reports a destroyed object as null, and a tag with no
	/// object in the scene also gives null, so the kill checks treat both as gone.
	/// </summary>
	public GameObject enemy1, enemy2, enemy3, enemy4, enemy5,enemy6,enemy7,enemy8,enemy9,enemy10,enemy11,enemy12,enemy13,enemy14,enemy15;
	public GameObject enemy1a, enemy1b, enemy1c, enemy1d, enemy1e;
	public GameObject[] Level_number;
	public Transform[] Player_postion;
	public Text currentrewartext;
	public int bodyCount;
	public Text totalBodyCount;
	public Text totalBodyCount1;
	public int headShots;
	public Text headShotDisplay;
	public Text headShotDisplay1;
	public AudioSource levelcompletesound,levefailedsound,headshotsound;
	public AudioSource buttonsound;
	public AudioSource warningSound;
	public Text enemyCounttext;
	/// <summary>
	/// Set in Start from the level number and shown each frame. This class never lowers it, and
	/// levels outside 1 to 20 keep the Inspector value.
	/// </summary>
	public int enemycounter;
	public int Finalreward;
	void Start ()
	{
	   // Restores normal time, because pause and level completion set it to 0 and the global time
	   // scale stays at that value across scene loads.
	   Time.timeScale=1;
		
       // currentlevel is 1-based, so level 1 uses index 0. Player_postion and Level_number need at
       // least one entry per level.
       Player.transform.position = Player_postion [MainMenu.currentlevel-1].transform.position;
       Player.transform.rotation = Player_postion [MainMenu.currentlevel-1].transform.rotation;
	
		Level_number [MainMenu.currentlevel - 1].SetActive (true);
		// The static handle points at this instance, so other scripts reach the manager of the
		// scene currently loaded.
		GameManager.ins = this;
		isLevelSelection=false;
		// Starts from zero for each loaded level and rises in BodyCount.
		bodyCount=0;
		enemy1 = GameObject.FindGameObjectWithTag ("Enemy1");
		enemy2 = GameObject.FindGameObjectWithTag ("Enemy2");
		enemy3 = GameObject.FindGameObjectWithTag ("Enemy3");
		enemy4 = GameObject.FindGameObjectWithTag ("Enemy4");
		enemy5 = GameObject.FindGameObjectWithTag ("Enemy5");
		enemy6 = GameObject.FindGameObjectWithTag ("Enemy6");
		enemy7 = GameObject.FindGameObjectWithTag ("Enemy7");
		enemy8 = GameObject.FindGameObjectWithTag ("Enemy8");
		enemy9 = GameObject.FindGameObjectWithTag ("Enemy9");
		enemy10 = GameObject.FindGameObjectWithTag ("Enemy10");
		enemy11 = GameObject.FindGameObjectWithTag ("Enemy11");
		enemy12 = GameObject.FindGameObjectWithTag ("Enemy12");
		enemy13 = GameObject.FindGameObjectWithTag ("Enemy13");
		enemy14 = GameObject.FindGameObjectWithTag ("Enemy14");
		enemy15 = GameObject.FindGameObjectWithTag ("Enemy15");


		enemy1a = GameObject.FindGameObjectWithTag ("Enemy1a");
		enemy1b = GameObject.FindGameObjectWithTag ("Enemy1b");
		enemy1c = GameObject.FindGameObjectWithTag ("Enemy1c");
		enemy1d = GameObject.FindGameObjectWithTag ("Enemy1d");
		enemy1e = GameObject.FindGameObjectWithTag ("Enemy1e");

		// These totals match how many enemies BodyCount checks for each level. For example, levels
		// 3 and 4 set 5, for enemy1 to enemy3 plus enemy1a and enemy1b. Each print shows the value
		// before it is replaced.
		if (MainMenu.currentlevel == 1 || MainMenu.currentlevel == 2) {
			print (enemycounter);
		enemycounter=3;
		}
		if (MainMenu.currentlevel == 3 || MainMenu.currentlevel == 4) {
			print (enemycounter);
			enemycounter=5;
		}
		if (MainMenu.currentlevel == 5) {
			print (enemycounter);
			enemycounter=6;
		}
		if (MainMenu.currentlevel == 6 || MainMenu.currentlevel == 7) {
			print( enemycounter);
			enemycounter=8;
		}
		if (MainMenu.currentlevel == 8 || MainMenu.currentlevel == 9|| MainMenu.currentlevel == 10) {
			print (enemycounter);
			enemycounter=9;
		}
		if (MainMenu.currentlevel==11 || MainMenu.currentlevel== 12|| MainMenu.currentlevel == 13 || MainMenu.currentlevel == 14) {
			print (enemycounter);
			enemycounter=10;
		}
		if (MainMenu.currentlevel == 15 || MainMenu.currentlevel == 16 || MainMenu.currentlevel == 17 || MainMenu.currentlevel == 18) {
			print (enemycounter);
			enemycounter=12;
		}
		if (MainMenu.currentlevel == 19 || MainMenu.currentlevel == 20) {
			print (enemycounter);
			enemycounter=15;
		}


		// Switches to the gameplay ad layout: the banner goes to the top and the large native ad
		// is removed. Resume and Restart use the same sequence.
		AdsManager.Instance.HideBanner();
		AdsManager.Instance.Nativealargedestroy();
		AdsManager.Instance.ShowBannerAtTop();

		
	}

	void Update ()
	{
	
		// Uses Unity's null check, which is true once an object is destroyed or was never found.
		// All twenty references are tested whatever the level, so a level completes only when no
		// tag matches a live object.
		if(enemy1==null && enemy2==null  && enemy3==null && enemy4==null && enemy5==null && enemy6==null &&enemy7==null &&enemy8==null &&enemy9==null &&enemy10 == null &&enemy11 == null&&
			enemy12==null && enemy13 == null && enemy14 == null && enemy15 == null && enemy1a==null && enemy1b == null && enemy1c == null && enemy1d == null &&enemy1e
			== null )

		{
			// This call repeats every frame while all enemies are gone. Complete checks whether
			// the panel is already active, so the reward is paid once.
			Invoke ("Complete", 0.5f);
		}
		BodyCount();
		DisplayCount();
		enemyCounttext.text = enemycounter.ToString();
	}
	void DisplayCount()
	{
		// Recomputed each frame from static counters on the two shooting scripts rather than
		// accumulated here.
		headShots = Raycast_Shooting.finalCount + SniperShooting.finalCount;
		headShotDisplay.text = headShots.ToString();
		headShotDisplay1.text = headShots.ToString();
		
	}
	/// <summary>
	/// Receives a button name. Each name is compared separately, so an unknown name does nothing.
	/// </summary>
	public void butonarg(string btnname)
	{


		if (btnname == "Pause") {
			buttonsound.Play ();
			// A time scale of zero freezes scaled-time movement and Invoke timers until Resume
			// sets it back to 1.
			Time.timeScale = 0f;
			pausepanel.SetActive (true);
			gameplaypanel.SetActive (false);

			AdsManager.Instance.HideBanner();
			AdsManager.Instance.ShowBannerAtTopLeft();
			AdsManager.Instance.nativeaddLarge();
			AdsManager.Instance.PauseAd_Unity_Heyzapp_admob_applovin_Startapp();
		}
		if (btnname == "Resume") {
			Time.timeScale = 1;
			buttonsound.Play ();
			gameplaypanel.SetActive (true);
			pausepanel.SetActive (false);
			AdsManager.Instance.HideBanner();
			AdsManager.Instance.Nativealargedestroy();
			AdsManager.Instance.ShowBannerAtTop();

		}
		if (btnname == "Mainmenu") {
			buttonsound.Play ();
			// Set back to 1 before scheduling, because Invoke counts scaled time and would not
			// fire while paused.
			Time.timeScale = 1f;
			// panelindex is the build index passed to Load. Mainmenu and Next load index 1, and
			// Restart loads index 2.
			panelindex = 1;
			loadingpanel.SetActive (true);
			Invoke ("Load", 3f);

			AdsManager.Instance.ShowBannerAtTopLeft();
			AdsManager.Instance.nativeaddLarge();
			AdsManager.Instance.ShowInterstitial();

		}
		if(btnname == "Restart")
		{
			Debug.Log ("Restart button");
			buttonsound.Play ();
			Time.timeScale = 1f;
			panelindex = 2;
			// Loads at once, unlike Mainmenu, and the ad calls below still run in this call after
			// Load returns.
			Load ();

			AdsManager.Instance.HideBanner();
			AdsManager.Instance.Nativealargedestroy();
			AdsManager.Instance.ShowBannerAtTop();
		}
		if (btnname == "Next") {


			// A static flag that stays true across the scene change. Start sets it back to false.
			isLevelSelection=true;
			buttonsound.Play ();
			Time.timeScale = 1f;
			panelindex = 1;
			Load ();


			AdsManager.Instance.HideBanner();
			AdsManager.Instance.ShowBannerAtTopLeft();

		}
		
		
	}
	void Load()
	{
		// Loads the scene whose build index is in panelindex, so every caller sets panelindex
		// first.
		Application.LoadLevel(panelindex);
	}



	void Complete()
	{   
		// Makes the repeated invokes from Update harmless: the payout, the save and the ads run
		// only the first time the panel is shown.
		if (!levelcommpletepanel.activeSelf) {
			levelcompletesound.Play ();
			// Freezes play behind the completion panel. The next button press sets the time scale
			// back to 1.
			Time.timeScale = 0f;
			levelcommpletepanel.SetActive (true);
			gameplaypanel.SetActive (false);

			
            // For example, currentCash 500 with 3 headshots gives 500 + 30 = 530.
            Finalreward = MainMenu.currentCash + headShots * 10 ;
			currentrewartext.text = Finalreward.ToString ();


			// The reward shown, headshot bonus included, is what goes into saved Coins.
			PlayerPrefs.SetInt ("Coins", PlayerPrefs.GetInt ("Coins") + Finalreward);

			// Keeps the highest level completed. GetInt returns 0 when the key is missing, so the
			// first completed level is saved.
			if (MainMenu.currentlevel >= PlayerPrefs.GetInt ("Levels")) {

				PlayerPrefs.SetInt ("Levels", MainMenu.currentlevel);
				
			}


			AdsManager.Instance.ShowBannerAtTopLeft();
			AdsManager.Instance.nativeaddLarge();
			AdsManager.Instance.CompleteAd_Unity_Admob_Applovin_StartAppIntertitial();

		}
		// Runs on every call, outside the guard above.
		MainMenu.instance.loadingPanel.SetActive(false);	
		
		

	}

	void BodyCount ()
	{
		// The level ranges match those in Start. Each range checks only the enemies its levels
		// use. An enemy's count rises once: when its reference first turns null while its flag is
		// still false.
		if (MainMenu.currentlevel < 3) {
			if (enemy1 == null && body1 ==false) {
				bodyCount++;
				body1 = true;
			}
			if (enemy2 == null && body2 ==false) {
				bodyCount++;
				body2 = true;
			}
			if (enemy3 == null && body3 ==false) {
				bodyCount++;
				body3 = true;
			}


		}
	
		else if(MainMenu.currentlevel>2 && MainMenu.currentlevel<5)
		{
			
			
			if (enemy1 == null && body1 ==false) {
				bodyCount++;
				body1 = true;
			}
			if (enemy2 == null && body2 == false ) {
				bodyCount++;
				body2 = true;
			}
			if (enemy3 == null && body3 == false ) {
				bodyCount++;
				body3 = true;
			}

			// Levels 3 and 4 add enemy1a and enemy1b to the first three, five in all.
			if (enemy1a == null && body1a == false) {
				bodyCount++;
				body1a = true;
			}
			if (enemy1b == null && body1b == false) {
				bodyCount++;
				body1b = true;
			}

		}
		else if (MainMenu.currentlevel == 5 ) {
			
			
			if (enemy1 == null && body1 == false) {
				bodyCount++;
				body1 = true;
			}
			if (enemy2 == null && body2 == false) {
				bodyCount++;
				body2 = true;
			}
			if (enemy3 == null && body3 == false ) {
				bodyCount++;
				body3 = true;
			}
			
			if (enemy4 == null && body4 == false) {
				bodyCount++;
				body4 = true;
			}
			if (enemy5 == null && body5 == false) {
				bodyCount++;
				body5 = true;
			}

			if (enemy6 == null && body6 == false) {
				bodyCount++;
				body6 = true;
			}
			

		}
		else if(MainMenu.currentlevel>5 && MainMenu.currentlevel<8)
		{
			
			
			
			if (enemy1 == null && body1 == false ) {
				bodyCount++;
				body1 = true;
			}
			if (enemy2 == null && body2 == false ) {
				bodyCount++;
				body2 = true;
			}
			if (enemy3 == null && body3 == false ) {
				bodyCount++;
				body3 = true;
			}
			
			if (enemy4 == null && body4 == false ) {
				bodyCount++;
				body4 = true;
			}
			if (enemy5 == null && body5 == false ) {
				bodyCount++;
				body5 = true;
			}
			
			if (enemy6 == null && body6 == false ) {
				bodyCount++;
				body6 = true;
			}
			
			// Levels 6 and 7 use enemy1c and enemy1d beside enemy1 to enemy6, eight in all.
			if (enemy1c == null && body1c == false) {
				bodyCount++;
				body1c = true;
			}
			if (enemy1d == null && body1d == false) {
				bodyCount++;
				body1d = true;
			}
		
		}
		else if(MainMenu.currentlevel>7 && MainMenu.currentlevel<11)
		{
			
			
			
			if (enemy1 == null && body1 == false ) {
				bodyCount++;
				body1 = true;
			}
			if (enemy2 == null && body2 == false ) {
				bodyCount++;
				body2 = true;
			}
			if (enemy3 == null && body3 == false ) {
				bodyCount++;
				body3 = true;
			}
			
			if (enemy4 == null && body4 == false ) {
				bodyCount++;
				body4 = true;
			}
			if (enemy5 == null && body5 == false ) {
				bodyCount++;
				body5 = true;
			}
			
			if (enemy6 == null && body6 == false ) {
				bodyCount++;
				body6 = true;
			}
			
			if (enemy7 == null && body7 == false ) {
				bodyCount++;
				body7 = true;
			}
			if (enemy8 == null && body8 == false ) {
				bodyCount++;
				body8 = true;
			}
			
			if (enemy9 == null && body9 == false ) {
				bodyCount++;
				body9 = true;
			}
			
			
		}
		else if(MainMenu.currentlevel>10 && MainMenu.currentlevel<15)
		{
			
			
			
			if (enemy1 == null && body1 == false ) {
				bodyCount++;
				body1 = true;
			}
			if (enemy2 == null && body2 == false ) {
				bodyCount++;
				body2 = true;
			}
			if (enemy3 == null && body3 == false ) {
				bodyCount++;
				body3 = true;
			}
			
			if (enemy4 == null && body4 == false ) {
				bodyCount++;
				body4 = true;
			}
			if (enemy5 == null && body5 == false ) {
				bodyCount++;
				body5 = true;
			}
			
			if (enemy6 == null && body6 == false ) {
				bodyCount++;
				body6 = true;
			}
			
			if (enemy7 == null && body7 == false ) {
				bodyCount++;
				body7 = true;
			}
			if (enemy8 == null && body8 == false ) {
				bodyCount++;
				body8 = true;
			}
			
			if (enemy9 == null && body9 == false ) {
				bodyCount++;
				body9 = true;
			}
			
			
			// Levels 11 to 14 add enemy1e to the first nine, ten in all.
			if (enemy1e == null && body1e == false) {
				bodyCount++;
				body1e = true;
			}
			

		}
		else if(MainMenu.currentlevel>14 && MainMenu.currentlevel<19)
		{
			
			
			
			if (enemy1 == null && body1 == false ) {
				bodyCount++;
				body1 = true;
			}
			if (enemy2 == null && body2 == false ) {
				bodyCount++;
				body2 = true;
			}
			if (enemy3 == null && body3 == false ) {
				bodyCount++;
				body3 = true;
			}
			
			if (enemy4 == null && body4 == false ) {
				bodyCount++;
				body4 = true;
			}
			if (enemy5 == null && body5 == false ) {
				bodyCount++;
				body5 = true;
			}
			
			if (enemy6 == null && body6 == false ) {
				bodyCount++;
				body6 = true;
			}
			
			if (enemy7 == null && body7 == false ) {
				bodyCount++;
				body7 = true;
			}
			if (enemy8 == null && body8 == false ) {
				bodyCount++;
				body8 = true;
			}
			
			if (enemy9 == null && body9 == false ) {
				bodyCount++;
				body9 = true;
			}
			if (enemy10 == null && body10 == false ) {
				bodyCount++;
				body10 = true;
			}
			if (enemy11 == null && body11 == false ) {
				bodyCount++;
				body11 = true;
			}
			if (enemy12 == null && body12 == false ) {
				bodyCount++;
				body12 = true;
			}
			
		}
		else if(MainMenu.currentlevel>18 && MainMenu.currentlevel<21)
		{
			
			
			
			// Levels 19 and 20 check all fifteen numbered enemies, matching the total of 15 set in
			// Start.
			if (enemy1 == null && body1 == false ) {
				bodyCount++;
				body1 = true;
			}
			if (enemy2 == null && body2 == false ) {
				bodyCount++;
				body2 = true;
			}
			if (enemy3 == null && body3 == false ) {
				bodyCount++;
				body3 = true;
			}
			
			if (enemy4 == null && body4 == false ) {
				bodyCount++;
				body4 = true;
			}
			if (enemy5 == null && body5 == false ) {
				bodyCount++;
				body5 = true;
			}
			
			if (enemy6 == null && body6 == false ) {
				bodyCount++;
				body6 = true;
			}
			
			if (enemy7 == null && body7 == false ) {
				bodyCount++;
				body7 = true;
			}
			if (enemy8 == null && body8 == false ) {
				bodyCount++;
				body8 = true;
			}
			
			if (enemy9 == null && body9 == false ) {
				bodyCount++;
				body9 = true;
			}
			if (enemy10 == null && body10 == false ) {
				bodyCount++;
				body10 = true;
			}
			if (enemy11 == null && body11 == false ) {
				bodyCount++;
				body11 = true;
			}
			if (enemy12 == null && body12 == false ) {
				bodyCount++;
				body12 = true;
			}
			if (enemy13 == null && body13 == false ) {
				bodyCount++;
				body13 = true;
			}
			if (enemy14 == null && body14 == false ) {
				bodyCount++;
				body14 = true;
			}
			if (enemy15 == null && body15 == false ) {
				bodyCount++;
				body15 = true;
			}
			
		}
		
		// Both text fields get the same total each frame, even when no level range matched.
		totalBodyCount.text = bodyCount.ToString ();
		totalBodyCount1.text = bodyCount.ToString ();
	}
}
