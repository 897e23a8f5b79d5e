/*
 * Menu tests boot the program or open the menu through GameTest and press its buttons by name with
 * Tap. They then check the INICIO statics, the TextMesh labels, which objects are shown, the
 * loaded level and the save file under SaveDir. Waits let fades and loads finish, since
 * Application.LoadLevelAsync only queues a load for the engine. Each test starts from the restored
 * statics, so gold, owned planets and upgrade data begin at their program values.
 */
using System.IO;
using System.Linq;
using UnityEngine;
using Xunit;

public class MenuTests : GameTest
{
    [Fact]
    public void BootShowsTheLoadingBarLoadsTheMenuAndKeepsTheMusic()
    {
        // After 0.2 seconds the boot has kept the screen awake, set the width to 1136, raised
        // FirstLoad and Cargar, and shown Carg. A second later Fondos shows and the ec bar's width
        // lies between 0.1 and the load's progress.
        Scenes.Boot();
        Wait(0.2f);
        Assert.Equal(SleepTimeout.NeverSleep, UnityEngine.Screen.sleepTimeout);
        Assert.Equal(1136, UnityEngine.Screen.width);
        Assert.True(INICIO.FirstLoad && INICIO.Cargar && Shown("Carg"));
        Wait(1.0f);
        Assert.True(Shown("Fondos"));
        Assert.InRange(Find("ec").transform.localScale.x, 0.1f, INICIO.async.progress);
        Wait(0.2f);
        // Another 0.2 seconds completes the load into Menu and removes Load.
        Assert.Equal("Menu", Engine.level);
        Assert.Null(Find("Load"));
        Wait(3f);
        AudioSource music = Find("musica").GetComponent<AudioSource>();
        Assert.True(music.isPlaying);
        // Loading Menu again adds a second musica, but only the original one's AudioSource plays,
        // which Assert.Same checks by identity.
        Application.LoadLevelAsync("Menu");
        Wait(4f);
        Assert.Same(music, UnityEngine.Object.FindObjectsOfType<musica>().Single(m => m.GetComponent<AudioSource>().isPlaying).GetComponent<AudioSource>());
        Assert.Equal(2, UnityEngine.Object.FindObjectsOfType<musica>().Length);
    }

    [Fact]
    public void BarraHidesTheBackdropOnlyFromProgress099()
    {
        // Built by hand without a scene: progress 0.98 keeps Fondos, 0.99 hides it, and ec's x
        // scale equals the progress.
        Barra barra = new GameObject("Barra").AddComponent<Barra>();
        barra.ec = new GameObject("ec");
        barra.Fondos = new GameObject("Fondos");
        INICIO.async = new AsyncOperation { progress = 0.98f };
        Frame();
        Assert.True(barra.Fondos.activeSelf);
        INICIO.async.progress = 0.99f;
        Frame();
        Assert.False(barra.Fondos.activeSelf);
        Assert.Equal(0.99f, barra.ec.transform.localScale.x);
    }

