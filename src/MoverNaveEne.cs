/*
 * Drives an enemy that homes in on the object named "CAM", fires type-specific bullet volleys when
 * within 150 units, then climbs and backs away until 200 units off before homing again. Update
 * toggles the shared Shot flag and starts the render coroutine, which sets the VelExaut divisor
 * the retreat uses. Hits in OnTriggerEnter drain Energia; on death the enemy explodes, awards
 * INICIO.Gold by name and by tag, may drop a pickup, and is destroyed. Objective-tagged enemies
 * also claim a slot through the static ID counter shared by all instances.
 */
using System;

using System.Collections;

using UnityEngine;



[Serializable]

public class MoverNaveEne : MonoBehaviour
{
	public int Vel = 5;

	public int Energia = 3;

	private int r;

	private bool Shot;

	public GameObject Puntero;

	public GameObject ObjetivoNEXT;

	[NonSerialized]

	public static int ID;

	public GameObject EXPLO;

	private GameObject MIRA;

	private int DirtrasShot;

	private float VelExaut;

	public GameObject Bala;

	public bool s;

	public GameObject[] OptenOBJ;

	private Quaternion rot = Quaternion.identity;

	public virtual void Start()
	{
		MIRA = GameObject.Find("CAM");

		StartCoroutine(LecturaObj());
	}

	public virtual void Update()
	{
		if (MIRA != null)
		{
			// Runs every frame while in range, so DirtrasShot is rerolled each frame; render's s
			// flag stops overlapping volleys.
			if (Vector3.Distance(MIRA.transform.position, transform.position) <= 150f && Vel > 0)
			{
				Shot = true;

				StartCoroutine(render());

				DirtrasShot = UnityEngine.Random.Range(-100, 100);
			}
			else if (Vel > 0 && !Shot)
			{
				Quaternion tarrotacion = Quaternion.LookRotation(MIRA.transform.position - transform.position);

				transform.rotation = Quaternion.Slerp(transform.rotation, tarrotacion, 5 * Time.deltaTime);

				transform.Translate(0, 0, Vel * Time.deltaTime);
			}

			if (Vel > 0 && Shot)
			{
				// Retreat speed scales with 2/VelExaut: a Raptor (1.5) climbs 80 and backs off
				// about 107 units per second.
				transform.Translate((DirtrasShot * Time.deltaTime / VelExaut) * 2, (60 / VelExaut * Time.deltaTime) * 2, (-80) * Time.deltaTime / VelExaut * 2);
			}

			// Between 150 and 200 units Shot stays set, so the enemy keeps retreating instead of
			// turning back.
			if (Vector3.Distance(MIRA.transform.position, transform.position) >= 200f && Vel > 0 && Shot)
			{
				Shot = false;
			}
		}

		if (Puntero != null)
		{
			// Copies only x and z, so the marker follows the enemy over the ground while keeping
			// its own height.
			Vector3 punteroPos = Puntero.transform.position;

			punteroPos.x = transform.position.x;

			Puntero.transform.position = punteroPos;

			Vector3 punteroPos2 = Puntero.transform.position;

			punteroPos2.z = transform.position.z;
			
			Puntero.transform.position = punteroPos2;
		}
	}

	public virtual void OnTriggerEnter(Collider other)
	{
		if (other.tag == "Bala")
		{
			Energia -= 1;

			// A missile costs 6 energy in total, adding to the generic 1.
			if (other.gameObject.name == "Bala MIS(Clone)")
			{
				Energia -= 5;
			}

			if (Energia <= 0)
			{
				Instantiate(EXPLO, gameObject.transform.position, rot);

				if (gameObject.name == "Pterodactyl")
				{
					INICIO.Gold += 9;
				}
				else
				{
					if (gameObject.name == "Triceratops")
					{
						INICIO.Gold += 14;
					}
					else
					{
						if (gameObject.name == "Raptor")
						{
							INICIO.Gold += 3;
						}
						else
						{
							if (gameObject.name == "brontosaurus")
							{
								INICIO.Gold += 34;
							}
						}
					}
				}

				// Tag gold adds to any name gold, so one kill can pay both.
				if (gameObject.tag == "Objetive")
				{
					INICIO.Gold += 48;
				}
				else
				{
					if (gameObject.tag == "AntiNave")
					{
						INICIO.Gold += 18;
					}
				}

				if (Puntero != null)
				{
					Puntero.SetActive(false);
				}

				if (gameObject.tag == "Objetive" || gameObject.tag == "Enemigo")
				{
					GameObject objeto = (GameObject)Instantiate(OptenOBJ[UnityEngine.Random.Range(0, OptenOBJ.Length)], gameObject.transform.position, rot);

					if (gameObject.name == "AntiNave")
					{
						objeto.transform.Translate(0, 15, 0);
					}
				}

				if (gameObject.tag == "Objetive")
				{
					INICIO.TunelTEMP++;
				}

				Destroy(gameObject);
			}
		}
	}

	public virtual IEnumerator LecturaObj()
	{
		if (gameObject.tag == "Objetive")
		{
			yield return new WaitForSeconds(0.1f);
			// Scans indices 900*M through 900*M+898; with M=2, that is 1800 to 2698.
			for (int ii = 900 * INICIO.Materiales; ii <= (899 + 900 * INICIO.Materiales) - 1; ii++)
			{
				if (Generador.Dinamic[ii] == Generador.MAX && Generador.TotalObjetivos[ID] == ii)
				{
					r = ID;

					ID++;

					// Pushing ii to the end makes the next ii++ exit the loop, so each instance
					// claims at most one ID.
					ii = 899 + 900 * INICIO.Materiales;
				}
			}
		}
	}

	public virtual IEnumerator render()
	{
		// s blocks new volleys until this one's cooldown plus 0.1 s has passed.
		if (!s)
		{
			s = true;

			if (gameObject.name == "Pterodactyl")
			{
				// VelExaut is set before the first yield, so Update's retreat reads it on the same
				// frame.
				VelExaut = 2;

				Instantiate(Bala, gameObject.transform.position, rot);

				yield return new WaitForSeconds(0.4f);
			}

			if (gameObject.name == "Triceratops")
			{
				VelExaut = 3;

				GameObject objeto1 = (GameObject)Instantiate(Bala, gameObject.transform.position, rot);

				GameObject objeto2 = (GameObject)Instantiate(Bala, gameObject.transform.position, rot);

				GameObject objeto22 = (GameObject)Instantiate(Bala, gameObject.transform.position, rot);

				objeto1.transform.Translate(-11, 0, 0);

				objeto2.transform.Translate(0, 10, 0);

				objeto22.transform.Translate(11, 0, 0);

				yield return new WaitForSeconds(1.1f);
			}

			if (gameObject.name == "Raptor")
			{
				VelExaut = 1.5f;

				GameObject objeto3 = (GameObject)Instantiate(Bala, gameObject.transform.position, rot);

				GameObject objeto33 = (GameObject)Instantiate(Bala, gameObject.transform.position, rot);

				objeto3.transform.Translate(-14, 0, 0);

				objeto33.transform.Translate(14, 0, 0);

				yield return new WaitForSeconds(0.3f);
			}

			if (gameObject.name == "brontosaurus")
			{
				VelExaut = 11;

				Instantiate(Bala, gameObject.transform.position, rot);

				yield return new WaitForSeconds(0.3f);
			}

			yield return new WaitForSeconds(0.1f);

			s = false;
		}
	}
}
