/*
 * Destroys its GameObject on the first frame where INICIO.TunelTEMP is at least
 * Generador.OrdenObjetivos.
 */
using System;
using ControlFreak2;
using UnityEngine;

[Serializable]
public class DestruirConInter : MonoBehaviour
{
	[NonSerialized]
	public static int ID = 0;

	public virtual void Start()
	{
	}

	public virtual void Update()
	{
		if (INICIO.TunelTEMP >= Generador.OrdenObjetivos)
			Destroy(this.gameObject);
	}
	
}
