/*
 * Fires hitscan shots from the centre of the parent camera, damages enemy and civilian health
 * scripts according to the tag of the hit collider, and records head shots per level. FiringMethod
 * spends one round per call while the magazine holds any, and Reload refills the magazine from the
 * reserve. Each head-shot counter is set to 1 once per target and summed into the static
 * finalCount after each shot with ammo. Update copies the ammo counts to two Text fields every
 * frame. Rifle_Switch writes gunDamage through the static instance that Start publishes.
 */
using UnityEngine;
using UnityEngine.UI;

public class Raycast_Shooting : MonoBehaviour
{

	/// <summary>
	/// Assigned in Start, so it is null until this component's Start has run; Rifle_Switch.Start
	/// reads it to set gunDamage.
	/// </summary>
	public static Raycast_Shooting instance;

	/// <summary>
	/// Damage dealt per body or civilian hit. Rifle_Switch sets it from the chosen rifle; a head
	/// shot deals 20 and leaves it as it is.
	/// </summary>
	public int gunDamage;
	public Transform gunEnd;
	/// <summary>
	/// Head-shot flags, one per numbered head tag. Each stays 0 until that head is first hit in a
	/// level range that counts it, then becomes 1, so finalCount gains at most one per target.
	/// </summary>
	public int headShotCount1;
	public int headShotCount2;
	public int headShotCount3;
	public int headShotCount4;
	public int headShotCount5;
	public int headShotCount6;
	public int headShotCount7;
	public int headShotCount8;
	public int headShotCount9;
	public int headShotCount10;
	public int headShotCount11;
	public int headShotCount12;
	public int headShotCount13;
	public int headShotCount14;
	public int headShotCount15;

	/// <summary>
	/// The same kind of flags, for the Head1a to Head1e targets.
	/// </summary>
	public int headShotCount1a;
	public int headShotCount1b;
	public int headShotCount1c;
	public int headShotCount1d;
	public int headShotCount1e;



	public Text totalHeadCount;

	

	Camera fpsCam;
	public float newCurrentBullets;

	/// <summary>
	/// Seconds added to Time.time for nextFire; with 2, a shot at 10 s sets nextFire to 12 s.
	/// FiringMethod writes nextFire but never reads it.
	/// </summary>
	public float fireRate = 2f;
	public float nextFire;
	/// <summary>
	/// Maximum ray length, in world units, at which a shot can still hit.
	/// </summary>
	public float weaponRange = 50f;
	/// <summary>
	/// Magnitude of the push given to a hit rigidbody, applied against the surface normal.
	/// </summary>
	public float hitForce = 100f;
	/// <summary>
	/// Rounds in the magazine. FiringMethod subtracts one per shot, and Reload refills it up to
	/// magazineSize.
	/// </summary>
	public float currentBullets = 50f;
	/// <summary>
	/// Reserve rounds that Reload draws from; FiringMethod only requires that it is not negative.
	/// </summary>
	public float totalBullets = 300f;
	public float magazineSize = 50f;
	public Text bulletCount;
	public Text totalBulletCount;

	/// <summary>
	/// Guards for the matching headShotCount fields: once a guard is true, its counter is not
	/// written again, so repeated head shots on one target can't raise finalCount. Nothing in this
	/// class sets them back to false.
	/// </summary>
	bool body1;
	bool body2;
	bool body3;
	bool body4;
	bool body5;
	bool body6;
	bool body7;
	bool body8;
	bool body9;
	bool body10;
	bool body11;
	bool body12;
	bool body13;
	bool body14;
	bool body15;

	bool body1a;
	bool body1b;
	bool body1c;
	bool body1d;
	bool body1e;



	/// <summary>
	/// Scratch value for Reload: the reserve after the top-up, computed before currentBullets
	/// changes.
	/// </summary>
	public float bulletsLeft;






	/// <summary>
	/// Its rifleFiring bool is set by FiringMethod and cleared by PointerUp.
	/// </summary>
	Animator animator;
	/// <summary>
	/// One flash per rifle object; PointerDown plays the flash of each active rifle.
	/// </summary>
	public ParticleSystem muzzleFlash;
	public ParticleSystem muzzleFlash1;
	public ParticleSystem muzzleFlash2;
	public ParticleSystem muzzleFlash3;

