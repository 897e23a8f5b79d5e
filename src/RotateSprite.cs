/*
 * Flickers the SpriteRenderer vertically: flipY turns on after 0.02 seconds and off after another
 * 0.02 seconds, repeating while the object is active.
 */
using UnityEngine;
using System.Collections;

public class RotateSprite : MonoBehaviour{

public bool st;

public virtual void Start(){

}

public virtual void Update () {
StartCoroutine(rot());
}


    public virtual IEnumerator rot () {
    
if(st==false){
// Setting st before the first wait keeps the coroutines started on later frames from overlapping
// this one.
st=true;
        yield return new WaitForSeconds(0.02f);
        GetComponent<SpriteRenderer>().flipY=true;
       
        yield return new WaitForSeconds(0.02f);
        GetComponent<SpriteRenderer>().flipY=false;
         st=false;
 }   
    }

public virtual void Main () {
}
}
