/// <summary>
/// Saves and restores static INICIO game state as a newline-separated text file under the
/// persistent data path. Update polls INICIO.Salvar and INICIO.Cargar each frame and runs Save or
/// Load, and each of those clears its flag. Both use the same fixed line indices. Any load after
/// the first also starts loading a scene.
/// </summary>
[System.Serializable]
public class PuntoControlS : UnityEngine.MonoBehaviour {
    private string Ruta;
    [System.NonSerialized]
    public static bool Carg;
    public UnityEngine.GameObject CARGANDO;
    public virtual System.Collections.IEnumerator Start() {
        // The first Load restores values without switching scene.
        INICIO.FirstLoad = true;
        if (gameObject.name == "CamaraMenu") {
            yield return new UnityEngine.WaitForSeconds(0.1f);
            INICIO.Cargar = true;
        }
        Ruta = System.IO.Path.Combine(UnityEngine.Application.persistentDataPath, "cyvifen/");
    }
    public virtual void Update() {
        if (INICIO.Salvar) {
            Save();
        }
        if (INICIO.Cargar) {
            this.Load();
        }
    }
    public virtual void Save() {
        if (!System.IO.Directory.Exists(Ruta)) {
            System.IO.Directory.CreateDirectory(Ruta);
        }
        string datos = "" + INICIO.Gold + "\n" + INICIO.DamaBar + "\n" + INICIO.AceleraBar + "\n" + INICIO.Materiales + "\n" + INICIO.TunelTEMP;
        for (int i = 0; i < 40; i++) {
            datos += "\n" + INICIO.INTER[i];
        }
        datos += "\n" + INICIO.DatCom1 + "\n" + INICIO.DatCom2 + "\n" + INICIO.DatCom3 + "\n" + INICIO.DatCom4 + "\n" + INICIO.Cannons + "\n" + INICIO.MIS + "\n" + INICIO.HD + "\n" + INICIO.View;
        for (int i = 0; i < 250; i++) {
            // Int Random.Range excludes the max, so filler comes from Relleno[0] to Relleno[37].
            datos += "\n" + INICIO.Relleno[UnityEngine.Random.Range(0, 38)];
        }
        System.IO.File.WriteAllText(Ruta + "/cyvifen.txt", datos);
        INICIO.Salvar = false;
    }
    public virtual void Load() {
        if (!System.IO.Directory.Exists(Ruta)) {
            // Only the directory is checked before reading the file.
            INICIO.Cargar = false;
        } else {
            string[] text = System.IO.File.ReadAllLines(Ruta + "/cyvifen.txt");
            // Gold is parsed as a float and then truncated, so "12.7" gives 12.
            INICIO.Gold = (int) float.Parse(text[0]);
            INICIO.Materiales = int.Parse(text[3]);
            for (int i = 0; i < 39; i++) {
                INICIO.INTER[i] = int.Parse(text[i + 5]);
            }
            INICIO.DatCom1 = float.Parse(text[45]);
            INICIO.DatCom2 = float.Parse(text[46]);
            INICIO.DatCom3 = float.Parse(text[47]);
            INICIO.DatCom4 = float.Parse(text[48]);
            INICIO.Cannons = int.Parse(text[49]);
            INICIO.MIS = int.Parse(text[50]);
            INICIO.View = bool.Parse(text[52]);
            Carg = true;
            INICIO.Cargar = false;
            if (!INICIO.FirstLoad) {
                // Materiales picks the scene, so a value of 2 loads Planetas[2].
                INICIO.async = UnityEngine.Application.LoadLevelAsync(INICIO.Planetas[INICIO.Materiales]);
                INICIO.PosOK = true;
            }
            INICIO.FirstLoad = false;
        }
    }
}
