using UnityEngine;

public class fightingController : MonoBehaviour {

    public float speed;
    public GameObject player;
    public Vector3 whichDirection;
    public bool Startfight;
    public Animator enemy;
	
    // Use this for initialization
    void Start () 
    {
        Startfight = false;  //wait until player comes near him
	}
	
	// Update is called once per frame
	void Update () 
    {
        if(Startfight ==  true)
        {
            transform.LookAt(player.transform); //look at him
            // Translate moves in local space by default, so after LookAt the direction is relative
            // to facing the player. The step is per frame, so pace depends on frame rate.
            transform.Translate(whichDirection*speed); //start walking towards him
        }
	}

    /// <summary>
    /// Entering the trigger only starts the chase; nothing in this class resets Startfight.
    /// </summary>
    void OnTriggerEnter(Collider col)
    {
        if(col.gameObject.tag=="Player")  // if player
        {
            player = col.gameObject; // set the player towards the collider
            enemy = transform.GetComponent<Animator>(); //bring in animator
            enemy.SetBool("run", true); //start "running"
            speed = 0.02f; //speed 
            Startfight = true; //start the fight

        }
    }
}
