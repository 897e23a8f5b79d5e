/*
 * Touch-driven menu and HUD controller. Each frame it casts a ray from this object's Camera
 * through the first touch and acts on the hit collider's name. Most buttons act when the touch
 * ends, and the HD switches act when it begins. The shared game state lives in static INICIO
 * fields, which Start and Update also mirror into panels, map and arrow buttons. Scene changes go
 * through the Carga and Salir coroutines, which play FadeOUT and store the async load in
 * INICIO.async for Barra.
 */
using UnityEngine;
using System.Collections;

public class Toque : MonoBehaviour{
   
public GameObject ViewOff;
public GameObject ViewOn;
public GameObject Opt;
public GameObject MAP;
public GameObject Puntero;
public GameObject Fade;
public GameObject FadeOUT;
public GameObject Btn1;
public GameObject Btn2;
public GameObject RADIO;
   private float x;
   private float z;
private Quaternion rot = Quaternion.identity;
       /// <summary>
       /// Set by Carga so that taps ending after a level load has begun are ignored.
       /// </summary>
       private bool carga;
public virtual void Start () {
      if(ViewOff!=null){ 
     // Shows the panel that matches the saved view setting: ViewOn when INICIO.View is true,
     // ViewOff otherwise.
     if(INICIO.View ==false){ViewOff.SetActive (true);
   ViewOn.SetActive (false);} 
    if(INICIO.View ==true){ViewOff.SetActive (false);
   ViewOn.SetActive (true);} 
   } 
    if(Opt!=null){ if(INICIO.Config ==false){ 
   Opt.SetActive (false);} 
    if(INICIO.Config ==true){ 
   Opt.SetActive (true);} 
   }
   if(Puntero !=null){
       // When both the pointer and the map exist, each scene starts with the pointer showing, the
       // map hidden and MiniMap cleared.
       if( MAP!=null){
   Puntero.SetActive(true);
   MAP.SetActive(false);
   INICIO.MiniMap = false;}}
}

public virtual void Update () {
// Death or mission completion hides both the map and the pointer every frame, overriding any
// toggle.
if(INICIO.Muerto ==true || INICIO.MisionComplete==true ){
 if(Puntero !=null){
       if( MAP!=null){
   INICIO.MiniMap = false; 
   Puntero.SetActive(false);
   MAP.SetActive(false);}}}
if(gameObject.name == "CameraPlanets"){
// The entry for the current Materiales index picks the display: 0 shows MAP, and any other value
// shows Puntero. Buy sets it to 1, which swaps them on the next frame.
if( INICIO.INTER[INICIO.Materiales]==0){
    MAP.SetActive(true);
   Puntero.SetActive(false);
    }else{ MAP.SetActive(false);
   Puntero.SetActive(true);}}
if(Btn2 !=null){  
// Arrow visibility follows Materiales. For example, at 0 only Btn1 shows.
if(INICIO.Materiales>0){Btn2.SetActive(true);}else{ Btn2.SetActive(false);}
if(INICIO.Materiales<19){Btn1.SetActive(true);}else{ Btn1.SetActive(false);}}

   if(Input.touchCount > 0)
     {
         
         // Requires a Camera and an AudioSource on this object, and reads only the first touch.
         Ray ray = GetComponent<Camera>().ScreenPointToRay (Input.GetTouch(0).position);
         RaycastHit hit;
         if(Physics.Raycast(ray, out hit))
         {
         // Taps act on release. The name checks below run in order, and a return stops later
         // checks for the same tap.
         if (Input.GetTouch(0).phase == TouchPhase.Ended && carga==false)
             {
           
            
             
            // The six color buttons store 0 to 5 in INICIO.COLOR.
            if(hit.collider.gameObject.name == "UI-SPR_Button03_Glow (1)"){
            GetComponent<AudioSource>().Play();
             INICIO.COLOR=0;
             return;} 
             
            if(hit.collider.gameObject.name == "UI-SPR_Button03_Glow (2)"){
            GetComponent<AudioSource>().Play();
             INICIO.COLOR=1;
             return;}  
             
             if(hit.collider.gameObject.name == "UI-SPR_Button03_Glow (3)"){
            GetComponent<AudioSource>().Play();
             INICIO.COLOR=2;
             return;}  
             
             if(hit.collider.gameObject.name == "UI-SPR_Button03_Glow (4)"){
            GetComponent<AudioSource>().Play();
             INICIO.COLOR=3;
             return;}  
         
             if(hit.collider.gameObject.name == "UI-SPR_Button03_Glow (5)"){
            GetComponent<AudioSource>().Play();
             INICIO.COLOR=4;
             return;}     
             
             if(hit.collider.gameObject.name == "UI-SPR_Button03_Glow (6)"){
            GetComponent<AudioSource>().Play();
             INICIO.COLOR=5;
             return;}              
             
             if(hit.collider.gameObject.name == "SELECT"){
            GetComponent<AudioSource>().Play();
             Fade.SetActive(true);
            // SELECT starts a level load. Carga's own guard prevents a second load if it is tapped
            // again.
            StartCoroutine(Carga());}             

                
             if(hit.collider.gameObject.name == "LOAD"){
            GetComponent<AudioSource>().Play();
             Fade.SetActive(true);
            StartCoroutine(Carga2());}                      
            
             
             if(hit.collider.gameObject.name == "CLOSE"){
            GetComponent<AudioSource>().Play();
             Fade.SetActive(true);
            StartCoroutine(Salir());}                      
             
             if(hit.collider.gameObject.name == "BUY"){
            GetComponent<AudioSource>().Play();
             Buy();}  
             
             if(hit.collider.gameObject.name == "Save"){
            GetComponent<AudioSource>().Play();
             INICIO.Salvar=true;}  
             
            // Returning here keeps the next check from closing the store in the same tap.
            if(hit.collider.gameObject.name == "STORE" && INICIO.Store==false){
            GetComponent<AudioSource>().Play();
                 INICIO.Store=true;
                 return;} 
             
             if(hit.collider.gameObject.name == "STORE" && INICIO.Store==true){
            GetComponent<AudioSource>().Play(); 
                 INICIO.Store=false;
                 return;}   
             if(ViewOff!=null){
             if(hit.collider.gameObject.name == "Voff"){
            GetComponent<AudioSource>().Play();
            ViewOff.SetActive(false);
            ViewOn.SetActive(true);
            INICIO.View=true;
            // The far view widens RADIO's trigger, fog end and INICIO.Distancia together, and Von
            // restores the smaller values.
            RADIO.GetComponent<SphereCollider>().radius=0.7f;
            RenderSettings.fogEndDistance = 1200;
            INICIO.Distancia = 1800;
            return; }  
             
            if(hit.collider.gameObject.name == "Von"){
            GetComponent<AudioSource>().Play();
            ViewOff.SetActive(true);
            ViewOn.SetActive(false);
            INICIO.View=false;
            RADIO.GetComponent<SphereCollider>().radius=0.3f;
            RenderSettings.fogEndDistance = 500;
            INICIO.Distancia = 800;
            return; }    } 
            
            if(hit.collider.gameObject.name == "Boton1" ){
                 // Boton1 raises Materiales by one while it is below 20, and Boton2 lowers it
                 // while it is above 0.
                 if(INICIO.Materiales<20){
            GetComponent<AudioSource>().Play();
            INICIO.Materiales+=1;}}  
                  if(hit.collider.gameObject.name == "Boton2" ){
                 if(INICIO.Materiales>0){
            GetComponent<AudioSource>().Play();
            INICIO.Materiales-=1;}}  
            
             if(hit.collider.gameObject.name == "Map" && INICIO.MiniMap==false){
            GetComponent<AudioSource>().Play();
             if(Opt!=null){ 
          INICIO.Config=false;
                 Opt.SetActive(false);} 
             
             // Opening the map also closes options, so it restores timeScale to 1, which options
             // had set to 0.
             Time.timeScale = 1;
                 MAP.SetActive(true);
                 INICIO.MiniMap=true;
                 return;} 
             if(hit.collider.gameObject.name == "Map" && INICIO.MiniMap==true){
            GetComponent<AudioSource>().Play(); 
                 MAP.SetActive(false);
                 INICIO.MiniMap=false;
                 return;}   
                 if(Opt!=null){ 
            if(hit.collider.gameObject.name == "CONFIG" && INICIO.Config==false){
            GetComponent<AudioSource>().Play();
                 if(MAP!=null){ 
                 MAP.SetActive(false);
                 INICIO.MiniMap=false;}
                 INICIO.Config=true;
                 Opt.SetActive(true);
                 // Options pause game time. Carga and Salir wait in real time so they still work
                 // while paused.
                 Time.timeScale = 0;
                 return;} 
             if(hit.collider.gameObject.name == "CONFIG" && INICIO.Config==true){
            GetComponent<AudioSource>().Play();
                 INICIO.Config=false;
                 Opt.SetActive(false);
                 Time.timeScale = 1;
                 return;}} 
                 
             
             
             
              if(hit.collider.gameObject.name == "ExitGame"){
               GetComponent<AudioSource>().Play();
              // Quits the application. In the Unity editor this does nothing.
              Application.Quit();
             } 
             if(hit.collider.gameObject.name == "Exit"){
             // Sets INICIO.Salvar before Salir, which sets it again only when the player is alive.
             INICIO.Salvar=true;
               GetComponent<AudioSource>().Play();
               StartCoroutine(Salir());
            
             } 
             
             
           if(hit.collider.gameObject.name == "COM (1)"){
                GetComponent<AudioSource>().Play();
                  // Costs triple on each purchase and stop after five. For example, 100 buys the
                  // first, then 300, then 900. The click sounds even when the player cannot afford
                  // it.
                  if(INICIO.Gold>=INICIO.CostCom1){
                       if(INICIO.DatCom1<5){
          INICIO.Gold-=INICIO.CostCom1;
          INICIO.CostCom1 *=3;
          INICIO.Cannons +=1;
          INICIO.DatCom1 +=1;
          INICIO.Salvar=true;
                 }
          }
          return;
          }  
          
              if(hit.collider.gameObject.name == "COM (2)"){
                 // Costs double and each purchase adds 25, so four purchases from 0 reach the cap
                 // of 100. Once capped there is no sound and no return.
                 if(INICIO.DatCom2<100){   GetComponent<AudioSource>().Play();
                  if(INICIO.Gold>=INICIO.CostCom2){
          INICIO.Gold-=INICIO.CostCom2;
          INICIO.CostCom2 *=2;
         INICIO.DatCom2 +=25;
          INICIO.Salvar=true;
          }
          return;
          }
          }  
          
              // Adds 10 per purchase while the cost doubles, so reaching 100 from 0 takes ten
              // purchases.
              if(hit.collider.gameObject.name == "COM (3)"){ 
              if(INICIO.DatCom3<100){ GetComponent<AudioSource>().Play();
                  if(INICIO.Gold>=INICIO.CostCom3){
          INICIO.Gold-=INICIO.CostCom3;
          INICIO.CostCom3 *=2;
          INICIO.DatCom3 +=10;
          INICIO.Salvar=true;
          }
          return;}
          }  
          
              if(hit.collider.gameObject.name == "COM (4)"){ 
                   if(INICIO.DatCom4<100){  GetComponent<AudioSource>().Play();
                  if(INICIO.Gold>=INICIO.CostCom4){
          INICIO.Gold-=INICIO.CostCom4;
          INICIO.CostCom4 *=2;
          INICIO.DatCom4 +=10;
          INICIO.Salvar=true;
          }
          return;}
          }    
          
            // The cost stays fixed and there is no limit, so each affordable tap adds one to
            // INICIO.MIS.
            if(hit.collider.gameObject.name == "COM (5)"){
                 GetComponent<AudioSource>().Play();
                  if(INICIO.Gold>=INICIO.CostCom5){
          INICIO.Gold-=INICIO.CostCom5;
          INICIO.MIS +=1;
          INICIO.Salvar=true;
          }
          return;
          }  
          
             }
             // The HD switches act on touch start and skip the carga guard. 568x319 is half of
             // 1136x639 on each axis.
             if(Input.GetTouch(0).phase == TouchPhase.Began){
             
            if(hit.collider.gameObject.name == "HDOn"){
                  GetComponent<AudioSource>().Play();
                  INICIO.HD = false;
                  Screen.SetResolution (568,319,true);
                  return; }

             if(hit.collider.gameObject.name == "HDOff"){
                  GetComponent<AudioSource>().Play();
                  INICIO.HD = true;
                  Screen.SetResolution (1136,639,true);
                  return;}
             } 

         }
       
   }
}
/// <summary>
/// Runs at most once per scene instance. It resets the INICIO run state and the generator counters
/// that the next level's objects count up from, then loads the Planetas entry at the current
/// Materiales index.
/// </summary>
public virtual IEnumerator Carga(){
   if(carga==false){
       carga=true;
   INICIO.LectObje=false;
    INICIO.Energia=100;
    INICIO.Muerto=false;
    INICIO.NextOBJE=0;
    INICIO.DamaBar=100;
    INICIO.AceleraBar=100;
    INICIO.Matriz=0;
    
    Generador.MAX=0;
    MostrarPuntoMision.ID=0;
    Generador.OrdenObjetivos=0;
    INICIO.MisionComplete=false;
    INICIO.Muerto=false;
    INICIO.TunelTEMP=0;
   
   FadeOUT.SetActive(true);
// The wait lets the fade-out play before loading starts; it counts real time, so open options,
// which pause the game, don't hold it.
yield return new WaitForSecondsRealtime (0.5f);

   // Stored for Barra's progress bar.
   INICIO.async =  Application.LoadLevelAsync (INICIO.Planetas[INICIO.Materiales]); 
   }
   }
   
