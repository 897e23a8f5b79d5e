/*
 * Flight tests enter a planet as the program does, through the menu's SELECT. They then drive the
 * ship with the on-screen sticks from Scenes, step it with Frame and Wait, and read the results
 * from INICIO's statics, the objects left in the scene and their transforms. Contacts are staged
 * by moving live scene objects with Put onto the ship's CONTACTO probes or onto a tile, so at
 * least one Frame must pass before the trigger counts. Each test starts from the fresh engine and
 * statics that GameTest restores, so values set in one test do not carry over to the next.
 */
using System.Linq;
using UnityEngine;
using Xunit;

public class FlightTests : GameTest
{
    // The planet with the ship all but still, so that contacts can be placed.
    private static GameObject Still()
    {
        // The single Frame applies the zeroed values before callers read probe positions, so
        // contacts placed there still line up on the next frame.
        Planet();
        Get<INICIO>("INICIO").Speed = 0f;
        INICIO.DatCom2 = 0f;
        Frame();
        return Find("Player");
    }

    private static Vector3 Probe(int i) { return Find("CONTACTO (" + i + ")").transform.position; }

    [Fact]
    public void SticksSteerBrakeBoostAndFire()
    {
        // Set before Planet so the level is built with exactly one cannon showing, as the asserts
        // that follow check.
        INICIO.Cannons = 1;
        Planet();
        GameObject player = Find("Player");
        Assert.True(Shown("Cannon1") && !Shown("Cannon2"));
        float z = player.transform.position.z;
        Frame();
        // The cast truncates 240 + 2.5 to 242, so one frame is expected to move the player 242 * 2
        // = 484 times Scenes.Step along z, to two decimals.
        Assert.Equal(z + (int)(240f + 2.5f) * Scenes.Step * 2f, player.transform.position.z, 2);
        // The camera is expected to sit exactly over the player in x and z after the frame.
        Assert.Equal(new[] { player.transform.position.x, player.transform.position.z }, new[] { Find("CAM").transform.position.x, Find("CAM").transform.position.z });

        Scenes.Stick("steer").Press(new Vector2(1f, 0f));
        Wait(1f);
        // A forward.x of 0.65 to 0.76 means a turn of roughly 40 to 50 degrees to the right in one
        // second if the nose stays level; the camera also rolls while steering.
        Assert.InRange(player.transform.forward.x, 0.65f, 0.76f);
        Assert.NotEqual(0f, Find("CAM").transform.rotation.z);
        Scenes.Stick("steer").Release();

        Scenes.Stick("brake").Press(new Vector2(0f, 1f));
        Wait(1f);
        // Holding brake for one second drains AceleraBar to about 91 and sets Brake to -7.5 and
        // Control.Brack to 3.
        Assert.InRange(INICIO.AceleraBar, 90.5f, 91.5f);
        Assert.Equal(new[] { -7.5f, 3f }, new[] { INICIO.Brake, Control.Brack });
        Scenes.Stick("brake").Release();

        Scenes.Stick("run").Press(new Vector2(0f, 1f));
        Scenes.Stick("shot").Press(new Vector2(0f, 1f));
        Frame();
        // With run and shot held for one frame, Brake jumps to 612, Brack drops to 0.5, DamaBar
        // falls below 100 and Cannon1's Estados goes to 1.
        Assert.Equal(new[] { 612f, 0.5f }, new[] { INICIO.Brake, Control.Brack });
        Assert.True(INICIO.DamaBar < 100f);
        Assert.True(CANNOS.ShotOff);
        Assert.Equal(1, Get<Animator>("Cannon1").GetInteger("Estados"));
        Scenes.Stick("shot").Release();
        Scenes.Stick("missile").Press(new Vector2(0f, 1f));
        Frame();
        // Releasing shot returns Estados to 0 on the next frame; the missile stick sets SHOTmis
        // only after INICIO.MIS is raised to 1.
        Assert.Equal(0, Get<Animator>("Cannon1").GetInteger("Estados"));
        Assert.False(INICIO.SHOTmis);
        INICIO.MIS = 1;
        Frame();
        Assert.True(INICIO.SHOTmis);
    }

