/*
 * Arms the hit triggers while HeroCtrl reports an attack by tagging them "punch", which the enemy
 * trigger handlers count as hits, and tags them "change" otherwise. During attacks it also turns
 * toward whichever enemy last registered itself.
 */
using UnityEngine;

public class punchTagChanger : MonoBehaviour
{
    public HeroCtrl mHeroControl;
    public GameObject[] hitTriggers;
    public GameObject enemy;

    // Start is called before the first frame update
    void Start()
    {
       
    }

    // Update is called once per frame
    void Update()
    {
        if(mHeroControl.doAtk1 || mHeroControl.doAtk2 || mHeroControl.doAtk2Down)
        {
            for (int i = 0; i < hitTriggers.Length; i++)
            {
                hitTriggers[i].tag = "punch";
                if (enemy != null)
                {
                    transform.LookAt(enemy.transform);
                }
            }
        }
        else
        {
            for (int i = 0; i < hitTriggers.Length; i++)
            {
                hitTriggers[i].tag = "change";

            }
        }
        
    }
}
