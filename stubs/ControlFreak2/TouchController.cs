// Stand-in for the touch-control asset: the sticks that Control reads and the one call by which the
// host (the player's finger) presses a stick with a vector. Not the asset; written from its callers.
using System;
using UnityEngine;

public class TouchController : MonoBehaviour
{
    public TouchStick[] sticks = new TouchStick[0];

    public TouchStick GetStick(int index) { return sticks[index]; }
}

public class TouchStick
{
    public enum StickDir { Neutral, U, UR, R, DR, D, DL, L, UL }

    public string name;
    private bool pressed;
    private Vector2 vec;

    public TouchStick(string name) { this.name = name; }

    // The host's part: a press with the stick's vector, each part from -1 to 1, and the release.
    public void Press(Vector2 vec) { pressed = true; this.vec = vec; }
    public void Release() { pressed = false; vec = new Vector2(0f, 0f); }

    public bool Pressed() { return pressed; }
    public Vector2 GetVec() { return vec; }
    public float GetTilt() { return Mathf.Clamp(((Vector3)vec).magnitude, 0f, 1f); }

    // Degrees clockwise from up.
    public float GetAngle() { return (float)(Math.Atan2(vec.x, vec.y) * 180.0 / Math.PI + 360.0) % 360f; }

    // One of eight directions, or Neutral for an untilted stick; with a dead zone, also below half tilt.
    public StickDir GetDigitalDir(bool deadZone)
    {
        if (GetTilt() == 0f || (deadZone && GetTilt() < 0.5f))
            return StickDir.Neutral;
        return (StickDir)(1 + (int)Math.Round(GetAngle() / 45f) % 8);
    }

    // The vector on the screen's plane (x, y, 0), or on the ground (x, 0, y), turned by angle
    // degrees about that plane's normal.
    public Vector3 GetVec3d(bool ground, float angle)
    {
        return ground ? Quaternion.AngleAxis(angle, Vector3.up) * new Vector3(vec.x, 0f, vec.y) : Quaternion.AngleAxis(angle, Vector3.forward) * (Vector3)vec;
    }
}

namespace ControlFreak2
{
    // The gun that a bullet links to through BulletJS.Init; no script of this project fires one.
    public class GunJS : MonoBehaviour
    {
    }
}
