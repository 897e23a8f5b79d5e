/*
 * Sets a random vertical scale once at startup and keeps the other axes.
 */
using UnityEngine;

[System.Serializable]
public class high : MonoBehaviour {

	public float Hmin;
	public float H;
	private float x;
	void Start ()
	{
		// With Hmin 1 and H 3, the height falls between 1.1 and 3.
		x=Random.Range((0.1f+Hmin),H);
		Vector3 scale=this.transform.localScale;
		scale.y=x;
		this.transform.localScale=scale;
	}
	
	void Update ()
	{
	
	}
}
