/*
 * Deactivates its own GameObject once it is at least INICIO.Distancia away from "REFERIDO", which
 * is found once at start.
 */
using System;
using ControlFreak2;
using UnityEngine;

[Serializable]
public class ExitColis : MonoBehaviour
{
	public GameObject MIRA;

	public virtual void Start()
	{
		MIRA = GameObject.Find("REFERIDO");
	}

	public virtual void Update()
	{
		if ((MIRA != null) && (Vector3.Distance(MIRA.transform.position, this.transform.position) >= INICIO.Distancia))
			this.gameObject.SetActive(false);
	}
	
}
