using UnityEngine;

/// <summary>
/// A later-wave enemy that shows the wave warning and alarm when its patrol starts.
/// </summary>
public class Health_AI12 : MonoBehaviour
{
    /// <summary>
    /// Static, so every Health_AI12 instance shares this one value.
    /// </summary>
    public static int currentHealth = 20; //how much health we have
    private Animator animator;

    public static Health_AI12 instance; //singleton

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
        // The warning and patrol come 2 + 75 = 77 seconds after Start.
        Invoke("Play", 2f);
    }
    public void Play()
    {
        Invoke("Delay", 75f);
    }
    void Delay()
    {
        // The panel is shared through GameManager, so any other script can hide it again.
        GameManager.ins.enemywavepanel.SetActive(true);
        GameManager.ins.warningSound.Play();
        GetComponent<Patrol_AI>().enabled = true;
        Invoke("off", 2f);
    }
    private void off()
    {
        GameManager.ins.enemywavepanel.SetActive(false);
    }
}
