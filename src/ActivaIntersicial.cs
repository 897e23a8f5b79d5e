/*
 * Activates A once, Tiempo seconds after the component starts.
 */
using UnityEngine;
using System.Collections;

public class ActivaIntersicial : MonoBehaviour{
   
    public GameObject A;
    public float Tiempo;

    public virtual IEnumerator Start(){
   
     yield return new WaitForSeconds (Tiempo);
     A.SetActive (true);
    }

    public virtual void Update(){
    }

    public virtual void Main(){
    }
    
}
