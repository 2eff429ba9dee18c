using UnityEngine;
using UnityEngine.UI;

public class walk : MonoBehaviour
{

    public Vector3 whichPosition;
    public float speed;
    public bool ifTire;
    // Use this for initialization
    void Start()
    {
      
    }

    // Update is called once per frame
    void Update()
    {
        if(ifTire == false)
        {
            // Moves this far each frame along local axes.
            transform.Translate(whichPosition * speed);
        }
        if(ifTire == true)
        {
            // Here whichPosition is Euler degrees per frame.
            transform.Rotate(whichPosition * speed);
        }
       
    }
}
