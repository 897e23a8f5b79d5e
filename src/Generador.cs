using System;

/// <summary>
/// Mission tables shared by the objectives: Dinamic holds a 900-slot block for each planet index
/// that Materiales can reach (0 to 20), and TotalObjetivos is indexed by MoverNaveEne.ID.
/// </summary>
[Serializable]
public class Generador
{
	[NonSerialized]
	public static int[] Dinamic = new int[900 * 21];

	[NonSerialized]
	public static int[] TotalObjetivos = new int[900];

	[NonSerialized]
	public static int MAX;

	[NonSerialized]
	public static int OrdenObjetivos;
}
