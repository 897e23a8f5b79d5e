/*
 * On start, destroys its own GameObject unless the name matches the one kept for
 * INICIO.Materiales: "Snow" for 0, "Particles" for 4, "Particles Fire" for 5.
 */
using System;
using ControlFreak2;
using UnityEngine;

[Serializable]
public class DestroyMaterial : MonoBehaviour
{
	public virtual void Start()
	{
		if (INICIO.Materiales == 0 && this.gameObject.name == "Snow")
			return;
		if (INICIO.Materiales == 4 && this.gameObject.name == "Particles")
			return;
		if (INICIO.Materiales == 5 && this.gameObject.name == "Particles Fire")
			return;
		Destroy(this.gameObject);
	}

	public virtual void Update()
	{
	}
	
}
