/*
 * Runs one enemy's fight: punch-tagged hits shrink its health bar, and touching the player swaps
 * the animator from running to fighting and stops the fightingController. When the bar empties, it
 * plays the death animation and sound, increments counterManager's count and destroys the root
 * three seconds later. It also tells punchTagChanger which enemy is the current target.
 */
using UnityEngine;
using UnityEngine.UI;

public class fightNow : MonoBehaviour {
    public Animator mAnimator;
    
    public Image healthBar;
    public fightingController mFightingController;

    public GameObject root;

    public punchTagChanger mPunchtag;

    public AudioSource punchSound;

    bool complete;

    public AudioSource enemysound;

    public AudioSource mAudioSource;

    public bool death;
	// Use this for initialization
    private GameManager mGameManager;
	void Start ()
    {
        death = false;
        complete = false;
        mGameManager = GameObject.FindObjectOfType<GameManager>();
        mPunchtag = GameObject.FindObjectOfType<punchTagChanger>();
        punchSound = transform.GetComponent<AudioSource>();
        enemysound = GameObject.FindGameObjectWithTag("enemyDeathSound").GetComponent<AudioSource>();


	}
	
	// Update is called once per frame
	void Update () 
    {
        // The death flag makes this branch run only once, so the count goes up a single time even
        // though the bar stays at zero afterwards.
        if (healthBar.fillAmount <= 0 && death == false)
        {           
            mAnimator.Play("death");
            enemysound.Play();
            death = true;            
            counterManager.ENEMY_COUNT++;
            mFightingController.speed = 0;
            Invoke("des", 3f);
            complete = true;
        }
    
	}

    void OnTriggerEnter(Collider col)
    {
        if(col.gameObject.tag=="punch")
        {
            // Each hit removes 0.1, so a full bar empties after about ten hits.
            healthBar.fillAmount = healthBar.fillAmount - 0.1f;
            mPunchtag.enemy = gameObject;
            punchSound.Play();

            
            

        }

    }

    void OnTriggerStay(Collider col)
    {
        if(col.gameObject.tag=="Player")
        {
            mAnimator.SetBool("run", false);
            mAnimator.SetBool("fight", true);
            mFightingController.speed = 0;
            mPunchtag.enemy = gameObject;
        }
    }

    void OnTriggerExit(Collider col)
    {
        if (col.gameObject.tag == "Player")
        {
            mAnimator.SetBool("run", true);
            mAnimator.SetBool("fight", false);
            // Restores the same 0.02 chase speed that fightingController sets when the player
            // first enters its trigger.
            mFightingController.speed = 0.02f;
            mPunchtag.enemy = null;
        }
    }

    void des()
    {
        Destroy(root);
    }

    void comp()
    {
        mGameManager.levelComplete();
    }
}
