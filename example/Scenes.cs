/*
 * Builds the game's scenes in code and gives the host its input. Boot builds the first objects.
 * Build runs on each completed load and picks Menu or Planet by level name. Both wire scripts'
 * public fields to objects made by Obj, Panel, Sphere, Cam and Buttons. GameObject.Find looks
 * objects up by name, so buttons must be made before the calls that find them. Panels collects
 * every panel across loads for Program's show. Tap, Wait and Stick let the host touch a button,
 * run frames and reach a ship's stick.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using UnityEngine;

/// <summary>
/// The engine's part: builds each scene in code from the real scripts, since the scene files are
/// not in the repository. A blank object stands for missing art.
/// </summary>
public static class Scenes
{
    /// <summary>
    /// One frame at 60 frames a second; Wait(1) runs 60 of them.
    /// </summary>
    public const float Step = 1f / 60f;

    /// <summary>Screens and markers that the scripts show and hide, for the show command.</summary>
    public static List<GameObject> Panels = new List<GameObject>();

    /// <summary>The missile prefab: nothing in this code fires it (INICIO.SHOTmis is read nowhere).</summary>
    public static GameObject Missile;

    /// <summary>
    /// Their order is their index for TouchController.GetStick: steer 0, shot 1, brake 2, run 3,
    /// missile 4.
    /// </summary>
    public static string[] Sticks = { "steer", "shot", "brake", "run", "missile" };

    // The game's physics layers, as the project's settings would name them.
    public const int UI = 5, Ship = 8, Sensors = 9, Shots = 10, EnemyShots = 11, Creatures = 12;

    public static void Build(string level)
    {
        // Menu is checked first, and any name in INICIO.Planetas builds the same planet scene. Any
        // other name builds nothing, so only objects kept across the load remain.
        if (level == "Menu")
            Menu();
        else if (Array.IndexOf(INICIO.Planetas, level) >= 0)
            Planet();
    }

    public static void Boot()
    {
        Load load = Obj("Load").AddComponent<Load>();
        load.Escene = "Menu";
        // Carg starts hidden, ec shown and Fondos hidden, each registered in Panels.
        load.Carg = Panel("Carg", false);
        Barra barra = Obj("Barra").AddComponent<Barra>();
        barra.ec = Panel("ec", true);
        barra.Fondos = Panel("Fondos", false);
        Music();
    }

    public static void Menu()
    {
        // The menu camera sits at height 0 and the planets camera at -1000.
        GameObject cam = Cam("CamaraMenu", 0f);
        cam.AddComponent<PuntoControlS>();
        // Cam has already added a Toque, so this finds it.
        Toque toque = cam.GetComponent<Toque>();
        string[] names = { "SELECT", "LOAD", "CLOSE", "BUY", "Save", "STORE", "CONFIG", "Map", "Voff", "Von", "HDOn", "HDOff", "ExitGame", "Exit", "Boton1", "Boton2" };
        // Twenty-seven targets: six glow buttons, the sixteen names and five COM ones. Buttons
        // lays them out in four rows of 8, 8, 8 and 3, all before the Finds below and in Controls.
        Buttons(cam, Enumerable.Range(1, 6).Select(i => "UI-SPR_Button03_Glow (" + i + ")").Concat(names).Concat(Enumerable.Range(1, 5).Select(i => "COM (" + i + ")")));
        Controls(toque, Obj("RADIO"));
        // The menu's RADIO sphere starts disabled with the default radius of 0.5.
        toque.RADIO.AddComponent<SphereCollider>().enabled = false;
        toque.Btn1 = GameObject.Find("Boton1");
        toque.Btn2 = GameObject.Find("Boton2");
        // The planets camera's Toque gets only MAP and Puntero, here the Bloqueado and
        // Desbloqueado panels.
        Toque planets = Cam("CameraPlanets", -1000f).GetComponent<Toque>();
        planets.MAP = Panel("Bloqueado", false);
        planets.Puntero = Panel("Desbloqueado", false);

        Obj("Cost").AddComponent<TextMesh>().gameObject.AddComponent<Cost>();
        Obj("Cost2").AddComponent<TextMesh>().gameObject.AddComponent<Cost2>();
        foreach (string label in new[] { "CANNON", "TURBINA", "BOOST", "DEFENSE" })
            Obj(label).AddComponent<TextMesh>().gameObject.AddComponent<VALOR>();
        BuyBTN buy = Obj("BuyBTN").AddComponent<BuyBTN>();
        buy.btnBuy = GameObject.Find("BUY");
        buy.btnSelect = GameObject.Find("SELECT");
        buy.Btn1 = toque.Btn1;
        buy.Btn2 = toque.Btn2;
        Compras compras = Obj("Compras").AddComponent<Compras>();
        compras.Candado = Panel("Candado", true);
        compras.Naves = new[] { Panel("Nave", false) };
        screen screen = Obj("screen").AddComponent<screen>();
        screen.btn1 = Panel("btn1", false);
        screen.btn2 = Panel("btn2", false);
        screen.btn3 = Panel("btn3", false);
        // COLOR gets two blank materials to choose from.
        Obj("COLOR").AddComponent<COLOR>().Color = new[] { new Material(), new Material() };
        CannonON cannons = Obj("CannonON").AddComponent<CannonON>();
        cannons.Cannon1 = Panel("Cannon1", false);
        cannons.Cannon2 = Panel("Cannon2", false);
        cannons.Cannon3 = Panel("Cannon3", false);
        cannons.MIS = Panel("MIS", false);
        ActivaBanner banner = Obj("ActivaBanner").AddComponent<ActivaBanner>();
        banner.A = Panel("Banner A", false);
        banner.B = Panel("Banner B", false);
        // The first banner time is 5 and the second 10.
        banner.Tiempo = 5f;
        banner.Tiempo2 = 10f;
        ActivaIntersicial interstitial = Obj("ActivaIntersicial").AddComponent<ActivaIntersicial>();
        interstitial.A = Panel("Intersicial", false);
        interstitial.Tiempo = 10f;
        // The menu is loaded again after each mission, which is what musica's static flag is for.
        Music();
    }

    public static void Planet()
    {
        // The buttons meet nothing; the player's shots meet neither the ship nor its sensors; enemy
        // shots neither the sensors nor the creatures that fire them.
        for (int layer = 0; layer < 32; layer++)
            Physics.IgnoreLayerCollision(UI, layer);
        Physics.IgnoreLayerCollision(Shots, Ship);
        Physics.IgnoreLayerCollision(Shots, Sensors);
        Physics.IgnoreLayerCollision(EnemyShots, Sensors);
        Physics.IgnoreLayerCollision(EnemyShots, Creatures);
        INICIO inicio = Obj("INICIO").AddComponent<INICIO>();
        inicio.gameObject.AddComponent<AudioSource>();
        // The planet's own save point, so that Exit and CLOSE save here and not in the menu.
        inicio.gameObject.AddComponent<PuntoControlS>();
        inicio.EnergiaBar = Obj("EnergiaBar");
        inicio.BrakeBar = Obj("BrakeBar");
        inicio.AcelerateBar = Obj("AcelerateBar");
        inicio.MisionOK = Panel("MisionOK", false);
        inicio.MisionFail = Panel("MisionFail", false);
        inicio.BtnMap = Panel("BtnMap", true);

        // The ship starts at (0, 100, 0) with the Player tag, which Stick and show find it by.
        GameObject player = Obj("Player", null, 0f, 100f, 0f, "Player");
        TouchController sticks = player.AddComponent<TouchController>();
        // A fresh set of sticks for each planet load, all released.
        sticks.sticks = Sticks.Select(name => new TouchStick(name)).ToArray();
        Control control = player.AddComponent<Control>();
        control.ctrl = sticks;
        player.AddComponent<Colision>();
        player.AddComponent<CorreDog>();
        for (int i = 1; i <= 4; i++)
            Sphere(Obj("CONTACTO (" + i + ")", player, i == 3 ? -6f : i == 4 ? 6f : 0f, i == 1 ? -6f : i == 2 ? 6f : 0f, 0f, "Player"), 2f, Ship).AddComponent<Colision>();
        // RADIO: the sphere that reveals the targets of the tiles it reaches (0.3 by 1000 is 300).
        GameObject quitar = Sphere(Obj("Quitar", player, 0f, 0f, 0f, "Quitar"), 0.3f, Sensors);
        // The scale makes the sphere's size 300, radius times largest scale part.
        quitar.transform.localScale = new Vector3(1000f, 1000f, 1000f);
        quitar.GetComponent<SphereCollider>().enabled = false;
        quitar.AddComponent<Colision>();
        // Fin is a 50-radius sphere 400 behind the ship, tagged ColisionExit.
        Sphere(Obj("Fin", player, 0f, 0f, -400f, "ColisionExit"), 50f, Sensors);
        Obj("REFERIDO", player);
        // One shared explosion prefab for both bullet kinds, Control and every creature.
        GameObject explo = Engine.Prefab("Explo");
        GameObject bullet = Bullet("Bala", explo);
        Missile = Bullet("Bala MIS", explo);
        // Cannon1 and Cannon2 sit 3 to either side of the ship and 5 ahead, and both fire the same
        // bullet.
        control.Cannon1 = Cannon("Cannon1", player, -3f, bullet);
        control.Cannon2 = Cannon("Cannon2", player, 3f, bullet);
        // The ship's own guns, which a new game has before any cannon is bought; Control leaves them on.
        Cannon("Gun1", player, -10f, bullet);
        Cannon("Gun2", player, 10f, bullet);
        control.Explo = explo;
        control.CAME = Obj("CAME");

        // The planet camera is a root object at height 150, not a child of the ship; SigueCam
        // moves it.
        GameObject cam = Cam("CAM", 150f);
        control.CAM = cam;
        cam.AddComponent<SigueCam>();
        // Seven targets, one row of Buttons.
        Buttons(cam, new[] { "Map", "CONFIG", "Exit", "Voff", "Von", "HDOn", "HDOff" });
        // The planet's Toque gets the ship's Quitar sphere as its RADIO.
        Controls(cam.GetComponent<Toque>(), quitar);

        // Enemy bullets on EnemyShots pass through the sensors and the creatures that fire them.
        GameObject enemyBullet = Sphere(Prefab("BalaEne", "BalaEne"), 2f, EnemyShots);
        enemyBullet.AddComponent<BulletJS>();
        GameObject atomo = Sphere(Prefab("Atomo2", "Atomo2"), 5f);
        // Radius 0.5 under a scale of 100 by 1 by 100 gives the tile a size of 50.
        GameObject tile = Sphere(Prefab("Tile", "Generado"), 0.5f);
        tile.transform.localScale = new Vector3(100f, 1f, 100f);
        GameObject target = Sphere(Prefab("Objetivo", "Atomo2"), 5f);
        target.transform.parent = tile.transform;
        // The target hangs 100 above the tile's centre, and the tile's Colision holds it as
        // Objetivo.
        target.transform.localPosition = new Vector3(0f, 100f, 0f);
        tile.AddComponent<Colision>().Objetivo = target;
        high high = tile.AddComponent<high>();
        high.Hmin = 0.5f;
        high.H = 3f;
        tile.AddComponent<Rotate>();
        tile.AddComponent<ExitColis>();
        // Generar gets the tile as its only prefab.
        Obj("Generar").AddComponent<Generar>().Objetivo = new[] { tile };
        Obj("Torret", null, 200f, 150f, 1500f).AddComponent<generaBala>().Objetivo = enemyBullet;
        Obj("Generaaba", null, 0f, 100f, 900f).AddComponent<Generaaba>().Objetivo = atomo;

        string[] creatures = { "Pterodactyl", "Triceratops", "Raptor", "brontosaurus" };
        string[] tags = { "Objetive", "Enemigo", "AntiNave", "Untagged" };
        for (int i = 0; i < 4; i++)
        {
            // Creatures stand at height 150 in a row: x -225, -75, 75 and 225 and z 2000, 2500,
            // 3000 and 3500. Each is a sphere of radius 10 on the Creatures layer with its own
            // tag.
            MoverNaveEne creature = Sphere(Obj(creatures[i], null, i * 150f - 225f, 150f, 2000f + i * 500f, tags[i]), 10f, Creatures).AddComponent<MoverNaveEne>();
            creature.Bala = enemyBullet;
            creature.EXPLO = explo;
            creature.OptenOBJ = new[] { atomo };
            creature.Puntero = Obj("Puntero " + creatures[i], null, 0f, 500f, 0f);
        }
        // The objective waits in the path of the ship's guns.
        GameObject objective = GameObject.Find("Pterodactyl");
        objective.AddComponent<SumaMIsion>();
        // Straight ahead of the ship at (0, 100, 0), on the +z line that BulletFlight flies.
        objective.transform.position = new Vector3(0f, 100f, 2000f);
        Obj("Barrera", null, 0f, 100f, 3000f).AddComponent<DestruirConInter>();
        for (int i = 1; i <= 3; i++)
            Sphere(Obj("Atomo" + i, null, 0f, 100f, 200f * i, "Atomo" + i), 5f);
        // A 40-radius wall left of the flight path at (-300, 60, 1200), tagged NoPasa2.
        Sphere(Obj("Muro", null, -300f, 60f, 1200f, "NoPasa2"), 40f).AddComponent<Colision>();

        Obj("Escudo").AddComponent<Escudo>();
        // Each script gets the component it reads (Animator, Renderer, SpriteRenderer) on its own
        // object.
        Obj("Flash").AddComponent<Animator>().gameObject.AddComponent<Flash>();
        Obj("Distancia", null, 0f, 0f, 900f).AddComponent<Animator>().gameObject.AddComponent<Distancia>();
        Obj("scrolltextura").AddComponent<Renderer>().gameObject.AddComponent<scrolltextura>();
        Obj("RotateSprite").AddComponent<SpriteRenderer>().gameObject.AddComponent<RotateSprite>();
        Obj("FlyThrough").AddComponent<FlyThrough>();
        foreach (string name in new[] { "Snow", "Particles", "Particles Fire" })
            Obj(name).AddComponent<DestroyMaterial>();
    }

    /// <summary>A touch that begins over the named target in one frame and ends there in the next.</summary>
    public static bool Tap(string name)
    {
        GameObject target = GameObject.Find(name);
        // Only a target parented straight to a Camera and carrying a SphereCollider, as Buttons
        // makes them, can be tapped. Anything else returns false without running a frame.
        Transform cam = target == null || target.transform.parent == null ? null : target.transform.parent;
        if (cam == null || cam.GetComponent<Camera>() == null || target.GetComponent<SphereCollider>() == null)
            return false;
        Vector3 offset = target.transform.position - cam.position;
        // The offset along the camera's right and up becomes pixels at 100 a unit. This is the
        // inverse of Camera.ScreenPointToRay's 0.01 units a pixel, so the ray runs along forward
        // through the target's centre. The first glow button at local (-4.2, 3, 1) gives (width/2
        // - 420, height/2 + 300).
        Vector2 point = new Vector2(UnityEngine.Screen.width / 2f + Vector3.Dot(offset, cam.right) * 100f, UnityEngine.Screen.height / 2f + Vector3.Dot(offset, cam.up) * 100f);
        foreach (TouchPhase phase in new[] { TouchPhase.Began, TouchPhase.Ended })
        {
            Input.SetTouch(new Touch { position = point, phase = phase });
            Engine.Frame(Step);
        }
        // Clears the touch so later frames see none.
        Input.SetTouch(null);
        return true;
    }

    public static void Wait(float seconds)
    {
        // Frames are rounded: 0.5 seconds is 30, and a zero or negative time runs none.
        for (int i = 0; i < Math.Round(seconds / Step); i++)
            Engine.Frame(Step);
    }

    public static TouchStick Stick(string name)
    {
        GameObject player = GameObject.Find("Player");
        return player == null ? null : player.GetComponent<TouchController>().sticks.FirstOrDefault(s => s.name == name);
    }

    /// <summary>
    /// Positions are local, so a child's x, y, z are offsets from its parent.
    /// </summary>
    private static GameObject Obj(string name, GameObject parent = null, float x = 0f, float y = 0f, float z = 0f, string tag = "Untagged")
    {
        GameObject o = new GameObject(name);
        o.tag = tag;
        o.transform.parent = parent == null ? null : parent.transform;
        o.transform.localPosition = new Vector3(x, y, z);
        return o;
    }

    /// <summary>
    /// An Engine prefab, which never runs itself and is copied by Instantiate, given its tag.
    /// </summary>
    private static GameObject Prefab(string name, string tag)
    {
        GameObject o = Engine.Prefab(name);
        o.tag = tag;
        return o;
    }

    /// <summary>
    /// Every panel is listed in Panels, the list that show reads, and starts shown or hidden as
    /// asked.
    /// </summary>
    private static GameObject Panel(string name, bool active)
    {
        GameObject o = Obj(name);
        o.SetActive(active);
        Panels.Add(o);
        return o;
    }

    private static GameObject Sphere(GameObject o, float radius, int layer = 0)
    {
        o.AddComponent<SphereCollider>().radius = radius;
        o.layer = layer;
        return o;
    }

    private static GameObject Cam(string name, float y)
    {
        GameObject cam = Obj(name, null, 0f, y, 0f);
        cam.AddComponent<Camera>();
        cam.AddComponent<AudioSource>();
        cam.AddComponent<Toque>();
        return cam;
    }

    // Tap targets in rows of eight on the camera's plane, one unit in front of it.
    private static void Buttons(GameObject cam, IEnumerable<string> names)
    {
        int i = 0;
        foreach (string name in names)
        {
            // Columns run from x -4.2 to 4.2, 1.2 apart, and rows drop 1.2 from y 3 by integer
            // division. The tenth name (i = 9) goes to (-3.0, 1.8). Each is a 0.4 sphere on the UI
            // layer.
            Sphere(Obj(name, cam, i % 8 * 1.2f - 4.2f, 3f - i / 8 * 1.2f, 1f), 0.4f, UI);
            i++;
        }
    }

    private static void Controls(Toque toque, GameObject radio)
    {
        // Voff and Von must already exist from Buttons, or these fields stay null.
        toque.ViewOff = GameObject.Find("Voff");
        toque.ViewOn = GameObject.Find("Von");
        toque.RADIO = radio;
        toque.Opt = Panel("Opt", false);
        toque.MAP = Panel("MAP", false);
        toque.Puntero = Panel("Puntero", true);
        toque.Fade = Panel("Fade", false);
        toque.FadeOUT = Panel("FadeOUT", false);
    }

    private static void Music()
    {
        Obj("musica").AddComponent<AudioSource>().gameObject.AddComponent<musica>();
    }

    private static GameObject Bullet(string name, GameObject effect)
    {
        // Player bullets are tagged Bala on the Shots layer, which meets neither the ship nor its
        // sensors.
        GameObject bullet = Sphere(Prefab(name, "Bala"), 2f, Shots);
        bullet.AddComponent<Colision>().Objetivo = effect;
        bullet.AddComponent<BulletJS>();
        bullet.AddComponent<BulletFlight>();
        return bullet;
    }

    private static GameObject Cannon(string name, GameObject player, float x, GameObject bullet)
    {
        // Each firing point sits 5 ahead of the ship at its given x and fires the given bullet.
        GameObject cannon = Obj(name, player, x, 0f, 5f);
        cannon.AddComponent<Animator>();
        cannon.AddComponent<CANNOS>();
        cannon.AddComponent<ShotAnimation>();
        cannon.AddComponent<generaBala>().Objetivo = bullet;
        return cannon;
    }

    /// <summary>The shot animation, which is what fires in the engine: the firing point's spawner
    /// runs only while its Animator's Estados is 1.</summary>
    public class ShotAnimation : MonoBehaviour
    {
        /// <summary>
        /// Runs each frame, so the spawner also stops as soon as Estados leaves 1.
        /// </summary>
        void Update() { GetComponent<generaBala>().enabled = GetComponent<Animator>().GetInteger("Estados") == 1; }
    }

    /// <summary>The player's bullet's physics: it flies on along +z, faster than the ship at full
    /// boost (2 × (240 + 1512 + 10) units a second).</summary>
    public class BulletFlight : MonoBehaviour
    {
        void Update() { transform.position += Vector3.forward * 4000f * Time.deltaTime; }
    }
}
