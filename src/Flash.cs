/*
 * When INICIO.Cogen is set, this clears the flag and pulses the Animator's "Estados" to 1 for 0.1
 * seconds, then back to 0.
 */
using System;
using ControlFreak2;
using System.Collections.Generic;
using UnityEngine;

[Serializable]
public class Flash : MonoBehaviour
{
	public bool f = false;

	public virtual void Start()
	{
	}

	public virtual void Update()
	{
		if (INICIO.Cogen)
			StartCoroutine(star());
	}

	public virtual System.Collections.IEnumerator star()
	{
		// While a pulse runs, f makes any extra coroutine exit at once. INICIO.Cogen then stays
		// set, so a later frame can start another pulse.
		if (!f)
		{
			f = true;
			INICIO.Cogen = false;
			GetComponent<Animator>().SetInteger("Estados", 1);
			yield return new WaitForSeconds(0.1f);
			GetComponent<Animator>().SetInteger("Estados", 0);
			f = false;
		}
	}
	
}