   /// <summary>
   /// Clears the run flags and starts the fade, but starts no scene load.
   /// </summary>
   public virtual IEnumerator Carga2(){
      INICIO.LectObje=false;
   INICIO.MisionComplete=false;
   INICIO.Muerto=false;
  FadeOUT.SetActive(true);
    yield return new WaitForSeconds (0.5f);
   }
   
   /// <summary>
   /// Saves only when the player is alive, then loads Menu after a real-time wait so that pausing
   /// cannot stall it.
   /// </summary>
   public virtual IEnumerator Salir(){
   INICIO.LectObje=false;
    if(INICIO.Muerto==false){
     INICIO.Salvar=true;}
   FadeOUT.SetActive(true);
    yield return new WaitForSecondsRealtime (0.5f);
  INICIO.async =  Application.LoadLevelAsync("Menu"); 
   }
   
   /// <summary>
   /// Buying deducts INICIO.Cost and marks the current Materiales entry in INTER. Too little gold
   /// changes nothing, and the cost stays the same.
   /// </summary>
   public virtual void Buy(){
   
   

    if(INICIO.Gold>=INICIO.Cost){
            
          INICIO.Gold -= INICIO.Cost;
          INICIO.INTER[INICIO.Materiales]=1;
          INICIO.Salvar=true;}

   }

   public virtual void Main(){
   }
}
