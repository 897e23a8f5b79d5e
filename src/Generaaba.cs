/*
 * On start, spawns one copy of Objetivo at this object's position with no rotation.
 */
using System;
using ControlFreak2;
using UnityEngine;

[Serializable]
public class Generaaba : MonoBehaviour
{
	public GameObject Objetivo;

	private Quaternion rot = Quaternion.identity;

	public virtual void Start()
	{
		Instantiate(Objetivo, this.gameObject.transform.position, rot);
	}
	
}
