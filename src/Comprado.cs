using UnityEngine;

public class Comprado : MonoBehaviour
{
	// Use this for initialization
	void Start () 
	{
		// This runs once per instance start, so each new instance adds 10000.
		INICIO.Gold = INICIO.Gold + 10000;
		INICIO.Salvar = true;
	}
	
	// Update is called once per frame
	void Update () 
	{
	
	}
}
