using UnityEngine;
using UnityEngine.Advertisements;
using UnityEngine.UI;

public class RewardManager : MonoBehaviour
{
    // Start is called before the first frame update
    void Start()
    {

    }

    // Update is called once per frame
    void Update()
    {

    }

    public void reward()
    {
        Kaizen.Ads.rewardPlayerNow();
    }
    public void backToMain()
    {
        Application.LoadLevel("startMenu");
    }

    public void gotoLevel(string levelName)
    {
        Application.LoadLevel(levelName);
    }
    public void backToShop()
    {
        // Loads the scene one build index below the current one, so the shop must sit just before
        // it in the build list.
        Application.LoadLevel(Application.loadedLevel-1);

    }
}
