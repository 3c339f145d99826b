using UnityEngine;
using UnityEngine.UI;
/// <summary>
/// Bystander health: it flees when badly hurt, and its death fails the level and shows ads.
/// </summary>
public class Health_Civilian : MonoBehaviour
{
    /// <summary>
    /// Per instance, unlike the enemy health, so each bystander counts its own hits.
    /// </summary>
    public int currentHealth = 10; //how much health we have
    private Animator animator;
    private NavMeshAgent agent;
    public GameObject levelFailedPanel, gameplaypanel;
    // Use this for initialization
    void Start()
    {
        animator = GetComponent<Animator>();
        agent = GetComponent<NavMeshAgent>();
    }
    public void Damage(int damageAmount) //amount of heath enemy gets taken away
    {
        currentHealth -= damageAmount;
        // Each hit first switches to walking; the branches below may then override it.
        animator.SetBool("isWalking", true);
        // From 10 health, a hit of 5 or more with some health left makes it run at speed 3.
        if (currentHealth <= 5 && currentHealth > 0)
        {
            agent.speed = 3;
            animator.SetBool("isWalking", false);
            animator.SetBool("isRunning", true);
        }
        else if (currentHealth <= 0 && currentHealth + damageAmount > 0)
        {
            // Only the hit that takes health to zero or below fails the level, so the panel and
            // ads show once.
            levelFailedPanel.SetActive(true);            
            gameplaypanel.SetActive(false);
            GameManager.ins.levefailedsound.Play();
            animator.SetBool("isRunning", true);
            AdsManager.Instance.ShowBannerAtTopLeft();
            AdsManager.Instance.nativeaddLarge();
            AdsManager.Instance.FailAd_Heyzapp_Admob_Unity_Applovin_Startapp();

        }
    }
}
