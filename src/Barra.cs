/*
 * Each frame a load is running, stretches ec along x to the load progress, so 0.5 gives half
 * width. Fondos shows until progress reaches 0.99.
 */
using UnityEngine;

public class Barra : MonoBehaviour{

    public GameObject ec;
    public GameObject Fondos;
  public virtual void Start () {
     
  }

public virtual void Update () {
  
if(INICIO.async != null){
    
    if(INICIO.async.progress < 0.99f){
    Fondos.SetActive (true);
    }else{
    Fondos.SetActive (false);
    }
    
     Vector3 scale = ec.transform.localScale;
     scale.x = INICIO.async.progress;
     ec.transform.localScale = scale;
}

}

public virtual void Main () {
}
}
