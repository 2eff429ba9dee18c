using UnityEngine;
using UnityEngine.UI;
using UnityEngine.SceneManagement;

public class yellowcarlvl1instan : MonoBehaviour
{

    public GameObject redcar;
    public GameObject instentiateObj;
    // Use this for initialization
    void Start()
    {
        // First spawn at 40 seconds, then every 40 seconds; string must match the method name.
        InvokeRepeating("intenteater", 40, 40f);

    }

    // Update is called once per frame
    void Update()
    {

    }

    void intenteater()
    {
        instentiateObj = Instantiate(redcar, transform.position + new Vector3(0, 0, 5), transform.rotation);
    }
}
