using UnityEngine;

public class Compras : MonoBehaviour
{
	public GameObject Candado;
	public GameObject[] Naves;
	// Use this for initialization
	void Start ()
	{
	
	}
	
	// Update is called once per frame
	void Update ()
	{
		// While NAVES is 0 this re-applies every frame; Naves needs an element.
		if(INICIO.NAVES == 0)
		{
			Naves[0].SetActive(true);
			Candado.SetActive(false);
			INICIO.Cost2 = 0;
		}
	}
}
