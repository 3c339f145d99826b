using UnityEngine;

/// <summary>
/// Enemy health: it dies once, counts down the enemy total and is removed after its death
/// animation.
/// </summary>
public class Health_AI2 : MonoBehaviour
{
    /// <summary>
    /// Static, so every Health_AI2 instance shares this one value and any hit on one lowers it for
    /// all.
    /// </summary>
    public static int currentHealth = 10; //how much health we have
    private Animator animator;

    public static Health_AI2 instance; //singleton

    public void Damage(int damageAmount) //amount of heath enemy gets taken away
    {
        currentHealth -= damageAmount;
        // The isDead flag makes the death branch run only once, even if more hits land during the 3
        // second delay.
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
        currentHealth = 10;
        instance = this;
        animator = GetComponent<Animator>();
        
    }
}
