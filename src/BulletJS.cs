using System;
using ControlFreak2;
using UnityEngine;

/// <summary>Sample projectile implementation for a simple weapon.</summary>
[AddComponentMenu("ControlFreak-Demos-JS/BulletJS")]
[Serializable]
public class BulletJS : MonoBehaviour
{
    /// <summary>Linked parent weapon component (this projectile is a clone of this weapon projectile prefab</summary>
    private GunJS gun;

    /// <summary>Projectile's own lifetime - after this time expiration, the instantiated clone will be destroyed.</summary>
    public float maxLifetime = 5f;
    private float lifetime = 0f;

    /// <summary>Worker function - must be called - instance initialization.</summary>
    /// <param name="gun">A parent weapon.</param>
    public virtual void Init(GunJS gun)
    {
        this.gun = gun;
        lifetime = 0f;
    }

    /// <summary>Update mechanic - victual time expiration before the object is destroyed.</summary>
    public virtual void FixedUpdate()
    {
        // Time.deltaTime inside FixedUpdate gives the fixed step, so lifetime counts physics
        // steps; at 0.02 s per step, 5 s expires after about 250 steps.
        lifetime += Time.deltaTime;
        if (lifetime > maxLifetime)
            Destroy(this.gameObject);
    }

    /// <summary>Simple collider hit action.</summary>
    /// <param name="objectHit">Hit collider.</param>
    public virtual void OnTriggerEnter(Collider objectHit)
    {
        if (gun != null)
        {
        }
        // Destroys on any trigger contact, whether or not Init set a gun.
        UnityEngine.Object.Destroy(this.gameObject);
    }
}
