/*
 * Drives the game through xUnit tests built on the GameTest helpers, which load scenes, step
 * frames or simulated seconds, and look up objects by name. Most tests set static INICIO fields
 * before loading the planet scene, then assert tile counts and positions, effect visibility, spawn
 * rates, bullet lifetimes, camera motion and banner timing.
 */
using System;
using System.Linq;
using UnityEngine;
using Xunit;

public class WorldTests : GameTest
{
    private static Transform[] Tiles() { return UnityEngine.Object.FindObjectsOfType<Transform>().Where(t => t.name == "Tile(Clone)").ToArray(); }

    [Fact]
    public void TheWorldIsBuiltFromTileRowsWithRandomHeightAndQuarterTurns()
    {
        INICIO.Distancia = 1e6f;
        Scenes.Planet();
        Frame();
        Frame();
        // 54 tiles is six rows of nine: z runs 0 to 500 in steps of 100, and x runs -400 to 400.
        Assert.Equal(54, Tiles().Length);
        Assert.Equal(Enumerable.Range(-4, 9).Select(i => i * 100f), Tiles().Take(9).Select(t => t.position.x));
        Assert.Equal(new[] { 0f, 100f, 200f, 300f, 400f, 500f }, Tiles().Select(t => t.position.z).Distinct());
        Assert.All(Tiles(), t => Assert.InRange(t.localScale.y, 0.6f, 3f));
        // An axis-aligned forward vector means each tile is turned by a multiple of 90 degrees.
        Assert.All(Tiles(), t => Assert.True(Math.Abs(t.forward.x) > 0.999f || Math.Abs(t.forward.z) > 0.999f));
        Assert.Equal(1, Count("Atomo2(Clone)"));
        // With no material chosen, only Snow shows; the next test picks the Particles effect with
        // Materiales = 4.
        Assert.Equal(new[] { true, false, false }, new[] { "Snow", "Particles", "Particles Fire" }.Select(Shown));
        Wait(0.35f);
        Assert.Equal(54, Tiles().Length);
        // Between 0.35 s and 0.4 s one new row of nine is added, taking the count from 54 to 63.
        Wait(0.05f);
        Assert.Equal(63, Tiles().Length);
        // After the run stick is pushed forward, two more rows follow at 0.4 s and 0.55 s,
        // reaching 72 and then 81.
        Scenes.Stick("run").Press(new Vector2(0f, 1f));
        Wait(0.4f);
        Assert.Equal(72, Tiles().Length);
        Wait(0.15f);
        Assert.Equal(81, Tiles().Length);
    }

    [Fact]
    public void OnlyTheEffectOfThePlanetStays()
    {
        INICIO.Materiales = 4;
        Scenes.Planet();
        Frame();
        Frame();
        Assert.Equal(new[] { false, true, false }, new[] { "Snow", "Particles", "Particles Fire" }.Select(Shown));
    }

    [Fact]
    public void SpawnersFireAtTheirPaceAndBulletsLiveTheirTime()
    {
        foreach (string name in new[] { "Gun", "Enemigo", "Torret" })
        {
            GameObject spawner = new GameObject(name);
            spawner.tag = name;
            generaBala gun = spawner.AddComponent<generaBala>();
            gun.Objetivo = Engine.Prefab(name + "Shot");
            // Every spawner gets the same Timer, yet over 1.25 s the Gun fires 10 or 11 times, the
            // Enemigo twice, and the Torret fewer times than the Gun.
            gun.Timer = 3;
        }
        Wait(1.25f);
        Assert.InRange(Count("GunShot(Clone)"), 10, 11);
        Assert.Equal(2, Count("EnemigoShot(Clone)"));
        Assert.InRange(Count("TorretShot(Clone)"), 1, Count("GunShot(Clone)") - 1);
        GameObject shot = Engine.Prefab("Shot");
        shot.AddComponent<BulletJS>().maxLifetime = 1f;
        UnityEngine.Object.Instantiate(shot, new Vector3(100f, 0f, 0f), Quaternion.identity);
        // With maxLifetime 1, the bullet still exists at 0.95 s and is gone by 1.05 s.
        Wait(0.95f);
        Assert.Equal(1, Count("Shot(Clone)"));
        Wait(0.1f);
        Assert.Equal(0, Count("Shot(Clone)"));
        GameObject hit = (GameObject)UnityEngine.Object.Instantiate(shot, Vector3.zero, Quaternion.identity);
        hit.AddComponent<SphereCollider>();
        new GameObject("Wall").AddComponent<SphereCollider>();
        Frame();
        Frame();
        // Unity's overloaded equality makes a destroyed object compare equal to null, so this
        // checks that the collision destroyed the bullet.
        Assert.True(hit == null);
    }

