/*
 * Each frame, sets shop buttons from INICIO's static state: Buy or Select follows the INTER entry
 * at index Materiales, and Btn1 and Btn2 follow where that index sits.
 */
using UnityEngine;

public class BuyBTN : MonoBehaviour
{
	public GameObject btnBuy;
	public GameObject btnSelect;
	public GameObject Btn1;
	public GameObject Btn2;
	// Use this for initialization
	void Start ()
	{
	
	}
	
	// Update is called once per frame
	void Update ()
	{
		if(INICIO.INTER[INICIO.Materiales] == 0)
		{
			btnBuy.SetActive(true);
			btnSelect.SetActive(false);
		}else{
			btnBuy.SetActive(false);
			btnSelect.SetActive(true);
		}

		if(INICIO.Materiales > 0)
			Btn2.SetActive(true);
		else
			Btn2.SetActive(false);

		// At Materiales 0 only Btn1 shows; at 19 only Btn2 shows.
		if(INICIO.Materiales < 19)
			Btn1.SetActive(true);
		else
			Btn1.SetActive(false);
	}
}
