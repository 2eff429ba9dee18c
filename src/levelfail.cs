/*
 * Drives one enemy. Player punches shrink its health bar, and touching the player switches its
 * animator from running to fighting and halts its movement. An empty bar plays the death
 * animation, adds one to the shared enemy count and destroys the enemy's root object three seconds
 * later.
 */
using UnityEngine;
using UnityEngine.UI;

public class levelfail : MonoBehaviour
{
    public Animator mAnimator;
    public Image healthBar;
    public fightingController mFightingController;
    public GameObject root;
    private GameManager mGameManager;
    public punchTagChanger mPunchtag;

    bool complete;

    public bool death;

    // Start is called before the first frame update
    void Start()
    {
        death = false;
        complete = false;
        mGameManager = FindObjectOfType<GameManager>();
        mPunchtag = FindObjectOfType<punchTagChanger>();

    }

    // Update is called once per frame
    void Update()
    {
        // The death flag limits this block to one run, so each enemy raises ENEMY_COUNT once and
        // schedules des once.
        if (healthBar.fillAmount <= 0 && !death)
        {
            mAnimator.Play("death");
            death = true;
            counterManager.ENEMY_COUNT++;
            mFightingController.speed = 0;
            Invoke("des", 3.0f);
            complete = true;
        }
    }
    void OnTriggerEnter(Collider col)
    {
        if (col.gameObject.tag == "punch")
        {
            healthBar.fillAmount = healthBar.fillAmount - 0.1f;
            // Each punch takes 0.1, so a full bar empties in ten hits. Registering this enemy lets
            // punchTagChanger turn toward it.
            mPunchtag.enemy = this.gameObject;
        }

       


    }


    void OnTriggerStay(Collider col)
    {
        if (col.gameObject.tag == "Player")
        {
            mAnimator.SetBool("run", false);
            mAnimator.SetBool("fight", true);
            mFightingController.speed = 0;
            mPunchtag.enemy = this.gameObject;
        }

    }
    void OnTriggerExit(Collider col)
    {
        if (col.gameObject.tag == "Player")
        {
            mAnimator.SetBool("run", true);
            mAnimator.SetBool("fight", false);
            mFightingController.speed = 0.02f;
            // Clearing the target stops punchTagChanger from facing this enemy, and 0.02 resumes
            // its movement.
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