	/// <summary>
	/// Static sum of all twenty head-shot counters, so it never exceeds 20. It is recomputed after
	/// every shot that has ammo and reset to 0 in Start.
	/// </summary>
	public static int finalCount;





	/// <summary>
	/// Plays shot and reload sounds through PlayOneShot, so a new sound does not cut off one that
	/// is still playing.
	/// </summary>
	AudioSource audioSource;
	/// <summary>
	/// One clip per rifle object; FiringMethod plays the clip of the first active rifle.
	/// </summary>
	public AudioClip gunSound;
	public AudioClip gunSound1;
	public AudioClip gunSound2;
	public AudioClip gunSound3;
	public AudioClip reload;

	/// <summary>
	/// Only their activeInHierarchy state is read here, to choose the shot sound and the muzzle
	/// flash.
	/// </summary>
	public GameObject rifle1;
	public GameObject rifle2;
	public GameObject rifle3;
	public GameObject rifle4;


	/// <summary>
	/// Publishes instance, resets damage, counters and finalCount, and caches the Camera found on
	/// this object or a parent, along with this object's Animator and AudioSource. gunDamage is set
	/// to 0 here, so the rifle's damage holds only if Rifle_Switch.Start runs after this method.
	/// </summary>
	void Start()
	{
		instance = this;
		gunDamage = 0;
		fpsCam = GetComponentInParent<Camera>();
		animator = GetComponent<Animator>();
		headShotCount1 = 0;
		headShotCount2 = 0;
		headShotCount3 = 0;
		headShotCount4 = 0;
		headShotCount5 = 0;
		headShotCount6 = 0;
		headShotCount7 = 0;
		headShotCount8 = 0;
		headShotCount9 = 0;
		headShotCount10 = 0;
		headShotCount11 = 0;
		headShotCount12 = 0;
		headShotCount13 = 0;
		headShotCount14 = 0;
		headShotCount15 = 0;
		headShotCount1a = 0;
		headShotCount1b = 0;
		headShotCount1c = 0;
		headShotCount1d = 0;
		headShotCount1e = 0;
		finalCount = 0;
		audioSource = GetComponent<AudioSource>();
	}

	/// <summary>
	/// Writes both ammo counts each frame, and skips both if either Text field is unassigned.
	/// </summary>
	void Update()
	{
		if (bulletCount != null && totalBulletCount != null)
		{
			bulletCount.text = currentBullets.ToString();
			totalBulletCount.text = totalBullets.ToString();
		}
	}

