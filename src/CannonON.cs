/*
 * Each frame, shows one, two or three cannon objects to match INICIO.Cannons, and MIS appears only
 * with the third.
 */
using UnityEngine;

public class CannonON : MonoBehaviour
{
	public GameObject Cannon1;
	public GameObject Cannon2;
	public GameObject Cannon3;
	public GameObject MIS;
	// Update is called once per frame
	void Update ()
	{
		if(INICIO.Cannons >= 1)
			Cannon1.SetActive(true);
		else
			Cannon1.SetActive(false);
		
		if(INICIO.Cannons >= 2)
			Cannon2.SetActive(true);
		else
			Cannon2.SetActive(false);

		// A count of 3 or more shows all three; 0 or less hides all.
		if(INICIO.Cannons >= 3)
		{
			Cannon3.SetActive(true);
			MIS.SetActive(true);
		}else
		{
			MIS.SetActive(false);
			Cannon3.SetActive(false);
		}
	}
}
