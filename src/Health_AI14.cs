using UnityEngine;

/// <summary>
/// A later-wave enemy that stays idle until its patrol is switched on after a delay.
/// </summary>
public class Health_AI14 : MonoBehaviour
{
    /// <summary>
    /// Static, so every Health_AI14 instance shares this one value.
    /// </summary>
    public static int currentHealth = 20; //how much health we have
    private Animator animator;

    public static Health_AI14 instance; //singleton

    public void Damage(int damageAmount) //amount of heath enemy gets taken away
    {
        currentHealth -= damageAmount;
        // The isDead flag stops the enemy counter being decremented twice for one death.
        if (currentHealth <= 0 && isDead == false) //check if health is less than or equal to 0
        {
            isDead = true;
            GameManager.ins.enemycounter--;
            //Switch Death
            animator.SetBool("isDead", true);
            // The 3 second delay lets the isDead animation play before the object is destroyed.
            Invoke("WaitforTime", 3f);
        }
    }
    public bool isDead;
    private void WaitforTime()
    {
        Destroy(this.gameObject); //destroy gameObject that has this script attached
    }
    // Use this for initialization
    void Start()
    {
        isDead = false;
        currentHealth = 20;
        instance = this;
        animator = GetComponent<Animator>();
        // Patrol starts 2 + 75 = 77 seconds after Start.
        Invoke("Play", 2f);
    }
    public void Play()
    {
        Invoke("Delay", 75f);
    }
    void Delay()
    {
        // Needs a Patrol_AI on the same object, left disabled until now.
        GetComponent<Patrol_AI>().enabled=true;
    }
}
