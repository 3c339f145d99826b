/*
 * After a delay, clones shot at shotspawn every 3 seconds without end. Each frame, shotspawn is
 * aimed at the object tagged Player1, and clones inherit that rotation.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public class Shooting_AI1b : MonoBehaviour
{
    public static Shooting_AI1b instance; //singleton

    public GameObject shot;
    public Transform shotspawn;
    public float firerate;
    public float nextfire = 1.0f;

    // Use this for initialization
    void Start()
    {
        instance = this;
        Invoke("StartFiring", 70f);
    }

    // Update is called once per frame
    void Update()
    {
        shotspawn.LookAt(GameObject.FindGameObjectWithTag("Player1").transform);
    }
    IEnumerator Firing()
    {
        // The loop never exits by itself; the coroutine stops only when this object is destroyed
        // or deactivated.
        while (true)
        {
            nextfire = Time.time + firerate;
            Instantiate(shot, shotspawn.position, shotspawn.rotation);
            // With the 70 second delay, shots come about 70, 73 and 76 seconds after Start.
            yield return new WaitForSeconds(3f);
        }
    }
    void StartFiring()
    {
        StartCoroutine(Firing());
    }
}
