/*
 * Shows exactly one of three buttons chosen by the static btn value. Because btn is static, every
 * instance shows the same choice.
 */
using UnityEngine;

public class screen : MonoBehaviour{

    public GameObject  btn1;
    public GameObject  btn2;
    public GameObject  btn3;
    public static int btn;
    
    public static bool toc;

public virtual void Start () {

}
public virtual void Update () {

// Values of btn other than 0, 1 and 2 leave the buttons as they were.
if(btn==0){btn1.SetActive (true);
btn2.SetActive (false);
btn3.SetActive (false);}
if(btn==1){btn1.SetActive (false);
btn2.SetActive (true);
btn3.SetActive (false);}
if(btn==2){btn1.SetActive (false);
btn2.SetActive (false);
btn3.SetActive (true);}

}

public virtual void Main () {
}
}