    [Fact]
    public void EffectsFlashScrollFlickerAndFollowTheDistances()
    {
        Scenes.Planet();
        Get<INICIO>("INICIO").Speed = INICIO.DatCom2 = 0f;
        Wait(0.2f);
        // Cogen is consumed within one frame: Flash goes to state 1, then back to 0 after 0.12 s.
        INICIO.Cogen = true;
        Frame();
        Assert.Equal(1, Get<Animator>("Flash").GetInteger("Estados"));
        Assert.False(INICIO.Cogen);
        Wait(0.12f);
        Assert.Equal(0, Get<Animator>("Flash").GetInteger("Estados"));
        Assert.Equal(1, Get<Animator>("Distancia").GetInteger("Estados"));
        Put("Distancia", Find("CAM").transform.position + new Vector3(0f, 0f, 951f));
        Frame();
        Assert.Equal(0, Get<Animator>("Distancia").GetInteger("Estados"));
        Transform tile = Tiles()[0];
        // 799 units ahead of REFERIDO keeps the tile active, and 800 deactivates it.
        tile.position = Find("REFERIDO").transform.position + new Vector3(0f, 0f, 799f);
        Frame();
        Assert.True(tile.gameObject.activeSelf);
        tile.position += new Vector3(0f, 0f, 1f);
        Frame();
        Assert.False(tile.gameObject.activeSelf);
        Assert.Equal(Time.time, Get<Renderer>("scrolltextura").material.GetTextureOffset("_MainTex").x);
        SpriteRenderer sprite = Get<SpriteRenderer>("RotateSprite");
        // flipY takes both values within six frames.
        Assert.Equal(2, Enumerable.Range(0, 6).Select(i => { Frame(); return sprite.flipY; }).Distinct().Count());
    }

    [Fact]
    public void TheFreeCameraTurnsFromTheMouseAndMovesFromTheKeys()
    {
        FlyThrough fly = new GameObject("FlyThrough").AddComponent<FlyThrough>();
        Input.SetAxis("Mouse X", 6f);
        Input.SetAxis("Mouse Y", 4f);
        Input.SetAxis("Vertical", 1f);
        Frame();
        Assert.Equal(new[] { 90f, 60f }, new[] { fly.rotationX, fly.rotationY });
        // Six units of Mouse X give 90 degrees and four of Mouse Y give 60, so 15 degrees per
        // unit. The move of (7.5, 12.99) is 15 units at 60 degrees up.
        Assert.Equal(new[] { 7.5f, 12.99f }, new[] { fly.transform.position.x, fly.transform.position.y }, (a, b) => Math.Abs(a - b) < 0.01f);
        Frame();
        // A second frame would reach 120 degrees, but rotationY stops at 90, so the camera faces
        // straight up.
        Assert.Equal(90f, fly.rotationY);
        Assert.InRange(fly.transform.forward.y, 0.999f, 1f);
    }

    [Fact]
    public void BannerCyclesAAndBAndTheInterstitialShowsOnce()
    {
        Menu();
        // No banner shows before 4.5 s. A shows by 5.5 s, B and the interstitial by 10.5 s,
        // nothing by 15.5 s, and A again by 25.5 s.
        Wait(4.5f);
        Assert.False(Shown("Banner A") || Shown("Banner B"));
        Wait(1f);
        Assert.True(Shown("Banner A") && !Shown("Banner B"));
        Wait(5f);
        Assert.True(!Shown("Banner A") && Shown("Banner B") && Shown("Intersicial"));
        Wait(5f);
        Assert.False(Shown("Banner A") || Shown("Banner B"));
        Wait(10f);
        Assert.True(Shown("Banner A"));
    }
}
