// Stand-in for the third-party hero controller: the player's attack input sets these flags;
// here the example and the tests set them.
using UnityEngine;

public class HeroCtrl : MonoBehaviour
{
    public bool doAtk1, doAtk2, doAtk2Down;
}
