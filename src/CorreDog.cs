/*
 * Moves the object along local z at twice the truncated sum of speed, Brake and DatCom2/10: 240 +
 * 0 + 2.5 becomes 242, which gives 484 units a second.
 */
using System;
using UnityEngine;

[Serializable]
public class CorreDog : UnityEngine.MonoBehaviour
{
    private int Vel = 5;

    public virtual void Start()
    {
    }

    public virtual void Update()
    {
        Vel = (int)(INICIO.speed + INICIO.Brake + INICIO.DatCom2 / 10f);
        transform.Translate(0f, 0f, Vel * Time.deltaTime * 2f);
    }

    public virtual void Main()
    {
    }
}
