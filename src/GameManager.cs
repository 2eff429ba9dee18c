/*
 * Turns on the level-complete or level-failed panel when the matching method is called.
 */
using UnityEngine;

public class GameManager : MonoBehaviour
{
    public GameObject levelCompletePanel;
    public GameObject levelFailedPanel;

    public void levelComplete()
    {
        levelCompletePanel.SetActive(true);
    }

    public void levelFailed()
    {
        levelFailedPanel.SetActive(true);
    }
}
