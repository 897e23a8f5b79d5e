/*
 * Loading bootstrap: keeps the screen awake, sets full-screen resolution, shows Carg, then starts
 * loading Escene asynchronously and removes itself.
 */
using UnityEngine;
using System.Collections;

public class Load : MonoBehaviour{
    public bool LOAD;
    public string Escene;
 
    public GameObject Carg;
    
    
   public static int Ancho;
   public static int Alto;
   private string Ruta;
   
    public virtual IEnumerator Start () {
   
    Screen.sleepTimeout = SleepTimeout.NeverSleep;
    Screen.SetResolution (1136,639,true);

      // The short waits let the resolution change and Carg appear before the blocking work.
      yield return new WaitForSeconds (0.1f);
  
   
     INICIO.FirstLoad = true;
     INICIO.Cargar = true;
   Carg.SetActive (true);

     yield return new WaitForSeconds (1);
     
     // Stored in INICIO.async so Barra can draw this load's progress.
     INICIO.async =  Application.LoadLevelAsync (Escene); 
     
     
     
     yield return new WaitForSeconds (0.1f);
   
     // Destroys only this loader's object, after the load has been started.
     Destroy(gameObject);
    
   
   
    }
    
   
public virtual void Update () {
 
}

public virtual void carga(){
}

public virtual void Main () {
}
}
