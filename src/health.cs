/*
 * Tracks the player's health bar. Enemy punches drain the bar's fill, and emptying it plays the
 * death animation and sounds, then reports level failure through GameManager after three seconds.
 */
using UnityEngine;
using UnityEngine.UI;

public class health : MonoBehaviour
{
    public Animator mAnimator;
    public Image healthImg;
    public GameManager mGameManager;
    public bool death;
    public AudioSource mAudioSource;
    public AudioSource PlayerDeath;
    public float health_Decreamentor;
    // Start is called before the first frame update
    void Start()
    {
        mGameManager = FindObjectOfType<GameManager>();
        // From level 5 onward each hit drains 0.004 (250 hits from full) instead of 0.01 (100
        // hits).
        if (PlayerPositionManager.currentLevel > 4)
        {
            health_Decreamentor = 0.004f;
        }
        else
        {
            health_Decreamentor = 0.01f;
        }
       
    }

    // Update is called once per frame
    void Update()
    {
        // The death flag keeps the death sound to one play, even though the empty bar is seen
        // every frame.
        if (healthImg.fillAmount <= 0&&!death)
        {
            PlayerDeath.Play();
            death = true;
          
        }

    }
    void OnTriggerEnter(Collider col)
    {

        if (col.gameObject.tag == "enemypunch" && healthImg.fillAmount > 0)
        {
            mAudioSource.Play();
            
            healthImg.fillAmount = healthImg.fillAmount - health_Decreamentor;
            if (healthImg.fillAmount == 0)
            {
                mAnimator.Play("death");
                mAudioSource.Play();
                Invoke("levelf", 3);
             
            }
         
        }
 

    }

    void levelf()
    {
        mGameManager.levelFailed();
    }
}