    [Fact]
    public void SaveWritesTheLayoutAndLoadRestoresIt()
    {
        Menu();
        Assert.False(INICIO.Cargar);
        // Opening the menu clears Cargar without writing any save folder.
        Assert.False(Directory.Exists(Path.Combine(SaveDir, "cyvifen")));
        INICIO.Gold = 1234;
        INICIO.Materiales = 3;
        INICIO.INTER[2] = 1;
        INICIO.DatCom1 = 4;
        INICIO.DatCom4 = 40;
        INICIO.Cannons = 2;
        INICIO.MIS = 3;
        INICIO.HD = true;
        INICIO.View = false;
        Tap("Save");
        Frame();
        string[] lines = File.ReadAllLines(Path.Combine(SaveDir, "cyvifen", "cyvifen.txt"));
        // Gold is the first line and Materiales the fourth. From index 45 come DatCom1, two values
        // this test does not set, DatCom4, Cannons, MIS, then HD and View written as True and
        // False, in a file of 303 lines. Salvar is cleared once the file is written.
        Assert.Equal(new[] { "1234", "100", "100", "3", "0", "0", "0", "1" }, lines.Take(8));
        Assert.Equal(new[] { "4", "25", "10", "40", "2", "3", "True", "False" }, lines.Skip(45).Take(8));
        Assert.Equal(303, lines.Length);
        Assert.False(INICIO.Salvar);

        INICIO.Gold = 0;
        INICIO.Materiales = 0;
        INICIO.INTER[2] = 0;
        INICIO.DatCom4 = 20;
        INICIO.Cannons = 0;
        INICIO.View = true;
        // With Cargar set, one frame reads everything back, DatCom4 as the float 40, sets
        // PuntoControlS.Carg and clears both Cargar and FirstLoad.
        INICIO.Cargar = true;
        Frame();
        Assert.Equal(new object[] { 1234, 3, 1, 40f, 2, 3, false }, new object[] { INICIO.Gold, INICIO.Materiales, INICIO.INTER[2], INICIO.DatCom4, INICIO.Cannons, INICIO.MIS, INICIO.View });
        Assert.True(PuntoControlS.Carg);
        Assert.False(INICIO.Cargar || INICIO.FirstLoad);

        // A load after the first also starts the planet level of Materiales.
        INICIO.Cargar = true;
        Frame();
        // This second load raises PosOK and within 0.3 seconds loads Syt, the level for Materiales
        // 3.
        Assert.True(INICIO.PosOK);
        Wait(0.3f);
        Assert.Equal("Syt", Engine.level);
    }

    [Fact]
    public void BrowserStepsPricesAndBuysPlanets()
    {
        Menu();
        // At Materiales 0 there is no Boton2 and the price reads 100; Boton1 steps to planet 1,
        // priced 250 and locked, so BUY shows instead of SELECT.
        Assert.False(Shown("Boton2"));
        Assert.Equal("100", Get<TextMesh>("Cost").text);
        Tap("Boton1");
        Assert.Equal(1, INICIO.Materiales);
        Assert.Equal("250", Get<TextMesh>("Cost").text);
        Assert.True(Shown("BUY") && !Shown("SELECT") && Shown("Bloqueado"));
        // BUY with 100 Gold does nothing. With 300 it takes 250, leaving 50, owns planet 1 through
        // INTER[1] and saves.
        Tap("BUY");
        Assert.Equal(100, INICIO.Gold);
        Assert.Equal(0, INICIO.INTER[1]);
        INICIO.Gold = 300;
        Tap("BUY");
        Assert.Equal(50, INICIO.Gold);
        Assert.Equal(1, INICIO.INTER[1]);
        Assert.True(Saved);
        Frame();
        // Once the planet is owned, the price text is empty and SELECT replaces BUY. At Materiales
        // 19 there is no Boton1 and the price is 6000.
        Assert.Equal("", Get<TextMesh>("Cost").text);
        Assert.True(!Shown("BUY") && Shown("SELECT") && Shown("Desbloqueado"));
        INICIO.Materiales = 19;
        Frame();
        Assert.False(Shown("Boton1"));
        Assert.Equal("6000", Get<TextMesh>("Cost").text);
    }

    [Fact]
    public void SelectStartsTheMissionOnceAndExitSavesAndReturns()
    {
        // SELECT resets every static set below, as the assert after it shows, and the extra
        // LevelLoaded handler counts level builds.
        INICIO.INTER[0] = 1;
        Menu();
        INICIO.TunelTEMP = 3;
        INICIO.Energia = 10;
        INICIO.Muerto = true;
        Generador.MAX = 2;
        Generador.OrdenObjetivos = 5;
        MostrarPuntoMision.ID = 4;
        int loads = 0;
        Engine.LevelLoaded += level => loads++;
        Tap("CONFIG");
        Tap("SELECT");
        // A second SELECT during the fade does not load again: after 0.7 seconds Pleox has been
        // built exactly once, with OrdenObjetivos at 1.
        Tap("SELECT");
        Assert.True(Shown("FadeOUT"));
        Assert.Equal(new object[] { 0, 100f, false, 0, 0, 0 }, new object[] { INICIO.TunelTEMP, INICIO.Energia, INICIO.Muerto, Generador.MAX, Generador.OrdenObjetivos, MostrarPuntoMision.ID });
        Wait(0.7f);
        Assert.Equal("Pleox", Engine.level);
        Assert.Equal(1, loads);
        Assert.Equal(1, Generador.OrdenObjetivos);
        // Exit saves on the next frame and returns to Menu within a second; Gold, zeroed after the
        // save, reads 100 again 0.2 seconds after CONFIG.
        Tap("Exit");
        Frame();
        Assert.True(Saved);
        INICIO.Gold = 0;
        Wait(1f);
        Assert.Equal("Menu", Engine.level);
        Tap("CONFIG");
        Wait(0.2f);
        Assert.Equal(100, INICIO.Gold);
    }

