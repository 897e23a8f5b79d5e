using UnityEngine;

public class COLOR : MonoBehaviour
{
	
	/// <summary>
	/// Materials are assigned in the Inspector; this class only stores them.
	/// </summary>
	public Material[] Color;
	// Use this for initialization
	void Start () 
	{
	}

}
