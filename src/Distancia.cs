/*
 * Sets the Animator's "Estados" integer to 1 while the object named "CAM" is within 950 units, and
 * to 0 beyond that.
 */
using System;
using ControlFreak2;
using UnityEngine;

[Serializable]
public class Distancia : MonoBehaviour
{
	private GameObject MIRA;

	private Quaternion rot = Quaternion.identity;

	public virtual void Start()
	{
		MIRA = GameObject.Find("CAM");
	}

	public virtual void Update()
	{
		// CAM is looked up only once, in Start. If it was not found, neither check passes and the
		// animator is left unchanged. A distance of exactly 950 counts as near.
		if ((MIRA != null) && (Vector3.Distance(MIRA.transform.position, this.transform.position) <= 950f))
			GetComponent<Animator>().SetInteger("Estados", 1);
		if ((MIRA != null) && (Vector3.Distance(MIRA.transform.position, this.transform.position) > 950f))
			GetComponent<Animator>().SetInteger("Estados", 0);
	}
	
}
