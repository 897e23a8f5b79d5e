using UnityEngine;

public class CANNOS : MonoBehaviour
{
	static public bool ShotOff;
	// Use this for initialization
	void Start ()
	{
	
	}
	
	// Update is called once per frame
	void Update ()
	{
		// ShotOff false sets Estados 0, true sets 1, every frame.
		if(ShotOff == false)
			GetComponent<Animator>().SetInteger("Estados",0);
		if(ShotOff == true)
			GetComponent<Animator>().SetInteger("Estados",1);
	}
}
