/*
 * Lays down rows of prefabs from Objetivo ahead of the spawner. Start builds Distancia rows at
 * once. After that, Update keeps starting render, whose s flag lets only one copy run at a time,
 * and each copy adds one row and then waits before the next.
 */
using System;
using System.Collections;
using UnityEngine;

[Serializable]
public class Generar : MonoBehaviour
{
    public virtual void Start()
    {
        for (int i = 0; i < Distancia; i++)
        {
            // Columns are 100 units apart and centred on 0: an Ancho of 9 gives j from -4 to 4,
            // and after the last column the spawner steps 100 units along z.
            for (int j = -Ancho / 2; j < Ancho - Ancho / 2; j++)
            {
                Vector3 newPosition = transform.position;
                newPosition.x = j * 100;
                transform.position = newPosition;
                r = UnityEngine.Random.Range(0, Objetivo.Length);
                // Start places only the first prefab, while render picks a random one.
                Instantiate(Objetivo[0], this.gameObject.transform.position, rot);
                if (j >= Ancho - Ancho / 2 - 1)
                {
                    Vector3 newPosition2 = transform.position;
                    newPosition2.z = transform.position.z + 100f;
                    transform.position = newPosition2;
                }
            }
        }
    }

    public virtual void Update()
    {
        StartCoroutine(render());
    }

    public virtual IEnumerator render()
    {
        if (s)
            yield break;
        s = true;
        for (int item = -Ancho / 2; item < Ancho - Ancho / 2; item++)
        {
            Vector3 newPosition = transform.position;
            newPosition.x = item * 100;
            transform.position = newPosition;
            r = UnityEngine.Random.Range(0, Objetivo.Length);
            Instantiate(Objetivo[r], this.gameObject.transform.position, rot);
            if (item >= Ancho - Ancho / 2 - 1)
            {
                Vector3 newPosition2 = transform.position;
                newPosition2.z = transform.position.z + 100f;
                transform.position = newPosition2;
            }
        }
        V = INICIO.Brake;
        if (!(INICIO.Brake >= 0f))
            V = 0f;
        // The wait shrinks as speed grows so that rows keep pace: 90/240 = 0.375 s at rest and
        // 90/852 ≈ 0.106 s when boosting; a negative brake counts as 0.
        yield return new WaitForSeconds(90f / (INICIO.speed + V));
        s = false;
    }

    public virtual void Main()
    {
    }

    public GameObject[] Objetivo;

    public int Ancho = 9;

    public int Distancia = 5;

    public bool s;

    private Quaternion rot = Quaternion.identity;

    private int r;

    private float V;
}
