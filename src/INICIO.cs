/*
 * Holds the game's shared state in static fields that Colision, Control, CorreDog and Generar read
 * and write, and drives the HUD from that state. Each Update copies the inspector Speed into the
 * static speed, plays a sound when a pickup sets Coger, and scales the three bar objects to their
 * values. It also checks for the end of the mission: energy at or below 0 shows the failure panel
 * once, and TunelTEMP reaching Generador.OrdenObjetivos shows the success panel after a short
 * delay.
 */
using System;
using System.Collections;
using UnityEngine;

[Serializable]
public class INICIO : MonoBehaviour
{
    public float Speed = 240f;

    /// <summary>
    /// Forced turn rates in degrees per second, yaw for Rotar and pitch for Rotar2; while either is
    /// nonzero, Control ignores steering input.
    /// </summary>
    [NonSerialized]
    public static float Rotar;

    [NonSerialized]
    public static float Rotar2;

    [NonSerialized]
    public static float Fog;

    [NonSerialized]
    public static float Radio;

    [NonSerialized]
    public static bool HD = true;

    [NonSerialized]
    public static float speed;

    /// <summary>
    /// Movement and row spawning add this to speed; it is negative while braking and large and
    /// positive while boosting.
    /// </summary>
    [NonSerialized]
    public static float Brake;

    /// <summary>
    /// Contacts and enemy bullets drain it, pickups raise it, and Control caps it at 100; at 0 or
    /// below the mission fails.
    /// </summary>
    [NonSerialized]
    public static float Energia = 100f;

    [NonSerialized]
    public static int CostCom1 = 730;

    [NonSerialized]
    public static int CostCom2 = 620;

    [NonSerialized]
    public static int CostCom3 = 850;

    [NonSerialized]
    public static int CostCom4 = 790;

    [NonSerialized]
    public static int CostCom5 = 50;

    [NonSerialized]
    public static float DatCom1 = 2f;

    [NonSerialized]
    public static float DatCom2 = 25f;

    [NonSerialized]
    public static float DatCom3 = 10f;

    [NonSerialized]
    public static float Distancia = 800f;

    /// <summary>
    /// Lowers contact and bullet damage, since Colision uses 150 - DatCom4 and 120 - DatCom4 as its
    /// drain rates.
    /// </summary>
    [NonSerialized]
    public static float DatCom4 = 20f;

    [NonSerialized]
    public static AsyncOperation async;

    [NonSerialized]
    public static int Gold = 100;

    [NonSerialized]
    public static int Materiales;

    [NonSerialized]
    public static int Matriz;

    [NonSerialized]
    public static bool FOG;

    [NonSerialized]
    public static bool Store;

    [NonSerialized]
    public static bool Cargar;

    [NonSerialized]
    public static bool FirstLoad;

    [NonSerialized]
    public static bool MiniMap;

    [NonSerialized]
    public static bool Cogen;

    [NonSerialized]
    public static bool LectObje;

    [NonSerialized]
    public static bool Damag;

    [NonSerialized]
    public static bool Coger;

    [NonSerialized]
    public static bool Salvar;

    [NonSerialized]
    public static bool PosOK;

    [NonSerialized]
    public static float DamaBar = 100f;

    [NonSerialized]
    public static float AceleraBar = 100f;

    [NonSerialized]
    public static bool Muerto;

    [NonSerialized]
    public static bool View;

    [NonSerialized]
    public static bool Config;

    [NonSerialized]
    public static bool SHOTmis;

    [NonSerialized]
    public static int NAVES;

    [NonSerialized]
    public static int MIS;

    [NonSerialized]
    public static int COLOR;

    [NonSerialized]
    public static int Cost2;

    [NonSerialized]
    public static int Cost;

    [NonSerialized]
    public static float NextOBJE;

