using System;
using UnityEngine;

[Serializable]
public class MostrarPuntoMision : MonoBehaviour
{
	[NonSerialized]
	public static int ID;
}
