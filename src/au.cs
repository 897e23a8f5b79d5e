/*
 * Empty component whose constructor and Unity callbacks all have empty bodies.
 */
using UnityEngine;

public class au : MonoBehaviour
{public au() {
    }

    public virtual void Start() {
    }

    public virtual void Update() {
    }

    public virtual void Main() {
    }
}