    /// <summary>
    /// Twenty-one names followed by nine empty entries, thirty in all.
    /// </summary>
    [NonSerialized]
    public static string[] Planetas = new string[]
    {
    "Pleox",
    "Crateria",
    "Warmon",
    "Syt",
    "Morth",
    "Pryon",
    "Pheron",
    "Astrag",
    "K32-V",
    "Siam",
    "Norther",
    "Korint",
    "Holym",
    "Blue Planet",
    "Shuamek",
    "Desert Planet",
    "Sat",
    "Ice Planet",
    "Growench",
    "Huge Planet",
    "Titan",
    string.Empty,
    string.Empty,
    string.Empty,
    string.Empty,
    string.Empty,
    string.Empty,
    string.Empty,
    string.Empty,
    string.Empty
    };

    [NonSerialized]
    public static bool MisionComplete;

    [NonSerialized]
    public static int[] INTER = new int[90];

    [NonSerialized]
    public static int[] ObjetivosRec = new int[10];

    [NonSerialized]
    public static int TunelTEMP;

    public GameObject EnergiaBar;

    public GameObject BrakeBar;

    public GameObject AcelerateBar;

    public GameObject MisionOK;

    public GameObject MisionFail;

    [NonSerialized]
    public static int Cannons;

    [NonSerialized]
    public static string[] Relleno = new string[]
    {
    "00000000000.001",
    "107348",
    "11985",
    "14-0651",
    "96.216",
    "104147",
    "138960",
    "44-884",
    "00000000000.00000000",
    "90786",
    "8574",
    "100535",
    "4-3181",
    "1333",
    "14612",
    "21963",
    "2494.7",
    "83854",
    "83312",
    "91718",
    "130835",
    "106668",
    "43549",
    "106651",
    "138557",
    "141519",
    "3671",
    "48740",
    "140673",
    "91820",
    "3634",
    "124244",
    "106009",
    "3775",
    "69878",
    "18292",
    "38819",
    "8607",
    "80933"
    };

    public GameObject BtnMap;

    [NonSerialized]
    public static UnityEngine.Vector3 Pos = new UnityEngine.Vector3(0f, 0f, 0f);

    [NonSerialized]
    public static UnityEngine.Vector3 Rot = new UnityEngine.Vector3(0f, 0f, 0f);

    /// <summary>
    /// While this is true, Colision skips all energy drain.
    /// </summary>
    [NonSerialized]
    public static bool Escudo;

    public virtual void Start()
    {
        speed = Speed;
    }

    public virtual void Update()
    {
        if (Coger)
        {
            Coger = false;
            GetComponent<AudioSource>().Play();
        }
        // Copied every frame, so a change to Speed in the inspector takes effect at once.
        speed = Speed;
        if (EnergiaBar != null)
        {
            UnityEngine.Vector3 newScale = EnergiaBar.transform.localScale;
            // Each bar's x scale is its value over 100 times a fixed full width; the acceleration
            // bar uses a negative width, so it grows in the opposite direction.
            newScale.x = Energia * 0.2036334f / 100f;
            EnergiaBar.transform.localScale = newScale;
            UnityEngine.Vector3 newScale2 = BrakeBar.transform.localScale;
            newScale2.x = DamaBar * 0.09135213f / 100f;
            BrakeBar.transform.localScale = newScale2;
            UnityEngine.Vector3 newScale3 = AcelerateBar.transform.localScale;
            newScale3.x = AceleraBar * -0.09450475f / 100f;
            AcelerateBar.transform.localScale = newScale3;
        }
        if (!(Energia > 0f))
            Muert();
        if (TunelTEMP >= Generador.OrdenObjetivos)
            StartCoroutine(MisionComplet());
    }

    public virtual void Muert()
    {
        // Muerto makes this run only once, and Control sees it and explodes the ship.
        if (!Muerto)
        {
            BtnMap.SetActive(false);
            MisionFail.SetActive(true);
            Muerto = true;
        }
    }

    public virtual IEnumerator MisionComplet()
    {
        // MisionComplete is set only after the 0.3 second wait, so each frame of that wait starts
        // another copy, and each copy repeats the same writes.
        if (MisionComplete)
            yield break;
        BtnMap.SetActive(false);
        yield return new WaitForSeconds(0.3f);
        MisionOK.SetActive(true);
        MisionComplete = true;
        // INTER holds 90 entries, so this needs Materiales between -1 and 88.
        INTER[Materiales + 1] = 1;
    }

    public virtual void Main()
    {
    }
}