    [Fact]
    public void LoadFadesWithoutLoadingCloseSavesOnlyWhenAliveAndExitGameQuits()
    {
        Menu();
        // LOAD clears the three flags and fades out, but loads no level within a second.
        INICIO.MisionComplete = INICIO.Muerto = INICIO.LectObje = true;
        Tap("LOAD");
        Wait(1f);
        Assert.False(INICIO.MisionComplete || INICIO.Muerto || INICIO.LectObje);
        Assert.True(Shown("FadeOUT"));
        Assert.Null(Engine.level);
        INICIO.Muerto = true;
        // CLOSE while Muerto does not set Salvar, and 0.7 seconds later the menu is loaded;
        // ExitGame sets Engine.quit at once.
        Tap("CLOSE");
        Assert.False(INICIO.Salvar);
        Wait(0.7f);
        Assert.Equal("Menu", Engine.level);
        Assert.False(Engine.quit);
        Wait(0.2f);
        Tap("ExitGame");
        Assert.True(Engine.quit);
    }

    [Fact]
    public void CannonUpgradeTriplesItsPriceUpToFive()
    {
        Menu();
        // With 100 Gold the first cannon is out of reach. With 10000 it costs 730 and the price
        // triples to 2190, while Cannons becomes 1 and DatCom1 becomes 3.
        Tap("COM (1)");
        Assert.Equal(100, INICIO.Gold);
        Assert.Equal(0, INICIO.Cannons);
        INICIO.Gold = 10000;
        Tap("COM (1)");
        Assert.Equal(new object[] { 9270, 2190, 1, 3f }, new object[] { INICIO.Gold, INICIO.CostCom1, INICIO.Cannons, INICIO.DatCom1 });
        Assert.True(Saved);
        Assert.Equal("2190", Get<TextMesh>("CANNON").text);
        Assert.True(Shown("Cannon1") && !Shown("Cannon2"));
        // At DatCom1 5 a tap spends nothing and the price label empties; Cannons at 3 shows
        // Cannon3 and MIS.
        INICIO.DatCom1 = 5;
        Tap("COM (1)");
        Assert.Equal(9270, INICIO.Gold);
        Assert.Equal("", Get<TextMesh>("CANNON").text);
        INICIO.Cannons = 3;
        Frame();
        Assert.True(Shown("Cannon3") && Shown("MIS"));
    }

    [Fact]
    public void OtherUpgradesDoubleInStepsToTheirCapAndMissilesKeepTheirPrice()
    {
        Menu();
        INICIO.Gold = 100000;
        // Each of COM (2) to COM (4) charges its price and doubles it, 620 to 1240, 850 to 1700
        // and 790 to 1580, while COM (5) charges 50 for one MIS: 2310 in all.
        Tap("COM (2)");
        Tap("COM (3)");
        Tap("COM (4)");
        Tap("COM (5)");
        Assert.Equal(new object[] { 50f, 1240, 20f, 1700, 30f, 1580, 1 }, new object[] { INICIO.DatCom2, INICIO.CostCom2, INICIO.DatCom3, INICIO.CostCom3, INICIO.DatCom4, INICIO.CostCom4, INICIO.MIS });
        Assert.Equal(100000 - 620 - 850 - 790 - 50, INICIO.Gold);
        Assert.Equal("1240", Get<TextMesh>("TURBINA").text);
        // DatCom2 at 100 buys nothing, DatCom3 at 95 still rises to 105, a second missile costs
        // the same 50, and both labels are empty.
        INICIO.DatCom2 = 100;
        INICIO.DatCom3 = 95;
        Tap("COM (2)");
        Tap("COM (3)");
        Tap("COM (5)");
        Assert.Equal(new object[] { 100f, 105f, 2 }, new object[] { INICIO.DatCom2, INICIO.DatCom3, INICIO.MIS });
        Assert.Equal("", Get<TextMesh>("TURBINA").text);
        Assert.Equal("", Get<TextMesh>("BOOST").text);
        // With 10 Gold neither COM (4) nor COM (5) buys anything.
        INICIO.Gold = 10;
        Tap("COM (4)");
        Tap("COM (5)");
        Assert.Equal(new object[] { 10, 30f, 2 }, new object[] { INICIO.Gold, INICIO.DatCom4, INICIO.MIS });
    }