    [Fact]
    public void AHeldShotStickKillsTheObjectiveAndWinsTheMission()
    {
        Planet();
        Wait(0.5f);
        // No Bala(Clone) exists until the shot stick is held.
        Assert.Equal(0, Count("Bala(Clone)"));
        Scenes.Stick("shot").Press(new Vector2(0f, 1f));
        Wait(2f);
        // Two seconds of fire destroy the Pterodactyl, leave Gold at 157, complete the mission and
        // remove the Player, with more than two explosions left in the scene.
        Assert.Null(Find("Pterodactyl"));
        Assert.Equal(157, INICIO.Gold);
        Assert.True(INICIO.MisionComplete && Shown("MisionOK") && Find("Player") == null);
        Assert.True(Count("Explo(Clone)") > 2);
    }

    [Fact]
    public void ForcedTurnsOverrideTheSticksAndBarsRegainToTheirCap()
    {
        GameObject player = Still();
        // Rotar at 90 wins over the left stick. After a second forward.x is about 1, a heading
        // along +x, and Brake stays 0 although brake is held.
        INICIO.Rotar = 90f;
        INICIO.AceleraBar = 3f;
        Scenes.Stick("steer").Press(new Vector2(-1f, 0f));
        Scenes.Stick("brake").Press(new Vector2(0f, 1f));
        Wait(1f);
        Assert.InRange(player.transform.forward.x, 0.99f, 1.01f);
        Assert.Equal(0f, INICIO.Brake);
        INICIO.Rotar = 0f;
        Wait(1f);
        // With Rotar cleared and brake still held, AceleraBar climbs from 3 to between 3.5 and 3.7
        // in one second.
        Assert.InRange(INICIO.AceleraBar, 3.5f, 3.7f);
        Scenes.Stick("brake").Release();
        // Values above 100 in DamaBar, Energia and AceleraBar are cut back to exactly 100 within
        // one frame.
        INICIO.DamaBar = INICIO.Energia = 150f;
        INICIO.AceleraBar = 100.1f;
        Frame();
        Assert.Equal(new[] { 100f, 100f, 100f }, new[] { INICIO.DamaBar, INICIO.AceleraBar, INICIO.Energia });
    }

    [Fact]
    public void DeathOrSuccessReplacesTheShipWithAnExplosion()
    {
        Still();
        // One frame after Muerto is set, the Player is gone, a single explosion replaces it and
        // CAME is hidden.
        INICIO.Muerto = true;
        Frame();
        Assert.Null(Find("Player"));
        Assert.Equal(1, Count("Explo(Clone)"));
        Assert.False(Shown("CAME"));
    }

    [Fact]
    public void TheHudFollowsTheBarsAndTheMissionEndsOnce()
    {
        Still();
        INICIO.Energia = 50f;
        INICIO.AceleraBar = 20f;
        INICIO.Coger = true;
        Frame();
        // The bars scale with their value over 100: Energia 50 gives 0.5 * 0.2036334 = 0.1018167,
        // and AceleraBar 20 gives 0.2 * -0.09450475 = -0.01890095.
        Assert.Equal(50f * 0.2036334f / 100f, Find("EnergiaBar").transform.localScale.x, 5);
        Assert.Equal(20f * -0.09450475f / 100f, Find("AcelerateBar").transform.localScale.x, 3);
        // Coger plays INICIO's AudioSource and is cleared in the same frame.
        Assert.True(Get<AudioSource>("INICIO").isPlaying);
        Assert.False(INICIO.Coger);

        // Making TunelTEMP equal to Generador.OrdenObjetivos removes Barrera at once, but MisionOK
        // and INTER[1] = 1 only appear within the next 0.4 seconds. Once both are undone by hand,
        // half a second more brings neither back.
        INICIO.TunelTEMP = Generador.OrdenObjetivos;
        Frame();
        Assert.False(Shown("BtnMap") || Shown("MisionOK"));
        Assert.Null(Find("Barrera"));
        Wait(0.4f);
        Assert.True(Shown("MisionOK") && INICIO.MisionComplete);
        Assert.Equal(1, INICIO.INTER[1]);
        Wait(0.3f);
        Find("MisionOK").SetActive(false);
        INICIO.INTER[1] = 0;
        Wait(0.5f);
        Assert.False(Shown("MisionOK"));
        Assert.Equal(0, INICIO.INTER[1]);
    }

