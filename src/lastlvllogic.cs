using UnityEngine;

public class lastlvllogic : MonoBehaviour
{
    public GameObject next;
    public GameObject congomessage;
    // Start is called before the first frame update
    void Start()
    {
        // Level 9 is the last level, so next is hidden and congomessage is shown in its place.
        if (PlayerPositionManager.currentLevel == 9)
        {
            next.SetActive(false);
            congomessage.SetActive(true);
        }
        else
        {
            next.SetActive(true);
            congomessage.SetActive(false);
        }
    }

    // Update is called once per frame
    void Update()
    {

    }
}
