using UnityEngine;

/// <summary>
/// Debug helper that draws the aiming ray from the camera centre.
/// </summary>
public class Ray_Viewer : MonoBehaviour {

	Camera fpsCam;
	public float weaponRange = 50f;

	// Use this for initialization
	void Start () 
	{
		fpsCam = GetComponentInParent<Camera> ();
	}
	
	// Update is called once per frame
	void Update () 
	{


		// The viewport centre at depth 0 is the middle of the camera's near plane.
		Vector3 vec3 = fpsCam.ViewportToWorldPoint (new Vector3(0.5f,0.5f, 0.0f));
		// The ray is visible only in the Scene view. It is as long as weaponRange.
		Debug.DrawRay (vec3,fpsCam.transform.forward*weaponRange,Color.green);
	}
}
