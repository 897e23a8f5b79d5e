// Stand-in for the touch-control asset: the sticks that Control reads and the one call by which the
// host (the player's finger) presses a stick with a vector. Not the asset; written from its callers.
using UnityEngine;

public class TouchController : MonoBehaviour
{
    public TouchStick[] sticks = new TouchStick[0];

    public TouchStick GetStick(int index) { return sticks[index]; }
}

public class TouchStick
{
    public string name;
    private bool pressed;
    private Vector2 vec;

    public TouchStick(string name) { this.name = name; }

    // The host's part: a press with the stick's vector, each part from -1 to 1, and the release.
    public void Press(Vector2 vec) { pressed = true; this.vec = vec; }
    public void Release() { pressed = false; vec = new Vector2(0f, 0f); }

    public bool Pressed() { return pressed; }
    public Vector2 GetVec() { return vec; }
}

namespace ControlFreak2
{
    // The gun that a bullet links to through BulletJS.Init; no script of this project fires one.
    public class GunJS : MonoBehaviour
    {
    }
}
