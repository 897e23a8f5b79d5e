/*
 * Flies the player's ship from touch sticks and keeps the shared flight state in INICIO current.
 * When the ship is dead or the mission is complete, each Update blows the ship up. Otherwise
 * Update publishes position and rotation, reads five sticks for steering, brake, boost, cannon
 * fire and missiles, applies any forced turn from INICIO.Rotar/Rotar2, then refills and clamps the
 * bars. Brake and boost work by setting INICIO.Brake, which CorreDog and Generar add to the base
 * speed.
 */
using System;
using System.Collections;
using UnityEngine;

[Serializable]
public class Control : MonoBehaviour
{
    public TouchController ctrl;

    public GameObject CAM;

    public GameObject Cannon1;

    public GameObject Cannon2;

    public GameObject CAME;

    public float s;

    public GameObject Explo;

    private Quaternion rot = Quaternion.identity;

    public virtual void Start()
    {
        // Zero cannons disables both, one enables the first, and two or more enable both.
        if (INICIO.Cannons >= 1)
        {
            Cannon1.SetActive(true);
        }
        else
            Cannon1.SetActive(false);
        if (INICIO.Cannons >= 2)
            Cannon2.SetActive(true);
        else
            Cannon2.SetActive(false);
    }

    public virtual void Update()
    {
        if (INICIO.Muerto || INICIO.MisionComplete)
        {
            // Explota destroys this object, so Update does not run again after this frame.
            StartCoroutine(Explota());
        }
        else
        {
            INICIO.Pos = transform.position;
            // These are quaternion components, not Euler angles.
            INICIO.Rot.x = transform.rotation.x;
            INICIO.Rot.y = transform.rotation.y;
            INICIO.Rot.z = transform.rotation.z;
            if (ctrl != null)
            {
                TouchStick stick = ctrl.GetStick(STICK_STICK2);
                TouchStick stick2 = ctrl.GetStick(STICK_STICKSHOT);
                TouchStick stick3 = ctrl.GetStick(STICK_STICKBRAKE);
                TouchStick stick4 = ctrl.GetStick(STICK_STICKRUN);
                TouchStick stick5 = ctrl.GetStick(STICK_MISSILE);
                if (stick.Pressed())
                {
                    Vector2 vec = stick.GetVec();
                    // Stick steering is ignored while a forced turn from Colision is in progress.
                    if (INICIO.Rotar == 0f && INICIO.Rotar2 == 0f)
                    {
                        s = vec.x * -5f;
                        transform.Translate(0f, vec.y * Time.deltaTime, 0f);
                        if (INICIO.Rotar != 0f)
                            vec.x = 0f;
                        if (INICIO.Rotar2 != 0f)
                            vec.y = 0f;
                        // Brack here still holds the value that brake or boost set in the previous
                        // frame, because it is reset below: 3 turns faster while braking and 0.5
                        // slower while boosting.
                        transform.Rotate(new Vector3(vec.y * -30f * Brack, vec.x * 30f * Brack, 0f) * Time.deltaTime);
                        CAM.transform.Rotate(new Vector3(0f, 0f, vec.x * -5f * Time.deltaTime));
                    }
                }
                // Shot, brake and boost state are reset each frame and hold only while their stick
                // is pressed.
                CANNOS.ShotOff = false;
                INICIO.Brake = 0f;
                Brack = 1.5f;
                if (stick3.Pressed() && INICIO.Rotar == 0f && INICIO.Rotar2 == 0f)
                {
                    if (!(INICIO.AceleraBar <= 5f))
                    {
                        // With the default DatCom3 of 10 the drain is 10 - 10/15, about 9.33 a
                        // second, and with DatCom2 at 25 braking gives a Brake of -7.5.
                        INICIO.AceleraBar = INICIO.AceleraBar - (10f - INICIO.DatCom3 / 15f) * Time.deltaTime;
                        INICIO.Brake = -5f - INICIO.DatCom2 / 10f;
                        Brack = 3f;
                    }
                }
                if (stick4.Pressed() && INICIO.Rotar == 0f && INICIO.Rotar2 == 0f)
                {
                    if (!(INICIO.DamaBar <= 5f))
                    {
                        INICIO.DamaBar = INICIO.DamaBar - (10f - INICIO.DatCom3 / 15f) * Time.deltaTime;
                        // With speed 240 and DatCom2 25 this is 240 × 2.55 = 612 added to the
                        // speed.
                        INICIO.Brake = INICIO.speed * (1.3f + INICIO.DatCom2 / 20f);
                        Brack = 0.5f;
                    }
                }
                if (stick2.Pressed() && INICIO.Rotar == 0f && INICIO.Rotar2 == 0f)
                {
                    CANNOS.ShotOff = true;
                }
                if (stick5.Pressed())
                {
                    if (INICIO.MIS > 0)
                        INICIO.SHOTmis = true;
                }
            }
            if (INICIO.Rotar != 0f)
            {
                transform.Rotate(new Vector3(0f, INICIO.Rotar, 0f) * Time.deltaTime);
            }
            if (INICIO.Rotar2 != 0f)
            {
                transform.Rotate(new Vector3(INICIO.Rotar2, 0f, 0f) * Time.deltaTime);
            }
            CAM.transform.Rotate(new Vector3(0f, 0f, s * Time.deltaTime));
            if (INICIO.DamaBar > 100f)
                INICIO.DamaBar = 100f;
            if (INICIO.DamaBar < 100f)
                INICIO.DamaBar = INICIO.DamaBar + 0.3f * Time.deltaTime;
            if (INICIO.AceleraBar < 100f)
                INICIO.AceleraBar = INICIO.AceleraBar + 0.3f * Time.deltaTime;
            if (INICIO.AceleraBar > 100f)
                INICIO.AceleraBar = 100f;
            if (INICIO.Energia > 100f)
                INICIO.Energia = 100f;
        }
    }

    public virtual IEnumerator Explota()
    {
        CAME.SetActive(false);
        Instantiate(Explo, this.gameObject.transform.position, rot);
        Destroy(this.gameObject);
        yield return new WaitForSeconds(0.1f);
    }

    public virtual void Main()
    {
    }

    [NonSerialized]
    public static float Brack = 1f;

    [NonSerialized]
    private static int STICK_STICKSHOT = 1;

    [NonSerialized]
    private static int STICK_STICK2 = 0;

    [NonSerialized]
    private static int STICK_STICKBRAKE = 2;

    [NonSerialized]
    private static int STICK_STICKRUN = 3;

    [NonSerialized]
    private static int STICK_MISSILE = 4;
}
