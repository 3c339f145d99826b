/*
 * Shows one of two weapon setups at a time, each a weapon object with its own shoot button,
 * interface and reload control, and lets a single call swap between them. Start picks the first
 * setup for rifle codes 1 to 4, and the second, which also shows the scope button, for any other
 * code.
 */
using UnityEngine;

public class Switch_Weapon : MonoBehaviour {
	public GameObject weapon1;
	public GameObject weapon2;
	public GameObject scopeButton;
	public GameObject shootButton1;
	public GameObject shootButton2;
	public GameObject interface1;
	public GameObject interface2;
	public GameObject reload1;
	public GameObject reload2;
	/// <summary>
	/// Static copy of MainMenu.rifle_code, taken in Start.
	/// </summary>
	public static int num;
	/// <summary>
	/// True while weapon1 is shown, so the next SwitchWeapon call shows weapon2; each call flips it.
	/// </summary>
	private bool weapon1Shown;
	// Use this for initialization
	void Start () {
		weapon1Shown = true;
		num = MainMenu.rifle_code;
		// Any code outside 1 to 4, including 0, selects the second setup and clears weapon1Shown,
		// so the first switch goes back to weapon1.
		if (num == 1 || num == 2 || num == 3 || num == 4) {
			weapon1.SetActive (true);
			weapon2.SetActive (false);
			scopeButton.SetActive (false);
			shootButton1.SetActive (true);
			shootButton2.SetActive (false);
			interface1.SetActive (true);
			interface2.SetActive (false);
			reload1.SetActive (true);
			reload2.SetActive (false);
		}
		else {
			weapon1Shown = false;
			weapon1.SetActive (false);
			weapon2.SetActive (true);
			scopeButton.SetActive (true);
			shootButton1.SetActive (false);
			shootButton2.SetActive (true);
			interface1.SetActive (false);
			interface2.SetActive (true);
			reload1.SetActive (false);
			reload2.SetActive (true);
		}
	}
	
	// Update is called once per frame
	void Update () {
	
	}
	/// <summary>
	/// Toggles all nine objects together so the shown weapon's button, interface and reload control
	/// always match it.
	/// </summary>
	public void SwitchWeapon() {
		if (weapon1Shown) {
			weapon1.SetActive (false);
			weapon2.SetActive (true);
			scopeButton.SetActive (true);
			weapon1Shown = false;
			shootButton1.SetActive (false);
			shootButton2.SetActive (true);
			interface1.SetActive (false);
			interface2.SetActive (true);
			reload1.SetActive (false);
			reload2.SetActive (true);
		}
		else  {
			weapon1.SetActive (true);
			weapon2.SetActive (false);
			scopeButton.SetActive (false);
			weapon1Shown = true;
			shootButton1.SetActive (true);
			shootButton2.SetActive (false);
			interface1.SetActive (true);
			interface2.SetActive (false);
			reload1.SetActive (true);
			reload2.SetActive (false);
		}
	}
}
