/*
 * Fires a hitscan shot from the centre of the parent camera's view and turns what it hits into
 * damage, headshot counts, civilian damage and physics force, then tracks chamber and reserve
 * ammunition. FiringMethod and Reload are public entry points called from elsewhere, and Update
 * only mirrors the two ammo floats into UI text each frame. Damage is routed by the hit collider's
 * tag to the static instance of one of the Health_AI classes, not to a component on the hit
 * object. Headshots are counted once per tag, with the set of counted tags chosen by
 * MainMenu.currentlevel, and the total is published through the static finalCount.
 */
using UnityEngine;
using UnityEngine.UI;
public class SniperShooting : MonoBehaviour {
	/// <summary>
	/// Applied to Body-tagged enemies and to civilians; every Head tag ignores it and deals 20.
	/// </summary>
	public int gunDamage;
	/// <summary>
	/// Seconds added to Time.time to give nextFire on each FiringMethod call, including calls made
	/// with an empty chamber.
	/// </summary>
	public float fireRate=1f;		
	/// <summary>
	/// Maximum ray length in world units; colliders beyond it count as a miss and play no sound.
	/// </summary>
	public float weaponRange=50f;			
	/// <summary>
	/// Scale of the force pushed into a hit rigidbody along the reverse of the surface normal.
	/// </summary>
	public float hitForce=100f;
	public Transform gunEnd;
	private Camera fpsCam;
	/// <summary>
	/// Written by FiringMethod; nothing in this class reads it, so any rate limit depends on code
	/// that does.
	/// </summary>
	public float nextFire;
	public Text bulletCount;
	public Text totalBulletCount;
	/// <summary>
	/// Rounds chambered; FiringMethod needs it above 0 and subtracts 1 per shot, and Reload refills
	/// it up to magazineSize.
	/// </summary>
	public float currentBullets=1f;
	/// <summary>
	/// Reserve rounds that Reload moves into the chamber; shown as text next to currentBullets.
	/// </summary>
	public float totalBullets=5f;
	public float magazineSize=1f;
	/// <summary>
	/// One-shot flags: body1 to body15 guard the tags Head to Head14 in order, and body1a to body1e
	/// guard Head1a to Head1e. Once set they stay true, so repeated headshots on the same tag add
	/// to headShotCount only once.
	/// </summary>
	private bool body1;
	private bool body2;
	private bool body3;
	private bool body4;
	private bool body5;
	private bool body6;
	private bool body7;
	private bool body8;
	private bool body9;
	private bool body10;
	private bool body11;
	private bool body12;
	private bool body13;
	private bool body14;
	private bool body15;
	private bool body1a;
	private bool body1b;
	private bool body1c;
	private bool body1d;
	private bool body1e;
	public float newCurrentBullets;
	public float bulletsLeft;
	/// <summary>
	/// Number of distinct head tags hit so far, limited by the flags above.
	/// </summary>
	public int headShotCount;
	/// <summary>
	/// Set in Start, so the last SniperShooting to start becomes the shared instance.
	/// </summary>
	public static SniperShooting instance;
	/// <summary>
	/// Static copy of headShotCount, zeroed in Start and refreshed after every shot that spends a
	/// round, so it can be read without a reference to this component.
	/// </summary>
	public static int finalCount;
	public GameObject sniper;