    [Fact]
    public void NoEnergyFailsTheMissionOnce()
    {
        Still();
        // Energia at 0 sets Muerto and shows MisionFail without BtnMap; once hidden, MisionFail
        // does not return on the next frame.
        INICIO.Energia = 0f;
        Frame();
        Assert.True(INICIO.Muerto && Shown("MisionFail") && !Shown("BtnMap"));
        Find("MisionFail").SetActive(false);
        Frame();
        Assert.False(Shown("MisionFail"));
    }

    [Fact]
    public void TilesDrainEnergyUnlessShieldedAndTheProbesNudgeTheShip()
    {
        GameObject player = Still();
        // With bq on Escudo set, the player is put 30 units above a tile; two frames later the
        // shield flag is up and Energia is still 100.
        Get<Escudo>("Escudo").bq = true;
        Frame();
        Put("Player", Find("Tile(Clone)").transform.position + new Vector3(0f, 30f, 0f));
        Frame();
        Frame();
        Assert.True(INICIO.Escudo);
        Assert.Equal(100f, INICIO.Energia);
        // Without the shield, two frames cost between 1 and 10 energy, set Damag and tilt the
        // player. A w below 0.999 means a turn of more than about 5.1 degrees from identity.
        Get<Escudo>("Escudo").bq = false;
        Frame();
        Frame();
        Assert.InRange(INICIO.Energia, 90f, 99f);
        Assert.True(INICIO.Damag);
        Assert.True(player.transform.rotation.w < 0.999f);
    }

    [Fact]
    public void WallsForceATurnUntilAnyExit()
    {
        Still();
        // A wall 41 units below probe 1 forces Rotar2 to -90, and one 41 units above probe 2
        // forces 90; moving the wall far away returns Rotar2 to 0 within one frame.
        Put("Muro", Probe(1) + new Vector3(0f, -41f, 0f));
        Frame();
        Frame();
        Assert.Equal(-90f, INICIO.Rotar2);
        Put("Muro", Probe(2) + new Vector3(0f, 41f, 0f));
        Frame();
        Frame();
        Assert.Equal(90f, INICIO.Rotar2);
        Put("Muro", new Vector3(0f, -5000f, 0f));
        Frame();
        Assert.Equal(0f, INICIO.Rotar2);
    }

    [Fact]
    public void PickupsRefillTheirBarAndFlash()
    {
        Still();
        // The three pickups on the probes raise each bar by 50, from 10 to 60, and set Flash's
        // Estados to 1. They are gone the frame after, and the flash ends within 0.12 seconds.
        INICIO.Energia = INICIO.AceleraBar = INICIO.DamaBar = 10f;
        Put("Atomo1", Probe(1));
        Put("Atomo2", Probe(2));
        Put("Atomo3", Probe(3));
        Frame();
        Assert.InRange(INICIO.Energia, 60f, 60.01f);
        Assert.InRange(INICIO.AceleraBar, 60f, 60.01f);
        Assert.InRange(INICIO.DamaBar, 60f, 60.01f);
        Assert.Equal(1, Get<Animator>("Flash").GetInteger("Estados"));
        Frame();
        Assert.Equal(0, new[] { "Atomo1", "Atomo2", "Atomo3" }.Count(Shown));
        Wait(0.12f);
        Assert.Equal(0, Get<Animator>("Flash").GetInteger("Estados"));
    }

    [Fact]
    public void BulletsHitTilesAndProbes()
    {
        Still();
        // Objetivo of Cannon1's generaBala serves as the player's bullet prefab. One copy goes on
        // a tile and a Raptor bullet on probe 1; two frames later both are gone with one
        // explosion, and Energia has lost exactly 100 * Scenes.Step.
        GameObject bullet = Get<Control>("Player").Cannon1.GetComponent<generaBala>().Objetivo;
        Object mine = Object.Instantiate(bullet, Find("Tile(Clone)").transform.position, Quaternion.identity);
        Object enemy = Object.Instantiate(Get<MoverNaveEne>("Raptor").Bala, Probe(1), Quaternion.identity);
        INICIO.Energia = 50f;
        Frame();
        Frame();
        Assert.True(mine == null && enemy == null);
        Assert.Equal(1, Count("Explo(Clone)"));
        Assert.Equal(50f - 100f * Scenes.Step, INICIO.Energia, 3);
    }

