/*
 * Scrolls the main texture horizontally at scrollSpeed units per second of game time.
 */
using UnityEngine;

public class scrolltextura : MonoBehaviour
{public float scrollSpeed ;
    
    private Renderer rend;

    public scrolltextura() {
        scrollSpeed = 1;
    }

    public virtual void Start() {
        rend = GetComponent<Renderer>();
    }

    public virtual void Update() {
        // The offset grows with total time, so at speed 1 and 2.5 seconds it is 2.5.
        float offset = Time.time * scrollSpeed;
        rend.material.SetTextureOffset("_MainTex", new Vector2(offset, 0));
    }

    public virtual void Main() {
    }
}
