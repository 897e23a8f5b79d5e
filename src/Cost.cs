/*
 * Each frame, this looks up a fixed price for the current INICIO.Materiales and shows it on the
 * attached TextMesh. The price is set only when that material's INICIO.INTER entry is 0; otherwise
 * the text is empty.
 */
using System;
using ControlFreak2;
using UnityEngine;

[Serializable]
public class Cost : MonoBehaviour
{
	public virtual void Start()
	{
	}

	public virtual void Update()
	{
		// The cost is reset to -1 every frame, so an earlier price never carries over. If no rule
		// below matches, -1 stays and means "no price".
		INICIO.Cost = -1;
		// Each check tests Materiales first, so && only reads INICIO.INTER when Materiales is
		// between 0 and 19. For example, Materiales 3 with INTER[3] == 0 gives 610; a nonzero
		// INTER[3] leaves -1.
		if (INICIO.Materiales == 0 && INICIO.INTER[INICIO.Materiales] == 0)
			INICIO.Cost = 100;
		if (INICIO.Materiales == 1 && INICIO.INTER[INICIO.Materiales] == 0)
			INICIO.Cost = 250;
		if (INICIO.Materiales == 2 && INICIO.INTER[INICIO.Materiales] == 0)
			INICIO.Cost = 420;
		if (INICIO.Materiales == 3 && INICIO.INTER[INICIO.Materiales] == 0)
			INICIO.Cost = 610;
		if (INICIO.Materiales == 4 && INICIO.INTER[INICIO.Materiales] == 0)
			INICIO.Cost = 810;
		if (INICIO.Materiales == 5 && INICIO.INTER[INICIO.Materiales] == 0)
			INICIO.Cost = 1030;
		if (INICIO.Materiales == 6 && INICIO.INTER[INICIO.Materiales] == 0)
			INICIO.Cost = 1240;
		if (INICIO.Materiales == 7 && INICIO.INTER[INICIO.Materiales] == 0)
			INICIO.Cost = 1400;
		if (INICIO.Materiales == 8 && INICIO.INTER[INICIO.Materiales] == 0)
			INICIO.Cost = 1600;
		if (INICIO.Materiales == 9 && INICIO.INTER[INICIO.Materiales] == 0)
			INICIO.Cost = 1790;
		if (INICIO.Materiales == 10 && INICIO.INTER[INICIO.Materiales] == 0)
			INICIO.Cost = 2000;
		if (INICIO.Materiales == 11 && INICIO.INTER[INICIO.Materiales] == 0)
			INICIO.Cost = 2300;
		if (INICIO.Materiales == 12 && INICIO.INTER[INICIO.Materiales] == 0)
			INICIO.Cost = 2540;
		if (INICIO.Materiales == 13 && INICIO.INTER[INICIO.Materiales] == 0)
			INICIO.Cost = 2800;
		if (INICIO.Materiales == 14 && INICIO.INTER[INICIO.Materiales] == 0)
			INICIO.Cost = 3000;
		if (INICIO.Materiales == 15 && INICIO.INTER[INICIO.Materiales] == 0)
			INICIO.Cost = 3400;
		if (INICIO.Materiales == 16 && INICIO.INTER[INICIO.Materiales] == 0)
			INICIO.Cost = 3800;
		if (INICIO.Materiales == 17 && INICIO.INTER[INICIO.Materiales] == 0)
			INICIO.Cost = 4200;
		if (INICIO.Materiales == 18 && INICIO.INTER[INICIO.Materiales] == 0)
			INICIO.Cost = 4800;
		if (INICIO.Materiales == 19 && INICIO.INTER[INICIO.Materiales] == 0)
			INICIO.Cost = 6000;
		// A cost of -1 shows blank text rather than "-1". Any other cost is turned into its
		// decimal string.
		if (INICIO.Cost == -1)
			GetComponent<TextMesh>().text = string.Empty;
		else
			GetComponent<TextMesh>().text = string.Empty + INICIO.Cost;
	}
	
}
