/*
 * Copies the inspector flag bq into INICIO.Escudo every frame.
 */
using System;
using ControlFreak2;
using UnityEngine;

[Serializable]
public class Escudo : MonoBehaviour
{
	public bool bq = false;

	public virtual void Start()
	{
	}

	public virtual void Update()
	{
		INICIO.Escudo = bq;
	}
	
}