	public AudioSource sniperfire;
	void Start () {
		instance=this;
		// GetComponentInParent also checks this GameObject itself, so the camera may sit on the
		// same object or on any ancestor; FiringMethod needs it to be found.
		fpsCam = GetComponentInParent<Camera>(); 
		headShotCount = 0;
		finalCount = 0;
	}
	void Update () {	
		// Both labels must be assigned; if either is missing, neither is updated.
		if (bulletCount!=null && totalBulletCount!=null) {
			bulletCount.text=currentBullets.ToString();
			totalBulletCount.text=totalBullets.ToString();
		}
	}
	public void FiringMethod(){
		// Written before the ammo check, so even a dry fire moves the next allowed time forward by
		// fireRate.
		nextFire=Time.time + fireRate;
		// Viewport (0.5, 0.5) is the screen centre and depth 0 puts the point at the camera's
		// position, so the ray starts at the camera and runs along its forward axis.
		Vector3 rayOrigin = fpsCam.ViewportToWorldPoint(new Vector3(0.5f, 0.5f, 0));
		// Only the chamber gates the shot; totalBullets >= 0 holds for any non-negative reserve,
		// including 0.
		if (currentBullets>0 && totalBullets>=0) 
		{
			RaycastHit hit;
			// Only the first collider within weaponRange is hit; the fire sound and every effect
			// below need a hit.
			if (Physics.Raycast(rayOrigin, fpsCam.transform.forward, out hit, weaponRange))
			{
				sniperfire.Play();
				// Looked up before the tag checks; a civilian component is damaged whatever the
				// collider's tag is.
				Health_Civilian civilian=hit.collider.GetComponent<Health_Civilian> ();

				// Tags are compared exactly and are case-sensitive. A headshot deals 20; body and
				// civilian hits deal gunDamage, the inspector value.
				if (hit.collider.tag == "Head") {
					print ("Head shot 1");
					GameManager.ins.headshotsound.Play ();
					// Damage goes to the static Health_AI.instance, not to a component on the hit
					// collider, so each Head/Body tag pair must belong to the one object
					// registered as that class's instance.
					Health_AI.instance.Damage (20);
				}
				if (hit.collider.tag == "Body") {
					Health_AI.instance.Damage (gunDamage);
				}
				if (hit.collider.tag == "Head1") {
					print ("Head shot 2");
					GameManager.ins.headshotsound.Play ();
					Health_AI1.instance.Damage (20);
				}
				if (hit.collider.tag == "Body1") {
					Health_AI1.instance.Damage (gunDamage);
				}
				if (hit.collider.tag == "Head2") {
					print ("Head shot 3");
					GameManager.ins.headshotsound.Play ();
					Health_AI2.instance.Damage (20);
				}
				if (hit.collider.tag == "Body2") {
					Health_AI2.instance.Damage (gunDamage);
				}
				// The lettered tags 1a to 1e play the headshot sound but print nothing, unlike the
				// numbered ones.
				if (hit.collider.tag == "Head1a") {
					Health_AI1a.instance.Damage (20);
					GameManager.ins.headshotsound.Play ();
				}
				if (hit.collider.tag == "Body1a") {
					Health_AI1a.instance.Damage (gunDamage);
				}
				if (hit.collider.tag == "Head1b") {
					Health_AI1b.instance.Damage (20);
					GameManager.ins.headshotsound.Play ();
				}
				if (hit.collider.tag == "Body1b") {
					Health_AI1b.instance.Damage (gunDamage);
				}
				if (hit.collider.tag == "Head1c") {
					Health_AI1c.instance.Damage (20);
					GameManager.ins.headshotsound.Play ();
				}
				if (hit.collider.tag == "Body1c") {
					Health_AI1c.instance.Damage (gunDamage);
				}
				if (hit.collider.tag == "Head1d") {
					Health_AI1d.instance.Damage (20);
					GameManager.ins.headshotsound.Play ();
				}
				if (hit.collider.tag == "Body1d") {
					Health_AI1d.instance.Damage (gunDamage);
				}
				if (hit.collider.tag == "Head1e") {
					Health_AI1e.instance.Damage (20);
					GameManager.ins.headshotsound.Play ();
				}
				if (hit.collider.tag == "Body1e") {
					Health_AI1e.instance.Damage (gunDamage);
				}
				if (hit.collider.tag == "Head3") {
					print ("Head shot 4");
					GameManager.ins.headshotsound.Play ();
					Health_AI3.instance.Damage (20);
				}
				if (hit.collider.tag == "Body3") {
					Health_AI3.instance.Damage (gunDamage);
				}
				if (hit.collider.tag == "Head4") {
					print ("Head shot 5");
					GameManager.ins.headshotsound.Play ();
					Health_AI4.instance.Damage (20);
				}
				if (hit.collider.tag == "Body4") {
					Health_AI4.instance.Damage (gunDamage);
				}
				if (hit.collider.tag == "Head5") {
					print ("Head shot 6");
					GameManager.ins.headshotsound.Play ();
					Health_AI5.instance.Damage (20);
				}
				if (hit.collider.tag == "Body5") {
					Health_AI5.instance.Damage (gunDamage);
				}
				if (hit.collider.tag == "Head6") {
					print ("Head shot 7");
					GameManager.ins.headshotsound.Play ();
					Health_AI6.instance.Damage (20);
				}
				if (hit.collider.tag == "Body6") {
					Health_AI6.instance.Damage (gunDamage);
				}
				if (hit.collider.tag == "Head7") {
					print ("Head shot 8");
					GameManager.ins.headshotsound.Play ();
					Health_AI7.instance.Damage (20);
				}
				if (hit.collider.tag == "Body7") {
					Health_AI7.instance.Damage (gunDamage);
				}
				if (hit.collider.tag == "Head8") {
					print ("Head shot 9");
					GameManager.ins.headshotsound.Play ();
					Health_AI8.instance.Damage (20);
				}
				if (hit.collider.tag == "Body8") {
					Health_AI8.instance.Damage (gunDamage);
				}
				if (hit.collider.tag == "Head9") {
					print ("Head shot 10");
					GameManager.ins.headshotsound.Play ();
					Health_AI9.instance.Damage (20);
				}
				if (hit.collider.tag == "Body9") {
					Health_AI9.instance.Damage (gunDamage);
				}
				if (hit.collider.tag == "Head10") {
					print ("Head shot 11");
					GameManager.ins.headshotsound.Play ();
					Health_AI10.instance.Damage (20);
				}
				if (hit.collider.tag == "Body10") {
					Health_AI10.instance.Damage (gunDamage);
				}
				if (hit.collider.tag == "Head11") {
					print ("Head shot 12");
					GameManager.ins.headshotsound.Play ();
					Health_AI11.instance.Damage (20);
				}
				if (hit.collider.tag == "Body11") {
					Health_AI11.instance.Damage (gunDamage);
				}
				if (hit.collider.tag == "Head12") {
					print ("Head shot 13");
					GameManager.ins.headshotsound.Play ();
					Health_AI12.instance.Damage (20);
				}
				if (hit.collider.tag == "Body12") {
					Health_AI12.instance.Damage (gunDamage);
				}
				if (hit.collider.tag == "Head13") {
					print ("Head shot 14");
					GameManager.ins.headshotsound.Play ();
					Health_AI13.instance.Damage (20);
				}
				if (hit.collider.tag == "Body13") {
					Health_AI13.instance.Damage (gunDamage);
				}
				if (hit.collider.tag == "Head14") {
					print ("Head shot 15");
					GameManager.ins.headshotsound.Play ();
					Health_AI14.instance.Damage (20);
				}
				if (hit.collider.tag == "Body14") {
					Health_AI14.instance.Damage (gunDamage);
				}
				// Headshot counting depends on the level band. Below 3 it counts Head, Head1 and
				// Head2; 3 to 4 adds Head1a and Head1b; 5 counts Head to Head5; 6 to 7 adds Head1c
				// and Head1d; 8 to 10 counts Head to Head8; 11 to 14 adds Head1e; 15 to 18 counts
				// Head to Head11; 19 to 20 counts Head to Head14. Above 20 nothing is counted,
				// though damage still applies.
				if (MainMenu.currentlevel<3) {
					// Example: in level 1 the first Head hit raises headShotCount from 0 to 1 and
					// sets body1; a later Head hit finds body1 true and leaves the count at 1.
					if (hit.collider.tag == "Head" && body1==false) {
						headShotCount++;
						body1 = true;
					}
					if (hit.collider.tag == "Head1" && body2==false) {
						headShotCount++;
						body2 = true;
					}
					if (hit.collider.tag == "Head2" && body3==false) {
						headShotCount++;
						body3 = true;
					}
				} else if (MainMenu.currentlevel>2 && MainMenu.currentlevel<5) {
					if (hit.collider.tag == "Head" && body1==false) {
						headShotCount++;
						body1 = true;
					}
					if (hit.collider.tag == "Head1" && body2==false) {
						headShotCount++;
						body2 = true;
					}
					if (hit.collider.tag == "Head2" && body3==false) {
						headShotCount++;
						body3 = true;
					}
					if (hit.collider.tag == "Head1a" && body1a==false) {
						headShotCount++;
						body1a = true;
					}
					if (hit.collider.tag == "Head1b" && body1b==false) {
						headShotCount++;
						body1b = true;
					}
				} else if (MainMenu.currentlevel==5) {
					if (hit.collider.tag == "Head" && body1==false) {
						headShotCount++;
						body1 = true;
					}
					if (hit.collider.tag == "Head1" && body2==false) {
						headShotCount++;
						body2 = true;
					}
					if (hit.collider.tag == "Head2" && body3==false) {
						headShotCount++;
						body3 = true;
					}
					if (hit.collider.tag == "Head3" && body4==false) {
						headShotCount++;
						body4 = true;
					}
					if (hit.collider.tag == "Head4" && body5==false) {
						headShotCount++;
						body5 = true;
					}
					if (hit.collider.tag == "Head5" && body6==false) {
						headShotCount++;
						body6 = true;
					}
				} else if (MainMenu.currentlevel>5 && MainMenu.currentlevel<8) {
					if (hit.collider.tag == "Head" && body1==false) {
						headShotCount++;
						body1 = true;
					}
					if (hit.collider.tag == "Head1" && body2==false) {
						headShotCount++;
						body2 = true;
					}
					if (hit.collider.tag == "Head2" && body3==false) {
						headShotCount++;
						body3 = true;
					}
					if (hit.collider.tag == "Head3" && body4==false) {
						headShotCount++;
						body4 = true;
					}
					if (hit.collider.tag == "Head4" && body5==false) {
						headShotCount++;
						body5 = true;
					}
					if (hit.collider.tag == "Head5" && body6==false) {
						headShotCount++;
						body6 = true;
					}
					if (hit.collider.tag == "Head1c" && body1c==false) {
						headShotCount++;
						body1c = true;
					}
					if (hit.collider.tag == "Head1d" && body1d==false) {
						headShotCount++;
						body1d = true;
					}
				} else if (MainMenu.currentlevel>7 && MainMenu.currentlevel<11) {
					if (hit.collider.tag == "Head" && body1==false) {
						headShotCount++;
						body1 = true;
					}
					if (hit.collider.tag == "Head1" && body2==false) {
						headShotCount++;
						body2 = true;
					}
					if (hit.collider.tag == "Head2" && body3==false) {
						headShotCount++;
						body3 = true;
					}
					if (hit.collider.tag == "Head3" && body4==false) {
						headShotCount++;
						body4 = true;
					}
					if (hit.collider.tag == "Head4" && body5==false) {
						headShotCount++;
						body5 = true;
					}
					if (hit.collider.tag == "Head5" && body6==false) {
						headShotCount++;
						body6 = true;
					}
					if (hit.collider.tag == "Head6" && body7==false) {
						headShotCount++;
						body7 = true;
					}
					if (hit.collider.tag == "Head7" && body8==false) {
						headShotCount++;
						body8 = true;
					}
					if (hit.collider.tag == "Head8" && body9==false) {
						headShotCount++;
						body9 = true;
					}
				} else if (MainMenu.currentlevel>10 && MainMenu.currentlevel<15) {
					if (hit.collider.tag == "Head" && body1==false) {
						headShotCount++;
						body1 = true;
					}
					if (hit.collider.tag == "Head1" && body2==false) {
						headShotCount++;
						body2 = true;
					}
					if (hit.collider.tag == "Head2" && body3==false) {
						headShotCount++;
						body3 = true;
					}
					if (hit.collider.tag == "Head3" && body4==false) {
						headShotCount++;
						body4 = true;
					}
					if (hit.collider.tag == "Head4" && body5==false) {
						headShotCount++;
						body5 = true;
					}
					if (hit.collider.tag == "Head5" && body6==false) {
						headShotCount++;
						body6 = true;
					}
					if (hit.collider.tag == "Head6" && body7==false) {
						headShotCount++;
						body7 = true;
					}
					if (hit.collider.tag == "Head7" && body8==false) {
						headShotCount++;
						body8 = true;
					}
					if (hit.collider.tag == "Head8" && body9==false) {
						headShotCount++;
						body9 = true;
					}
					if (hit.collider.tag == "Head1e" && body1e==false) {
						headShotCount++;
						body1e = true;
					}
				} else if (MainMenu.currentlevel>14 && MainMenu.currentlevel<19) {
					if (hit.collider.tag == "Head" && body1==false) {
						headShotCount++;
						body1 = true;
					}
					if (hit.collider.tag == "Head1" && body2==false) {
						headShotCount++;
						body2 = true;
					}
					if (hit.collider.tag == "Head2" && body3==false) {
						headShotCount++;
						body3 = true;
					}
					if (hit.collider.tag == "Head3" && body4==false) {
						headShotCount++;
						body4 = true;
					}
					if (hit.collider.tag == "Head4" && body5==false) {
						headShotCount++;
						body5 = true;
					}
					if (hit.collider.tag == "Head5" && body6==false) {
						headShotCount++;
						body6 = true;
					}
					if (hit.collider.tag == "Head6" && body7==false) {
						headShotCount++;
						body7 = true;
					}
					if (hit.collider.tag == "Head7" && body8==false) {
						headShotCount++;
						body8 = true;
					}
					if (hit.collider.tag == "Head8" && body9==false) {
						headShotCount++;
						body9 = true;
					}
					if (hit.collider.tag == "Head9" && body10==false) {
						headShotCount++;
						body10 = true;
					}
					if (hit.collider.tag == "Head10" && body11==false) {
						headShotCount++;
						body11 = true;
					}
					if (hit.collider.tag == "Head11" && body12==false) {
						headShotCount++;
						body12 = true;
					}
				} else if (MainMenu.currentlevel>18 && MainMenu.currentlevel<21) {
					if (hit.collider.tag == "Head" && body1==false) {
						headShotCount++;
						body1 = true;
					}
					if (hit.collider.tag == "Head1" && body2==false) {
						headShotCount++;
						body2 = true;
					}
					if (hit.collider.tag == "Head2" && body3==false) {
						headShotCount++;
						body3 = true;
					}
					if (hit.collider.tag == "Head3" && body4==false) {
						headShotCount++;
						body4 = true;
					}
					if (hit.collider.tag == "Head4" && body5==false) {
						headShotCount++;
						body5 = true;
					}
					if (hit.collider.tag == "Head5" && body6==false) {
						headShotCount++;
						body6 = true;
					}
					if (hit.collider.tag == "Head6" && body7==false) {
						headShotCount++;
						body7 = true;
					}
					if (hit.collider.tag == "Head7" && body8==false) {
						headShotCount++;
						body8 = true;
					}
					if (hit.collider.tag == "Head8" && body9==false) {
						headShotCount++;
						body9 = true;
					}
					if (hit.collider.tag == "Head9" && body10==false) {
						headShotCount++;
						body10 = true;
					}
					if (hit.collider.tag == "Head10" && body11==false) {
						headShotCount++;
						body11 = true;
					}
					if (hit.collider.tag == "Head11" && body12==false) {
						headShotCount++;
						body12 = true;
					}
					if (hit.collider.tag == "Head12" && body13==false) {
						headShotCount++;
						body13 = true;
					}
					if (hit.collider.tag == "Head13" && body14==false) {
						headShotCount++;
						body14 = true;
					}
					if (hit.collider.tag == "Head14" && body15==false) {
						headShotCount++;
						body15 = true;
					}
				}
				// Runs for any hit object that carries Health_Civilian, in addition to any
				// tag-based damage above.
				if (civilian != null) {
					civilian.Damage (gunDamage);
				}
				// Example: hitting a wall whose normal is (0, 0, 1) with hitForce 100 applies (0,
				// 0, -100), pushing the body into the surface.
				if (hit.rigidbody != null) {
					hit.rigidbody.AddForce(-hit.normal * hitForce);
				}
			}
			// These two steps run after a hit or a miss alike, so a missed shot still spends a
			// round: 1 chambered becomes 0, and later calls fire nothing until Reload.
			finalCount = headShotCount;
			currentBullets=currentBullets-1;
		}
	}
	/// <summary>
	/// If the reserve holds any rounds and the chamber is empty, this chambers one and takes one
	/// from the reserve, so 0 and 5 become 1 and 4; a chambered round stays and the reserve keeps
	/// its 5. With an empty reserve and a non-negative chamber, nothing changes.
	/// </summary>
	public void Reload()
	{
				if(currentBullets<0 || totalBullets>0)
				{
					// bulletsLeft is computed from the old currentBullets before that field is
					// overwritten; swapping these two lines would take from the reserve as if the
					// chamber were already full. Example with magazineSize 1, chamber 0, reserve
					// 5: Min(1 - 0, 5) = 1, so bulletsLeft = 4.
					bulletsLeft=totalBullets-Mathf.Min(magazineSize-currentBullets,totalBullets);
					// Min caps the chamber at magazineSize: Min(0 + 5, 1) = 1. With a reserve
					// smaller than the gap, the chamber takes all of it and the reserve reaches 0.
					currentBullets=Mathf.Min(currentBullets+totalBullets,magazineSize);

					// Assigned last so that both calculations above read the old reserve.
					totalBullets=bulletsLeft;
				}
				if(currentBullets<=0 || totalBullets<=0)
				{
				return;
				}
	}
}