    [Fact]
    public void TileTargetsShowOnQuitarAndHideOnColisionExit()
    {
        // Scenes.Planet builds the level without the menu. No Objetivo shows in the first two
        // frames, but some appear within 0.2 seconds with the Quitar collider enabled, and moving
        // Fin onto a target's parent deactivates that target in one frame.
        Scenes.Planet();
        Frame();
        Frame();
        Assert.Equal(0, Count("Objetivo"));
        Wait(0.2f);
        Assert.True(Count("Objetivo") > 0);
        Assert.True(Get<SphereCollider>("Quitar").enabled);
        Transform target = Object.FindObjectsOfType<Transform>().First(t => t.name == "Objetivo");
        Put("Fin", target.parent.position);
        Frame();
        Assert.False(target.gameObject.activeSelf);
    }

    [Fact]
    public void CreaturesHomeFireByKindAndRetreat()
    {
        Still();
        Vector3 cam = Find("CAM").transform.position;
        // A Raptor placed 400 units ahead turns to face -z and closes by less than 10 units in two
        // seconds; its Puntero Raptor pointer tracks its x at a height of 500.
        GameObject raptor = Put("Raptor", cam + new Vector3(0f, 0f, 400f));
        GameObject tri = Put("Triceratops", cam + new Vector3(50f, 0f, 400f));
        Wait(2f);
        Assert.InRange(raptor.transform.forward.z, -1f, -0.99f);
        Assert.InRange(raptor.transform.position.z - cam.z, 390f, 399.99f);
        // A Triceratops moved to 140 units ahead fires exactly three BulletJS in one frame, then
        // backs away beyond 140 within half a second.
        Put("Triceratops", cam + new Vector3(0f, 0f, 140f));
        Frame();
        Assert.Equal(3, Object.FindObjectsOfType<BulletJS>().Count(b => Vector3.Distance(b.transform.position, tri.transform.position) < 20f));
        Wait(0.5f);
        Assert.True(tri.transform.position.z - cam.z > 140f);
        Assert.Equal(Find("Puntero Raptor").transform.position.x, raptor.transform.position.x);
        Assert.Equal(500f, Find("Puntero Raptor").transform.position.y);
    }

    [Fact]
    public void HitsCostEnergyAndAKillPaysByNameAndTag()
    {
        Still();
        // MoverNaveEne.ID starts at 1 here. A missile on the Pterodactyl kills it in one frame,
        // giving Gold 157, TunelTEMP 1 and one extra Atomo2 drop, and hides its pointer.
        Assert.Equal(1, MoverNaveEne.ID);
        GameObject bullet = Get<Control>("Player").Cannon1.GetComponent<generaBala>().Objetivo;
        int drops = Count("Atomo2(Clone)");
        Object.Instantiate(Scenes.Missile, Find("Pterodactyl").transform.position, Quaternion.identity);
        Frame();
        Assert.Null(Find("Pterodactyl"));
        Assert.Equal(157, INICIO.Gold);
        Assert.Equal(1, INICIO.TunelTEMP);
        Assert.Equal(drops + 1, Count("Atomo2(Clone)"));
        Assert.False(Shown("Puntero Pterodactyl"));
        MoverNaveEne raptor = Get<MoverNaveEne>("Raptor");
        // Each player bullet takes one point of Raptor's Energia: 2, 1, then 0. The third hit
        // removes the Raptor and adds 21 Gold for 178 in all, with no Atomo2 drop, leaving six
        // explosions.
        for (int i = 0; i < 3; i++)
        {
            Object.Instantiate(bullet, raptor.transform.position, Quaternion.identity);
            Frame();
            Assert.Equal(2 - i, raptor.Energia);
        }
        Assert.Null(Find("Raptor"));
        Assert.Equal(178, INICIO.Gold);
        Assert.Equal(drops + 1, Count("Atomo2(Clone)"));
        Assert.Equal(6, Count("Explo(Clone)"));
    }
}