    [Fact]
    public void OptionsSetColourStoreMapViewResolutionAndSave()
    {
        Menu();
        // Colour buttons (6) and (1) set COLOR to 5 and 0, and STORE toggles Store.
        Tap("UI-SPR_Button03_Glow (6)");
        Assert.Equal(5, INICIO.COLOR);
        Tap("UI-SPR_Button03_Glow (1)");
        Assert.Equal(0, INICIO.COLOR);
        Tap("STORE");
        Assert.True(INICIO.Store);
        Tap("STORE");
        Assert.False(INICIO.Store);
        // CONFIG toggles the options panel and sets Time.timeScale to 0 while it is open; Map from
        // there shows MAP, closes the panel and restores timeScale 1.
        Tap("CONFIG");
        Assert.True(INICIO.Config && Shown("Opt"));
        Assert.Equal(0f, Time.timeScale);
        Tap("CONFIG");
        Assert.Equal(1f, Time.timeScale);
        Tap("CONFIG");
        Tap("Map");
        Assert.True(INICIO.MiniMap && Shown("MAP") && !Shown("Opt"));
        Assert.Equal(1f, Time.timeScale);
        Tap("Map");
        Assert.False(INICIO.MiniMap || Shown("MAP"));
        // Voff raises fog to 1200, RADIO's radius to 0.7 and Distancia to 1800, and sets View; Von
        // brings back 500, 0.3 and 800.
        Tap("Voff");
        Assert.Equal(new object[] { 1200f, 0.7f, 1800f, true }, new object[] { RenderSettings.fogEndDistance, Get<SphereCollider>("RADIO").radius, INICIO.Distancia, INICIO.View });
        Assert.True(Shown("Von") && !Shown("Voff"));
        Tap("Von");
        Assert.Equal(new object[] { 500f, 0.3f, 800f, false }, new object[] { RenderSettings.fogEndDistance, Get<SphereCollider>("RADIO").radius, INICIO.Distancia, INICIO.View });
        // HDOn clears HD and halves the resolution, 1136 by 639 to 568 by 319, with the odd height
        // rounded down; HDOff sets both back.
        Tap("HDOn");
        Assert.Equal(new object[] { false, 568, 319 }, new object[] { INICIO.HD, UnityEngine.Screen.width, UnityEngine.Screen.height });
        Tap("HDOff");
        Assert.Equal(new object[] { true, 1136, 639 }, new object[] { INICIO.HD, UnityEngine.Screen.width, UnityEngine.Screen.height });
        Tap("Save");
        Assert.True(Saved);
    }

    [Fact]
    public void ShipStoreShowsTheFirstShipAndOneScreenButton()
    {
        Menu();
        // With Cost2 at 700 the Cost2 label still reads 0, and screen.btn 1 shows only btn2, the
        // second button.
        INICIO.Cost2 = 700;
        screen.btn = 1;
        Frame();
        Assert.True(Shown("Nave") && !Shown("Candado"));
        Assert.Equal("0", Get<TextMesh>("Cost2").text);
        Assert.Equal(new[] { false, true, false }, new[] { "btn1", "btn2", "btn3" }.Select(b => Shown(b)));
        Assert.Equal(2, Get<COLOR>("COLOR").Color.Length);
        // A Comprado object adds 10000 to the starting 100 Gold on the next frame and saves.
        new GameObject("Comprado").AddComponent<Comprado>();
        Frame();
        Assert.Equal(10100, INICIO.Gold);
        Assert.True(Saved);
    }
}