	/// <summary>
	/// Performs one shot. If the magazine has rounds, it casts a ray, applies the effects of the
	/// hit, recomputes finalCount and spends a round. With an empty magazine, only the animation
	/// flag and nextFire change.
	/// </summary>
	public void FiringMethod()
	{

		// This flag stays true until PointerUp clears it.
		animator.SetBool("rifleFiring", true);

		nextFire = Time.time + fireRate;


		// Viewport point (0.5, 0.5) is the screen centre, and a depth of 0 places the origin on
		// the camera itself; the ray then runs along the camera's forward axis.
		Vector3 rayorigin = fpsCam.ViewportToWorldPoint(new Vector3(0.5f, 0.5f, 0f));

		if (currentBullets > 0 && totalBullets >= 0)
		{
			// Because the branches are chained with else-if, only the first active rifle's sound
			// plays, even when several rifles are active.
			if (rifle1.activeInHierarchy)
			{
				audioSource.PlayOneShot(gunSound);
			}

			else if (rifle2.activeInHierarchy)
			{
				audioSource.PlayOneShot(gunSound1);
			}

			else if (rifle3.activeInHierarchy)
			{
				audioSource.PlayOneShot(gunSound2);
			}

			else if (rifle4.activeInHierarchy)
			{
				audioSource.PlayOneShot(gunSound3);
			}



			RaycastHit hit;
			if (Physics.Raycast(rayorigin, fpsCam.transform.forward, out hit, weaponRange))
			{
				// Looked up before the tag checks, so a civilian takes damage whatever tag its
				// collider has.
				var civilianHealth = hit.collider.GetComponent<Health_Civilian>();




				// A head tag deals a fixed 20 damage and plays the shared headshot sound. The
				// damage goes to the static instance of the matching health class, not to a
				// component on the hit collider. A GameObject has one tag, so at most one of these
				// checks matches per shot.
				if (hit.collider.tag == "Head")
				{
					Debug.Log("Head shot 1");
					Health_AI.instance.Damage(20);
					GameManager.ins.headshotsound.Play();

				}

				// A body hit uses gunDamage, the rifle's value set by Rifle_Switch.
				if (hit.collider.tag == "Body")
				{
					Health_AI.instance.Damage(gunDamage);
				}

				//second round

				if (hit.collider.tag == "Head1")
				{
					Debug.Log("Head shot 2");
					Health_AI1.instance.Damage(20);
					GameManager.ins.headshotsound.Play();


				}

				if (hit.collider.tag == "Body1")
				{
					Health_AI1.instance.Damage(gunDamage);
				}

				if (hit.collider.tag == "Head2")
				{
					Debug.Log("Head shot 3");
					Health_AI2.instance.Damage(20);
					GameManager.ins.headshotsound.Play();


				}

				if (hit.collider.tag == "Body2")
				{
					Health_AI2.instance.Damage(gunDamage);
				}

				//third round shooting bots head ai/body ai1

				if (hit.collider.tag == "Head1a")

				{

					// Head1a to Head1e deal damage and play the sound like the numbered heads, but
					// write no log line.
					Health_AI1a.instance.Damage(20);
					GameManager.ins.headshotsound.Play();


				}

				if (hit.collider.tag == "Body1a")
				{
					Health_AI1a.instance.Damage(gunDamage);
				}

				if (hit.collider.tag == "Head1b")
				{

					Health_AI1b.instance.Damage(20);
					GameManager.ins.headshotsound.Play();


				}

				if (hit.collider.tag == "Body1b")
				{
					Health_AI1b.instance.Damage(gunDamage);
				}

				if (hit.collider.tag == "Head1c")
				{

					Health_AI1c.instance.Damage(20);
					GameManager.ins.headshotsound.Play();


				}

				if (hit.collider.tag == "Body1c")
				{
					Health_AI1c.instance.Damage(gunDamage);
				}

				if (hit.collider.tag == "Head1d")
				{

					Health_AI1d.instance.Damage(20);
					GameManager.ins.headshotsound.Play();


				}

				if (hit.collider.tag == "Body1d")
				{
					Health_AI1d.instance.Damage(gunDamage);
				}

				if (hit.collider.tag == "Head1e")
				{

					Health_AI1e.instance.Damage(20);
					GameManager.ins.headshotsound.Play();


				}

				if (hit.collider.tag == "Body1e")
				{
					Health_AI1e.instance.Damage(gunDamage);
				}

				// Head3 to Head14 follow the same head and body pattern, each with its own health
				// class.
				if (hit.collider.tag == "Head3")
				{
					Debug.Log("Head shot 4");
					Health_AI3.instance.Damage(20);
					GameManager.ins.headshotsound.Play();


				}

				if (hit.collider.tag == "Body3")
				{
					Health_AI3.instance.Damage(gunDamage);
				}

				if (hit.collider.tag == "Head4")
				{
					Debug.Log("Head shot 5");
					Health_AI4.instance.Damage(20);
					GameManager.ins.headshotsound.Play();


				}

				if (hit.collider.tag == "Body4")
				{
					Health_AI4.instance.Damage(gunDamage);
				}

				if (hit.collider.tag == "Head5")
				{
					Debug.Log("Head shot 6");
					Health_AI5.instance.Damage(20);
					GameManager.ins.headshotsound.Play();


				}

				if (hit.collider.tag == "Body5")
				{
					Health_AI5.instance.Damage(gunDamage);
				}

				if (hit.collider.tag == "Head6")
				{
					Debug.Log("Head shot 7");
					Health_AI6.instance.Damage(20);
					GameManager.ins.headshotsound.Play();


				}

				if (hit.collider.tag == "Body6")
				{
					Health_AI6.instance.Damage(gunDamage);
				}

				if (hit.collider.tag == "Head7")
				{
					Debug.Log("Head shot 8");
					Health_AI7.instance.Damage(20);
					GameManager.ins.headshotsound.Play();


				}

				if (hit.collider.tag == "Body7")
				{
					Health_AI7.instance.Damage(gunDamage);
				}

				if (hit.collider.tag == "Head8")
				{
					Debug.Log("Head shot 9");
					Health_AI8.instance.Damage(20);
					GameManager.ins.headshotsound.Play();


				}

				if (hit.collider.tag == "Body8")
				{
					Health_AI8.instance.Damage(gunDamage);
				}

				if (hit.collider.tag == "Head9")
				{
					Debug.Log("Head shot 10");
					Health_AI9.instance.Damage(20);
					GameManager.ins.headshotsound.Play();


				}

				if (hit.collider.tag == "Body9")
				{
					Health_AI9.instance.Damage(gunDamage);
				}

				if (hit.collider.tag == "Head10")
				{
					Debug.Log("Head shot 11");
					Health_AI10.instance.Damage(20);
					GameManager.ins.headshotsound.Play();


				}

				if (hit.collider.tag == "Body10")
				{
					Health_AI10.instance.Damage(gunDamage);
				}

				if (hit.collider.tag == "Head11")
				{
					Debug.Log("Head shot 12");
					Health_AI11.instance.Damage(20);
					GameManager.ins.headshotsound.Play();


				}

				if (hit.collider.tag == "Body11")
				{
					Health_AI11.instance.Damage(gunDamage);
				}

				if (hit.collider.tag == "Head12")
				{
					Debug.Log("Head shot 13");
					Health_AI12.instance.Damage(20);
					GameManager.ins.headshotsound.Play();


				}

				if (hit.collider.tag == "Body12")
				{
					Health_AI12.instance.Damage(gunDamage);
				}

				if (hit.collider.tag == "Head13")
				{
					Debug.Log("Head shot 14");
					Health_AI13.instance.Damage(20);
					GameManager.ins.headshotsound.Play();


				}

				if (hit.collider.tag == "Body13")
				{
					Health_AI13.instance.Damage(gunDamage);
				}

				if (hit.collider.tag == "Head14")
				{
					Debug.Log("Head shot 15");
					Health_AI14.instance.Damage(20);
					GameManager.ins.headshotsound.Play();


				}

				if (hit.collider.tag == "Body14")
				{
					Health_AI14.instance.Damage(gunDamage);
				}


				//normal levels 1-2
				if (MainMenu.currentlevel < 3)
				{
					// Levels below 3, including 0 or negative values, count only Head, Head1 and
					// Head2. Each later branch repeats these checks for its own range and adds
					// more tags. A level above 20 matches no branch, so nothing is counted, though
					// damage has already been dealt.
					if (hit.collider.tag == "Head" && body1 == false)//checking if head ai is hit
					{
						// The counter is set to 1, not incremented, so it works as a flag; body1
						// keeps later hits from touching it.
						headShotCount1 = 1;
						body1 = true;
					}

					if (hit.collider.tag == "Head1" && body2 == false)
					{
						headShotCount2 = 1;
						body2 = true;
					}

					if (hit.collider.tag == "Head2" && body3 == false)
					{
						headShotCount3 = 1;
						body3 = true;
					}
				}

				//checking if head ai is hit level 3 and 4
				else if (MainMenu.currentlevel > 2 && MainMenu.currentlevel < 5)
				{
					if (hit.collider.tag == "Head" && body1 == false)
					{
						headShotCount1 = 1;
						body1 = true;
					}

					if (hit.collider.tag == "Head1" && body2 == false)
					{
						headShotCount2 = 1;
						body2 = true;
					}

					if (hit.collider.tag == "Head2" && body3 == false)
					{
						headShotCount3 = 1;
						body3 = true;
					}

					//checking if head ai1a is hit level 3 and 4

					if (hit.collider.tag == "Head1a" && body1a == false)
					{
						headShotCount1a = 1;
						body1a = true;
					}

					if (hit.collider.tag == "Head1b" && body1b == false)
					{
						headShotCount1b = 1;
						body1b = true;
					}

				}

				//checking if head ai is hit level 5
				else if (MainMenu.currentlevel == 5)
				{
					if (hit.collider.tag == "Head" && body1 == false)
					{
						headShotCount1 = 1;
						body1 = true;
					}

					if (hit.collider.tag == "Head1" && body2 == false)
					{
						headShotCount2 = 1;
						body2 = true;
					}

					if (hit.collider.tag == "Head2" && body3 == false)
					{
						headShotCount3 = 1;
						body3 = true;
					}

					if (hit.collider.tag == "Head3" && body4 == false)
					{
						headShotCount4 = 1;
						body4 = true;
					}

					if (hit.collider.tag == "Head4" && body5 == false)
					{
						headShotCount5 = 1;
						body5 = true;
					}

					if (hit.collider.tag == "Head5" && body6 == false)
					{
						headShotCount6 = 1;
						body6 = true;
					}
				}

				//checking if head ai is hit level 6 and 7
				else if (MainMenu.currentlevel > 5 && MainMenu.currentlevel < 8)
				{
					if (hit.collider.tag == "Head" && body1 == false)
					{
						headShotCount1 = 1;
						body1 = true;
					}

					if (hit.collider.tag == "Head1" && body2 == false)
					{
						headShotCount2 = 1;
						body2 = true;
					}

					if (hit.collider.tag == "Head2" && body3 == false)
					{
						headShotCount3 = 1;
						body3 = true;
					}

					if (hit.collider.tag == "Head3" && body4 == false)
					{
						headShotCount4 = 1;
						body4 = true;
					}

					if (hit.collider.tag == "Head4" && body5 == false)
					{
						headShotCount5 = 1;
						body5 = true;
					}

					if (hit.collider.tag == "Head5" && body6 == false)
					{
						headShotCount6 = 1;
						body6 = true;
					}

					//checking if head ai is hit level 6 and level 7

					if (hit.collider.tag == "Head1c" && body1c == false)
					{
						headShotCount1c = 1;
						body1c = true;
					}

					if (hit.collider.tag == "Head1d" && body1d == false)
					{
						headShotCount1d = 1;
						body1d = true;
					}


				}
				//checking if head ai is hit level 8,9,10
				else if (MainMenu.currentlevel > 7 && MainMenu.currentlevel < 11)
				{
					if (hit.collider.tag == "Head" && body1 == false)
					{
						headShotCount1 = 1;
						body1 = true;
					}

					if (hit.collider.tag == "Head1" && body2 == false)
					{
						headShotCount2 = 1;
						body2 = true;
					}

					if (hit.collider.tag == "Head2" && body3 == false)
					{
						headShotCount3 = 1;
						body3 = true;
					}

					if (hit.collider.tag == "Head3" && body4 == false)
					{
						headShotCount4 = 1;
						body4 = true;
					}

					if (hit.collider.tag == "Head4" && body5 == false)
					{
						headShotCount5 = 1;
						body5 = true;
					}

					if (hit.collider.tag == "Head5" && body6 == false)
					{
						headShotCount6 = 1;
						body6 = true;
					}

					if (hit.collider.tag == "Head6" && body7 == false)
					{
						headShotCount7 = 1;
						body7 = true;
					}

					if (hit.collider.tag == "Head7" && body8 == false)
					{
						headShotCount8 = 1;
						body8 = true;
					}

					if (hit.collider.tag == "Head8" && body9 == false)
					{
						headShotCount9 = 1;
						body9 = true;
					}
				}

				//checking if head ai is hit level 11, 12, 13, 14
				else if (MainMenu.currentlevel > 10 && MainMenu.currentlevel < 15)
				{
					if (hit.collider.tag == "Head" && body1 == false)
					{
						headShotCount1 = 1;
						body1 = true;
					}

					if (hit.collider.tag == "Head1" && body2 == false)
					{
						headShotCount2 = 1;
						body2 = true;
					}

					if (hit.collider.tag == "Head2" && body3 == false)
					{
						headShotCount3 = 1;
						body3 = true;
					}

					if (hit.collider.tag == "Head3" && body4 == false)
					{
						headShotCount4 = 1;
						body4 = true;
					}

					if (hit.collider.tag == "Head4" && body5 == false)
					{
						headShotCount5 = 1;
						body5 = true;
					}

					if (hit.collider.tag == "Head5" && body6 == false)
					{
						headShotCount6 = 1;
						body6 = true;
					}

					if (hit.collider.tag == "Head6" && body7 == false)
					{
						headShotCount7 = 1;
						body7 = true;
					}

					if (hit.collider.tag == "Head7" && body8 == false)
					{
						headShotCount8 = 1;
						body8 = true;
					}

					if (hit.collider.tag == "Head8" && body9 == false)
					{
						headShotCount9 = 1;
						body9 = true;
					}

					//checking if head ai is hit level 11, 12, 13, 14

					if (hit.collider.tag == "Head1e" && body1e == false)
					{
						headShotCount1e = 1;
						body1e = true;
					}
				}

				//checking if head ai is hit level 15,16,17,18
				else if (MainMenu.currentlevel > 14 && MainMenu.currentlevel < 19)
				{
					if (hit.collider.tag == "Head" && body1 == false)
					{
						headShotCount1 = 1;
						body1 = true;
					}

					if (hit.collider.tag == "Head1" && body2 == false)
					{
						headShotCount2 = 1;
						body2 = true;
					}

					if (hit.collider.tag == "Head2" && body3 == false)
					{
						headShotCount3 = 1;
						body3 = true;
					}

					if (hit.collider.tag == "Head3" && body4 == false)
					{
						headShotCount4 = 1;
						body4 = true;
					}

					if (hit.collider.tag == "Head4" && body5 == false)
					{
						headShotCount5 = 1;
						body5 = true;
					}

					if (hit.collider.tag == "Head5" && body6 == false)
					{
						headShotCount6 = 1;
						body6 = true;
					}

					if (hit.collider.tag == "Head6" && body7 == false)
					{
						headShotCount7 = 1;
						body7 = true;
					}

					if (hit.collider.tag == "Head7" && body8 == false)
					{
						headShotCount8 = 1;
						body8 = true;
					}

					if (hit.collider.tag == "Head8" && body9 == false)
					{
						headShotCount9 = 1;
						body9 = true;
					}

					if (hit.collider.tag == "Head9" && body10 == false)
					{
						headShotCount10 = 1;
						body10 = true;
					}

					if (hit.collider.tag == "Head10" && body11 == false)
					{
						headShotCount11 = 1;
						body11 = true;
					}

					if (hit.collider.tag == "Head11" && body12 == false)
					{
						headShotCount12 = 1;
						body12 = true;
					}
				}

				//checking if head ai is hit level 19,20
				else if (MainMenu.currentlevel > 18 && MainMenu.currentlevel < 21)
				{
					if (hit.collider.tag == "Head" && body1 == false)
					{
						headShotCount1 = 1;
						body1 = true;
					}

					if (hit.collider.tag == "Head1" && body2 == false)
					{
						headShotCount2 = 1;
						body2 = true;
					}

					if (hit.collider.tag == "Head2" && body3 == false)
					{
						headShotCount3 = 1;
						body3 = true;
					}

					if (hit.collider.tag == "Head3" && body4 == false)
					{
						headShotCount4 = 1;
						body4 = true;
					}

					if (hit.collider.tag == "Head4" && body5 == false)
					{
						headShotCount5 = 1;
						body5 = true;
					}

					if (hit.collider.tag == "Head5" && body6 == false)
					{
						headShotCount6 = 1;
						body6 = true;
					}

					if (hit.collider.tag == "Head6" && body7 == false)
					{
						headShotCount7 = 1;
						body7 = true;
					}

					if (hit.collider.tag == "Head7" && body8 == false)
					{
						headShotCount8 = 1;
						body8 = true;
					}

					if (hit.collider.tag == "Head8" && body9 == false)
					{
						headShotCount9 = 1;
						body9 = true;
					}

					if (hit.collider.tag == "Head9" && body10 == false)
					{
						headShotCount10 = 1;
						body10 = true;
					}

					if (hit.collider.tag == "Head10" && body11 == false)
					{
						headShotCount11 = 1;
						body11 = true;
					}

					if (hit.collider.tag == "Head11" && body12 == false)
					{
						headShotCount12 = 1;
						body12 = true;
					}

					// Head12 to Head14 count only in levels 19 and 20, the only range that can
					// reach all fifteen numbered counters.
					if (hit.collider.tag == "Head12" && body13 == false)
					{
						headShotCount13 = 1;
						body13 = true;
					}

					if (hit.collider.tag == "Head13" && body14 == false)
					{
						headShotCount14 = 1;
						body14 = true;
					}

					if (hit.collider.tag == "Head14" && body15 == false)
					{
						headShotCount15 = 1;
						body15 = true;
					}
				}

				

				// Civilians take gunDamage in addition to any tag match.
				if (civilianHealth != null)
				{
					civilianHealth.Damage(gunDamage);
				}

				// Any hit rigidbody is pushed with Unity's default force mode. Since -hit.normal
				// points into the surface, the push moves the body away from the shooter's side.
				if (hit.rigidbody != null)
				{
					hit.rigidbody.AddForce(-hit.normal * hitForce);
				}
			}

			// This also runs on a miss. It sums twenty 0-or-1 counters; for example, first head
			// shots on Head, Head1 and Head1a give 3.
			finalCount = headShotCount1 + headShotCount2 + headShotCount3 + headShotCount4 + headShotCount5 + headShotCount6 +
			headShotCount7 + headShotCount8 + headShotCount9 + headShotCount10 + headShotCount11 + headShotCount12 + headShotCount13 + headShotCount14 + headShotCount15
			 +headShotCount1a + headShotCount1b + headShotCount1c + headShotCount1d + headShotCount1e;
			// The round is spent whether or not the ray hit anything.
			currentBullets--;
			

		}
	}


