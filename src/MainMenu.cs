/*
 * Runs the main menu scene. Clicks arrive as strings in butonsarg, which switches panels, previews
 * one of four rifles, and buys or selects rifles through PlayerPrefs. Start first restores saved
 * state: the owned and selected rifle, the unlocked level buttons and the sound sprite. Ownership
 * is stored under "Rifel" plus an index (1 means owned), the selected rifle under "Rifel", coins
 * under "Coins" and progress under "Levels". Static fields such as rifle_code, currentriffle,
 * currentlevel and currentCash carry these choices on, and levelSelect loads the gameplay scene
 * five seconds after a level is chosen.
 */
using UnityEngine;
using UnityEngine.UI;

public class MainMenu : MonoBehaviour {
    /// <summary>
    /// Assigned in Start, so it is null until this component has started.
    /// </summary>
    public static MainMenu instance = null;
    public GameObject buybtn, selectbtn;
    public GameObject mainMenuPanel , quitPanel ,levelSelectionPanel,loadingPanel,dealpanel;
	public ScrollRect levelChange;
	public static int currentriffle;
	public GameObject weaponSelectionPanel  ,rifleSelectionPanel, riflesAnimation;
	public static int  Riffelindex;
	public GameObject 	rifle1,rifle2,rifle3,rifle4; 
	public static int rifle_code;
	public Text totalcoins;

	public static int currentlevel = 1;
    public GameObject[] levels;
	// Use this for initialization
	void Start () 
	{

		instance = this;

        // The first rifle is marked owned on every start, so index 0 can always be selected
        // without buying it.
        PlayerPrefs.SetInt("Rifel0",1);
		// The saved selection reads as 0 when it was never set, and Rifel0 was just set to 1, so
		// the owned branch runs on a first launch.
		Riffelindex = PlayerPrefs.GetInt ("Rifel");
		if (PlayerPrefs.GetInt ("Rifel" + Riffelindex) == 1) {
			buybtn.SetActive (false);
			selectbtn.SetActive (true);
			
			// Hides lock images from child 0 up to the selected index, inclusive. For example, a
			// saved index of 2 hides children 0, 1 and 2.
			for (int i= 0; i <= PlayerPrefs.GetInt ("Rifel", Riffelindex); i++) {
				lockedimg.transform.GetChild (i).gameObject.SetActive (false);
			}
	
		
		}


        
		// Progress sets the scroll position as a fraction of 20. For example, a saved value of 10
		// gives 10 / 20f = 0.5.
		levelChange.horizontalNormalizedPosition = PlayerPrefs.GetInt("Levels") / 20f;
		// The loop is inclusive: a saved value of 3 enables levels[0] to levels[3]. It stops at the
		// last level button, so all of them are open once the last level is done.
		for (int i= 0; i <= PlayerPrefs.GetInt("Levels") && i < levels.Length; i++) {
			levels [i].GetComponent<Button> ().interactable = true;
		}

		// When this flag is set, the menu opens straight on level selection instead of the main
		// panel.
		if (GameManager.isLevelSelection) {
			levelSelectionPanel.SetActive (true);
			mainMenuPanel.SetActive (false);
		} 
		// Shows Sound[0] while sound is on (flag false) and Sound[1] while muted.
		soundButton.GetComponent<Button> ().image.sprite = (sounOnOff == false) ? Sound [0] : Sound [1];

        AdsManager.Instance.HideBanner();
        AdsManager.Instance.Nativealargedestroy();
        AdsManager.Instance.ShowBannerAtTopLeft();

    
    }
    /// <summary>
    /// Cash reward per level, indexed by level number minus one in levelSelect.
    /// </summary>
    public int[] Cash;
    
