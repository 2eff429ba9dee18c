using UnityEngine;

public class PlayerPositionManager : MonoBehaviour
{
    public static int currentLevel;
    public int level;

    // Awake runs before any Start, so the level is set before health and lastlvllogic read it.
    void Awake()
    {
        currentLevel = level;
    }
}
