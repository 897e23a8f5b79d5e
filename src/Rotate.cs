/*
 * Gives an object a random yaw when it starts. Stepped mode picks one of four right angles, and
 * FullRot mode picks any whole degree from 0 to 179.
 */
using UnityEngine;

public class Rotate : MonoBehaviour
{public bool FullRot ;

    public int x;
    
    public Rotate() {
    }

    public virtual void Start() {
        
        // The integer Random.Range excludes its maximum, so x is 0 to 3, and each value maps to a
        // different quarter turn.
        if(FullRot == false) { x = Random.Range(0,4);
          if(x == 0) transform.Rotate(0, 90, 0);
          if(x == 1) transform.Rotate(0, 180, 0);
          if(x == 2) transform.Rotate(0, 270, 0);
          if(x == 3) transform.Rotate(0, 0, 0);
          }else
          transform.Rotate(0, Random.Range(0,180), 0);
        
    }

    public virtual void Update() {
    }

    public virtual void Main() {
    }
}