	//pointer up

	public void PointerUp()
	{
		// Ends the firing animation that FiringMethod started.
		animator.SetBool("rifleFiring", false);
		
	}

	//pointer down

	public void PointerDown()
	{
		
		// These are separate ifs, so the flash of every active rifle plays, not just the first as
		// with the sound in FiringMethod.
		if (rifle1.activeInHierarchy)
		{
			muzzleFlash.Play();
		}

		if (rifle2.activeInHierarchy)
		{
			muzzleFlash1.Play();
		}

		if (rifle3.activeInHierarchy)
		{
			muzzleFlash2.Play();
		}

		if (rifle4.activeInHierarchy)
		{
			muzzleFlash3.Play();
		}
	}

	//reload the gun

	public void Reload()
	{
		// The reload sound plays even when the condition below leaves the counts unchanged.
		audioSource.PlayOneShot(reload);
		// An empty reserve with a non-negative magazine moves nothing. A full magazine also moves
		// nothing: with 50 left and 300 in reserve, magazineSize - currentBullets is 0, so the
		// counts stay 50 and 300.
		if (currentBullets < 0 || totalBullets > 0)
		{
			// The magazine is topped up to magazineSize (50) with only the rounds it lacks, and
			// with no more than the reserve holds. With 20 left and 300 in reserve, the magazine
			// becomes 50 and the reserve 270; with 0 left and 10 in reserve, 10 and 0.
			bulletsLeft = totalBullets - Mathf.Min(magazineSize - currentBullets, totalBullets);
			currentBullets = Mathf.Min(currentBullets + totalBullets, magazineSize);
			// Assigned last, because both earlier lines need the old reserve; bulletsLeft carries
			// the new reserve across the update of currentBullets.
			totalBullets = bulletsLeft;
		}
	}
}
