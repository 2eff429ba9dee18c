using UnityEngine;

public class destination : MonoBehaviour {
    public GameObject objToDestroy;
	// Use this for initialization
	void Start () 
    {
		
	}
	
	// Update is called once per frame
	void Update () 
    {
		
	}

    void OnTriggerEnter(Collider other)
    {
        if(other.gameObject.tag=="Player")
        {
            // Destroys only the object holding the entering collider, not necessarily its root.
            Destroy(other.gameObject);
        }
    }
}
