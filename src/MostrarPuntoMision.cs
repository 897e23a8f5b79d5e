/*
 * One static ID, excluded from serialization, shared through the class itself.
 */
using System;

[Serializable]
public class MostrarPuntoMision
{
	[NonSerialized]
	public static int ID;
}
