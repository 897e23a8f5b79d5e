/*
 * Each instance adds one to Generador.OrdenObjetivos when it starts. Toque.Carga resets that count
 * to zero.
 */
using UnityEngine;

public class SumaMIsion : MonoBehaviour
{
    public SumaMIsion() {
    }

    public virtual void Start() {
        Generador.OrdenObjetivos ++;
    }

    public virtual void Update() {
    }

    public virtual void Main() {
    }
}
