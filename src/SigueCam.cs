/*
 * Keeps this object over the object named Player by copying its x and z each frame while leaving
 * its own height unchanged.
 */
using UnityEngine;

public class SigueCam : MonoBehaviour
{
    private GameObject MIRA;

    public SigueCam() {
    }

    public virtual void Start() {
        MIRA = GameObject.Find("Player");
    }

    public virtual void Update() {
        // Nothing moves if no Player object existed when Start ran. The search is not retried.
        if(MIRA != null) { Vector3 pos = transform.position; pos.x = MIRA.transform.position.x; transform.position = pos;
          pos = transform.position; pos.z = MIRA.transform.position.z; transform.position = pos; } 
    }

    public virtual void Main() {
    }
}
