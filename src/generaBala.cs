/*
 * Spawns Objetivo at this object's position. Flag s allows only one spawn per cycle: a 0.1 second
 * cycle, or 1.2 seconds if the object is tagged "Enemigo".
 */
using System;
using ControlFreak2;
using System.Collections.Generic;
using UnityEngine;

[Serializable]
public class generaBala : MonoBehaviour
{
	public GameObject Objetivo;

	public bool s = false;

	public int Timer = 20;

	private int Timex;

	private Quaternion rot = Quaternion.identity;

	public virtual void Start()
	{
	}

	public virtual void Update()
	{
		// Objects named "Torret" fire only when Random.Range(0, Timer) returns 1, with Timer
		// excluded from the range. With Timer 20 that is about 1 frame in 20; a Timer of 1 or less
		// never fires.
		if (this.gameObject.name == "Torret")
		{
			Timex = UnityEngine.Random.Range(0, Timer);
			if (Timex != 1)
				return;
		}
		StartCoroutine(render());
	}

	public virtual System.Collections.IEnumerator render()
	{
		bool isEnemy;
		
		if (!s)
		{
			s = true;
			Instantiate(Objetivo, this.gameObject.transform.position, rot);
			isEnemy = this.gameObject.tag == "Enemigo";
			// Enemies wait 1.1 seconds plus the 0.1 seconds below, 1.2 seconds in total, before s
			// is reset.
			if (isEnemy)
				yield return new WaitForSeconds(1.1f);
			yield return new WaitForSeconds(0.1f);
			s = false;
		}
	}
	
}
