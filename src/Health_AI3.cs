using UnityEngine;

/// <summary>
/// A wave enemy that starts patrolling and flashes the wave warning with the alarm.
/// </summary>
public class Health_AI3 : MonoBehaviour
{
    /// <summary>
    /// Static, so every Health_AI3 instance shares this one value.
    /// </summary>
    public static int currentHealth = 12; //how much health we have
    private Animator animator;

    public static Health_AI3 instance; //singleton

    public void Damage(int damageAmount) //amount of heath enemy gets taken away
    {
        currentHealth -= damageAmount;
        // The isDead flag stops the enemy counter being decremented twice for one death.
        if (currentHealth <= 0 && isDead == false) //check if health is less than or equal to 0
        {
            isDead = true;
            //Switch Death
            GameManager.ins.enemycounter--;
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
        currentHealth = 12;
        instance = this;
        animator = GetComponent<Animator>();
        // Patrol and warning start 2 + 20 = 22 seconds after Start.
        Invoke("Play", 2f);
    }
    public void Play()
    {
        Invoke("Delay", 20f);
    }
    void Delay()
    {
        GetComponent<Patrol_AI>().enabled=true;
        GameManager.ins.enemywavepanel.SetActive(true);
        GameManager.ins.warningSound.Play();
        // The warning panel stays up for 2 seconds, so it hides at 24 seconds.
        Invoke("off", 2f);
    }
    private void off()
    {
        GameManager.ins.enemywavepanel.SetActive(false);
    }
}
