/*
 * Sets up the chosen weapon at scene start from MainMenu.rifle_code. Codes 1 to 4 activate one of
 * the four weapons and give Raycast_Shooting a damage of 8, 10, 12 or 13. Code 5 activates weapon5
 * and sets SniperShooting damage to 15. Any other code changes nothing.
 */
using UnityEngine;

public class Rifle_Switch : MonoBehaviour
{
	public GameObject weapon1;
	public GameObject weapon2;
	public GameObject weapon3;
	public GameObject weapon4;
	public GameObject weapon5;

	public int num;

	public static Rifle_Switch instance;

	void Start()
	{
		instance = this;

		num = MainMenu.rifle_code;

		if (num == 1)
		{
			weapon1.SetActive(true);
			weapon2.SetActive(false);
			weapon3.SetActive(false);
			weapon4.SetActive(false);
			// Raycast_Shooting.Start must already have run, because it publishes instance and
			// resets gunDamage to 0.
			Raycast_Shooting.instance.gunDamage = 8;
		}

		else if (num == 2)
		{
			weapon1.SetActive(false);
			weapon2.SetActive(true);
			weapon3.SetActive(false);
			weapon4.SetActive(false);
			Raycast_Shooting.instance.gunDamage = 10;
		}

		else if (num == 3)
		{
			weapon1.SetActive(false);
			weapon2.SetActive(false);
			weapon3.SetActive(true);
			weapon4.SetActive(false);
			Raycast_Shooting.instance.gunDamage = 12;
		}

		else if (num == 4)
		{
			weapon1.SetActive(false);
			weapon2.SetActive(false);
			weapon3.SetActive(false);
			weapon4.SetActive(true);
			Raycast_Shooting.instance.gunDamage = 13;
		}

		else if(num == 5)
		{
			weapon1.SetActive(false);
			weapon2.SetActive(false);
			weapon3.SetActive(false);
			weapon4.SetActive(false);
			weapon5.SetActive(true);
			SniperShooting.instance.gunDamage = 15;
		}
	}
}
