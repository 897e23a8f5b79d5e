/*
 * Cycles two objects in a loop once a shared start flag is set: A shows alone for Tiempo seconds,
 * then B alone for Tiempo, then both stay hidden for Tiempo2 before the cycle repeats.
 */
using UnityEngine;
using System.Collections;

public class ActivaBanner : MonoBehaviour{
   
    public GameObject A;
    public GameObject B;
    public float Tiempo;
    public float Tiempo2;
    public int i;
    public bool s;
    /// <summary>
    /// Static, so the first instance whose Start finishes waiting releases every instance at once.
    /// </summary>
    public static bool s2;


    public virtual IEnumerator Start(){
   
     yield return new WaitForSeconds (Tiempo);
     s2=true;
    }
    
public virtual void Update(){
    // A new coroutine starts every frame, but the check on s lets only one cycle run at a time.
    // The others end at once.
    StartCoroutine(car());
}
public virtual IEnumerator car(){

if(s==false && s2==true){
    s=true;
A.SetActive (true);
B.SetActive (false);
 yield return new WaitForSeconds (Tiempo);
 A.SetActive (false);
B.SetActive (true);
yield return new WaitForSeconds (Tiempo);
A.SetActive (false);
B.SetActive (false);
yield return new WaitForSeconds (Tiempo2);
s=false;
}

}

public virtual void Main(){
}

}
