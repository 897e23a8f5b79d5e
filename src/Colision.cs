/*
 * Handles trigger contacts for several kinds of objects, choosing behaviour by this object's tag
 * and name. The player's contact points drain INICIO.Energia and nudge the player's rotation,
 * NoPasa2 walls force a turn through INICIO.Rotar2, bullets spawn Objetivo and destroy themselves,
 * pickups raise a bar, and Generado objects toggle Objetivo on entering Quitar or ColisionExit.
 * Physics callbacks set Rot and the static RotDIR/RotDIR2, then Update turns the object named
 * Player each frame until the Rota coroutine clears Rot.
 */
using System;
using System.Collections;
using UnityEngine;

[Serializable]
public class Colision : MonoBehaviour
{
    public GameObject Objetivo;

    public GameObject Objetivo2;

    private bool Rot;

    private Quaternion rot = Quaternion.identity;

    private bool d;

    private bool s;

    /// <summary>
    /// The object named Player, found in Start; Update rotates it while Rot is set.
    /// </summary>
    private GameObject MIRA;

    public string Quitado;

    /// <summary>
    /// Static, so every instance shares the latest values; contact points set them to -4 or 4, and
    /// Update applies RotDIR about x and RotDIR2 about y, in degrees per frame.
    /// </summary>
    [NonSerialized]
    public static int RotDIR = 1;

    [NonSerialized]
    public static int RotDIR2 = 1;

    public virtual IEnumerator Start()
    {
        MIRA = GameObject.Find("Player");
        if (gameObject.tag == "Generado")
        {
            Objetivo.SetActive(false);
            if (Objetivo2 != null)
                Objetivo2.SetActive(false);
            d = false;
        }
        if (gameObject.name == "Quitar")
        {
            // The sphere collider is switched on only after 0.1 seconds, so this object's triggers
            // start after that delay.
            yield return new WaitForSeconds(0.1f);
            GetComponent<SphereCollider>().enabled = true;
        }
    }

    public virtual void Update()
    {
        if (Rot)
        {
            MIRA.transform.Rotate(RotDIR, RotDIR2, 0f);
            // Rota is started every frame, but its s guard keeps only one timer running, so Rot
            // clears about 0.1 seconds after it was set unless a contact sets it again.
            StartCoroutine(Rota());
        }
    }

    public virtual void OnTriggerStay(Collider other)
    {
        if (other.tag != "Atomo1" && other.tag != "Atomo2" && other.tag != "Atomo3" && other.tag != "BalaEne" && other.tag != "Contacto" && other.tag != "Quitar" && this.gameObject.tag == "Player" && other.tag != "Bala" && other.tag != "NoPasa2" && other.tag != "NoPasa" && other.tag != "Quitar")
        {
            if (!(INICIO.Energia <= 0) && !INICIO.Escudo)
            {
                // The drain is per second: with the default DatCom4 of 20 it is 130 energy a
                // second, about 2.2 per frame at 60 fps.
                INICIO.Energia -= (150 - INICIO.DatCom4) * Time.deltaTime;
                INICIO.Damag = true;
            }
            if (this.gameObject.name == "CONTACTO (1)")
            {
                RotDIR = -4;
                Rot = true;
                StartCoroutine(Rota());
            }
            if (this.gameObject.name == "CONTACTO (2)")
            {
                RotDIR = 4;
                Rot = true;
                StartCoroutine(Rota());
            }
            if (this.gameObject.name == "CONTACTO (3)")
            {
                RotDIR2 = 4;
                Rot = true;
                StartCoroutine(Rota());
            }
            if (this.gameObject.name == "CONTACTO (4)")
            {
                RotDIR2 = -4;
                Rot = true;
                StartCoroutine(Rota());
            }
        }

        if (other.name == "CONTACTO (1)" && this.gameObject.tag == "NoPasa2")
        {
            // Control turns the player at this many degrees per second about x and ignores the
            // steering stick until OnTriggerExit sets it back to 0.
            INICIO.Rotar2 = -90;
        }
        else if (other.name == "CONTACTO (2)" && this.gameObject.tag == "NoPasa2")
            INICIO.Rotar2 = 90;
    }

    public virtual IEnumerator OnTriggerEnter(Collider other)
    {
        if (gameObject.tag == "Generado" && other.tag == "Quitar" && Objetivo != null)
        {
            Objetivo.SetActive(true);
            if (Objetivo2 != null)
                Objetivo2.SetActive(true);
        }
        if (gameObject.tag == "Generado" && other.tag == "ColisionExit")
        {
            Objetivo.SetActive(false);
            if (Objetivo2 != null)
                Objetivo2.SetActive(false);
        }
        if (!INICIO.Escudo && other.tag == "BalaEne")
        {
            if (gameObject.name == "CONTACTO (1)" || gameObject.name == "CONTACTO (2)" || gameObject.name == "CONTACTO (3)" || gameObject.name == "CONTACTO (4)")
            {
                if (!(INICIO.Energia <= 0))
                {
                    // This runs once on entry but is still scaled by Time.deltaTime: 100 times
                    // deltaTime, so about 1.7 energy at 60 fps with DatCom4 at 20.
                    INICIO.Energia -= (120 - INICIO.DatCom4) * Time.deltaTime;
                    INICIO.Damag = true;
                }
            }
        }
        if (other.tag != "Atomo1" && other.tag != "Atomo2" && other.tag != "Atomo3" && other.tag != "BalaEne" && other.tag != "Contacto" && other.tag != "NoPasa2" && other.tag != "NoPasa" && other.tag != "Quitar" && other.tag != "Blocks" && other.tag != "Player" && other.tag != "Bala" && gameObject.tag == "Bala")
        {
            Instantiate(Objetivo, gameObject.transform.position, rot);
            yield return new WaitForSeconds(0.1f);
            Destroy(gameObject);
            yield break;
        }
        if (other.tag == "Atomo1" && gameObject.tag == "Player")
        {
            INICIO.Coger = true;
            INICIO.Cogen = true;
            // Coger makes INICIO play its sound on its next Update, and Control clamps the bar
            // back to 100 in its own Update.
            INICIO.AceleraBar += 50;
            Destroy(other.gameObject);
            yield break;
        }
        if (other.tag == "Atomo2" && gameObject.tag == "Player")
        {
            INICIO.Coger = true;
            INICIO.Cogen = true;
            INICIO.Energia += 50;
            Destroy(other.gameObject);
            yield break;
        }
        if (other.tag == "Atomo3" && gameObject.tag == "Player")
        {
            INICIO.Coger = true;
            INICIO.Cogen = true;
            INICIO.DamaBar += 50;
            Destroy(other.gameObject);
            yield break;
        }
    }

    public virtual void OnTriggerExit()
    {
        // Any trigger exit ends a forced turn on both axes, which hands steering back to the
        // stick.
        INICIO.Rotar = 0f;
        INICIO.Rotar2 = 0f;
    }

    public virtual IEnumerator Rota()
    {
        if (s)
            yield break;
        this.s = true;
        yield return new WaitForSeconds(0.1f);
        Rot = false;
        this.s = false;
    }

    public virtual void Main()
    {
    }
}