    // Update is called once per frame
    void Update () {

		// Rewritten every frame, so a purchase shows in the coin text at once.
		totalcoins.text = PlayerPrefs.GetInt ("Coins").ToString ();
	}
	public static int currentCash ;
	public GameObject lockedimg;
	/// <summary>
	/// Handles every menu button by its name. The checks before "Select" are separate ifs, while
	/// those from "Select" on form one else-if chain, so at most one of them runs per call.
	/// </summary>
	public void butonsarg(string btnname)
	{
		if (btnname == "Play") {
			buttonsound.Play ();
			mainMenuPanel.SetActive (false);
			weaponSelectionPanel.SetActive (true);
            AdsManager.Instance.ShowBannerAtTopLeft();
        }
		
		if (btnname == "Rifle") {
			buttonsound.Play ();
			weaponSelectionPanel.SetActive (false);
			rifleSelectionPanel.SetActive (true);
            AdsManager.Instance.ShowBannerAtTopLeft();
        }
		if (btnname == "Sniper") {
			buttonsound.Play ();
			weaponSelectionPanel.SetActive (false);

            levelSelectionPanel.SetActive (true);
		}

		if (btnname == "Rifle1") {
			buttonsound.Play ();

			riflesAnimation.SetActive (true);
			rifle1.SetActive (true);
			rifle2.SetActive (false);
			rifle3.SetActive (false);
			rifle4.SetActive (false);
			// The first rifle costs 0 and uses index 0, which Start always marks as owned, so Buy
			// stays hidden here.
			rifle_code = 1;
			G_amount = 0;
			gunamount.text = G_amount.ToString ();
			Riffelindex = 0;
			buybtn.SetActive (false);
			selectbtn.SetActive (true);


			// gunDetail children line up with rifle indices 0 to 3, and only the previewed rifle's
			// detail stays visible.
			gunDetail.transform.GetChild (0).gameObject.SetActive (true);
			gunDetail.transform.GetChild (1).gameObject.SetActive (false);
			gunDetail.transform.GetChild (2).gameObject.SetActive (false);
			gunDetail.transform.GetChild (3).gameObject.SetActive (false);
		} 

		if (btnname == "Rifle2") {
			buttonsound.Play ();
		
			rifle2.SetActive (true);
			rifle1.SetActive (false);
			rifle3.SetActive (false);
			rifle4.SetActive (false);
			rifle_code = 2;
			// The shown price matches the Buy check below, where index 1 times 1000 gives 1000.
			G_amount  = 1000;
			gunamount.text = G_amount.ToString ();
			Riffelindex = 1;
			// An owned rifle shows Select, and any other rifle shows Buy.
			if (PlayerPrefs.GetInt ("Rifel" + Riffelindex) == 1) {
				buybtn.SetActive (false);
				selectbtn.SetActive (true);
			} else {
				selectbtn.SetActive (false);
				buybtn.SetActive (true);


			}


			gunDetail.transform.GetChild (Riffelindex).gameObject.SetActive (true);
			gunDetail.transform.GetChild (0).gameObject.SetActive (false);
			gunDetail.transform.GetChild (2).gameObject.SetActive (false);
			gunDetail.transform.GetChild (3).gameObject.SetActive (false);
		}

		if (btnname == "Rifle3") {
			buttonsound.Play ();

			rifle3.SetActive (true);
			rifle1.SetActive (false);
			rifle2.SetActive (false);
			rifle4.SetActive (false);
			rifle_code = 3;
			G_amount = 2000;
			gunamount.text = G_amount.ToString ();
			Riffelindex = 2;
			if (PlayerPrefs.GetInt ("Rifel" + Riffelindex) == 1) {
				buybtn.SetActive (false);
				selectbtn.SetActive (true);
			} else {
				selectbtn.SetActive (false);
				buybtn.SetActive (true);
			}


			gunDetail.transform.GetChild (Riffelindex).gameObject.SetActive (true);
			gunDetail.transform.GetChild (0).gameObject.SetActive (false);
			gunDetail.transform.GetChild (1).gameObject.SetActive (false);
			gunDetail.transform.GetChild (3).gameObject.SetActive (false);
		}

		if (btnname == "Rifle4") {
			buttonsound.Play ();

			rifle4.SetActive (true);
			rifle1.SetActive (false);
			rifle2.SetActive (false);
			rifle3.SetActive (false);
			rifle_code = 4;
			G_amount = 3000;
			gunamount.text = G_amount.ToString ();
			Riffelindex = 3;
			if (PlayerPrefs.GetInt ("Rifel" + Riffelindex) == 1) {
				buybtn.SetActive (false);
				selectbtn.SetActive (true);
			} else {
				selectbtn.SetActive (false);
				buybtn.SetActive (true);
			}


			gunDetail.transform.GetChild (Riffelindex).gameObject.SetActive (true);
			gunDetail.transform.GetChild (0).gameObject.SetActive (false);
			gunDetail.transform.GetChild (1).gameObject.SetActive (false);
			gunDetail.transform.GetChild (2).gameObject.SetActive (false);
		}

		if (btnname == "Sniper") {
			buttonsound.Play ();
			
			// Sets rifle_code to 5, after the codes 1 to 4 used by the four rifle buttons.
			rifle_code = 5;
	
		
		}




		if (btnname == "soundOnOff") {
			// The flag is true while muted, and AudioListener.pause keeps all audio silent for as
			// long as it is true.
			sounOnOff = !sounOnOff;
			soundButton.GetComponent<Button> ().image.sprite = (sounOnOff == false) ? Sound [0] : Sound [1];
			if (sounOnOff == true) {
				AudioListener.pause = true;
			} else {
				AudioListener.pause = false;
			}
		} 


		if (btnname == "Select") {
			weaponSelectionPanel.SetActive (false);
			rifleSelectionPanel.SetActive (false);
			levelSelectionPanel.SetActive (true);
			// The choice is kept in the static field for this session and in "Rifel" for the next
			// Start.
			currentriffle = Riffelindex;
			PlayerPrefs.SetInt ("Rifel",Riffelindex);
            AdsManager.Instance.ShowBannerAtTopLeft();
        } 
		else if (btnname == "Buy") {
			// The price is the index times 1000. For example, rifle 4 (index 3) needs at least
			// 3000 coins, matching its G_amount.
			if (PlayerPrefs.GetInt ("Coins") >= Riffelindex * 1000) {
	
				// A purchase marks the rifle owned, deducts its price, saves it as selected and
				// removes its lock image.
				PlayerPrefs.SetInt ("Rifel" + Riffelindex, 1);
				PlayerPrefs.SetInt ("Coins",PlayerPrefs.GetInt("Coins") - Riffelindex * 1000  );
				selectbtn.SetActive (true);
				buybtn.SetActive (false);
				PlayerPrefs.SetInt ("Rifel", Riffelindex);
				lockedimg.transform.GetChild (Riffelindex).gameObject.SetActive (false);
			} else {
				// With too few coins the deal panel opens, and "Dealback" later returns to rifle
				// selection.
				dealpanel.SetActive (true);
				weaponSelectionPanel.SetActive (false);
				rifleSelectionPanel.SetActive (false);
                AdsManager.Instance.ShowBannerAtTopLeft();
            }

		} else if (btnname == "Dealback") {
			buttonsound.Play ();
			dealpanel.SetActive (false);
			rifleSelectionPanel.SetActive (true);
            AdsManager.Instance.ShowBannerAtTopLeft();
        }


        else if (btnname == "Quit")
        {
            buttonsound.Play();
            quitPanel.SetActive(true);
            mainMenuPanel.SetActive(false);
            AdsManager.Instance.ShowBannerAtTopLeft();
             AdsManager.Instance.nativeaddLarge(); 
             AdsManager.Instance.ShowAppLovin();


         }
        else if (btnname == "Yes")
        {
            Application.Quit();
        }
        else if (btnname == "No")
        {
            quitPanel.SetActive(false);
            mainMenuPanel.SetActive(true);
            AdsManager.Instance.ShowBannerAtTopLeft();
             AdsManager.Instance.Nativealargedestroy(); 
        }

        else if (btnname == "Back")
        {
            buttonsound.Play();
            mainMenuPanel.SetActive(true);
            weaponSelectionPanel.SetActive(false);
            AdsManager.Instance.ShowBannerAtTopLeft();   
        }
        else if (btnname == "Back1")
        {
            buttonsound.Play();
            rifleSelectionPanel.SetActive(false);
            weaponSelectionPanel.SetActive(true);
			// Clears the rifle preview so that reopening rifle selection starts with no rifle
			// shown.
			rifle1.SetActive (false);
			rifle2.SetActive (false);
			rifle3.SetActive (false);
			rifle4.SetActive (false);
            AdsManager.Instance.ShowBannerAtTopLeft();
        }
        else if (btnname == "Back2")
        {
            buttonsound.Play();
            levelSelectionPanel.SetActive(false);
            weaponSelectionPanel.SetActive(true);
			rifle1.SetActive (false);
			rifle2.SetActive (false);
			rifle3.SetActive (false);
			rifle4.SetActive (false);
            AdsManager.Instance.ShowBannerAtTopLeft();
            AdsManager.Instance.ShowAppLovin();
        }

        else if (btnname == "RateUs")
        {
            Application.OpenURL("https://play.google.com/store/apps/details?id=com.soldavia.mount.snipersstrike");
        }

    }
	void Load()
	{
		// Loads the scene by its name, so a scene called "Gameplay" has to be in the build.
		Application.LoadLevel ("Gameplay");
        
    }
	public void levelSelect(int levelNumber)
    {
        // levelNumber is 1-based, so level 3 reads Cash[2]. A value of 0 would read index -1 and
        // throw.
        currentlevel = levelNumber;
        currentCash = Cash[currentlevel-1];
        loadingPanel.SetActive(true);
		// Invoke finds Load by its name and calls it after five seconds while the loading panel is
		// shown, so renaming Load stops the scene from loading.
		Invoke ("Load",5f);
        AdsManager.Instance.ShowInterstitial();
        AdsManager.Instance.ShowBannerAtTopLeft();
         AdsManager.Instance.nativeaddLarge(); 

    }
	public static bool sounOnOff;
	public GameObject soundButton;
	public Sprite[] Sound;
	public Text gunamount;

	public AudioSource buttonsound;
	public int G_amount ;
	public GameObject gunDetail;
}
