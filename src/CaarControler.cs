/*
 * Each frame, moves or spins this object by whichPosition times speed, chosen by ifTire.
 */
using UnityEngine;

public class CaarControler : MonoBehaviour {
	public Vector3 whichPosition = Vector3.zero;
	public float speed = 0;
	public bool ifTire;
	void Start () {
	
	}
	

	void Update () {
		if(!ifTire){
		transform.Translate (whichPosition * speed);
		}else if(ifTire)
		{
			// Here whichPosition acts as Euler angles in degrees per frame.
			transform.Rotate(whichPosition * speed);
		}
	}
}
