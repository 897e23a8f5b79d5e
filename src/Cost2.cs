/*
 * Each frame, shows INICIO.Cost2 on the TextMesh, forcing it to 0 first whenever INICIO.NAVES is
 * 0.
 */
using System;
using ControlFreak2;
using UnityEngine;

[Serializable]
public class Cost2 : MonoBehaviour
{
	public virtual void Start()
	{
	}

	public virtual void Update()
	{
		if (INICIO.NAVES == 0)
			INICIO.Cost2 = 0;
		GetComponent<TextMesh>().text = string.Empty + INICIO.Cost2;
	}
	
}
