using UnityEngine;
using UnityEngine.UI;

public class levelComplete : MonoBehaviour
{
    public GameObject[] enemies;
    private GameManager mGameManager;
    public Text EnemyCounter;
    // Start is called before the first frame update
    void Start()
    {
        mGameManager = FindObjectOfType<GameManager>();
    }

    // Update is called once per frame
    void Update()
    {
        // The scan runs again every frame, so destroyed enemies drop out of the counter. Once none
        // remain, levelComplete is called on every frame.
        enemies = GameObject.FindGameObjectsWithTag("enemy");
        EnemyCounter.text = enemies.Length.ToString();
        if (enemies.Length == 0)
        {
            mGameManager.levelComplete();
            Debug.Log("complete");
        }
    }
}
