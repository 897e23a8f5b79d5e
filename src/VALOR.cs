/*
 * Each frame, on the objects named CANNON, TURBINA, BOOST and DEFENSE, writes the matching INICIO
 * cost into their TextMesh. The text is blanked once that upgrade reaches the limit Toque
 * enforces.
 */
using UnityEngine;

public class VALOR : MonoBehaviour{
   
  

public virtual void Start () {
 
}
public virtual void Update () {


// Only these four names are matched, so a TextMesh is needed only on those objects, and any other
// object is left unchanged.
if(INICIO.DatCom1>=5){
if(gameObject.name=="CANNON"){GetComponent<TextMesh>().text = "";}}else{if( gameObject.name=="CANNON"){GetComponent<TextMesh>().text = INICIO.CostCom1 + "";}}

if(INICIO.DatCom2>=100){
if(gameObject.name=="TURBINA"){GetComponent<TextMesh>().text = "";}}else{if( gameObject.name=="TURBINA"){GetComponent<TextMesh>().text = INICIO.CostCom2 + "";}}

if(INICIO.DatCom3>=100){
if(gameObject.name=="BOOST"){GetComponent<TextMesh>().text = "";}}else{if( gameObject.name=="BOOST"){GetComponent<TextMesh>().text = INICIO.CostCom3 + "";}}

if(INICIO.DatCom4>=100){
if(gameObject.name=="DEFENSE"){GetComponent<TextMesh>().text = "";}}else{if( gameObject.name=="DEFENSE"){GetComponent<TextMesh>().text = INICIO.CostCom4 + "";}}

}

public virtual void Main () {
}
}
