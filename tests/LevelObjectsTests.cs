/*
 * Checks level objects by placing them at chosen positions, stepping frames and asserting the
 * resulting transforms, colours, sprites and sound parameters. EKShadow creates its shadows as
 * children of the object named "Dynamic Shadows", so the tests find and count them there. The
 * other tests cover shark swimming and turning, flame sprite cycling on real time, squash joints,
 * springs and suspensions, outfit sprites, and the off-centre camera with its sky layers. Shared
 * helpers compare numbers to three decimals, vectors by x and y only, and colours by text; Go
 * makes a positioned object, optionally with a blank sprite.
 */
using UnityEngine;
using Xunit;
using static TDBitmap.TransformModes;

public class LevelObjectsTests : TestScene
{
    /// <summary>
    /// Three decimal places, enough to absorb float error in the worked numbers.
    /// </summary>
    static void N(double e, double a) => Assert.Equal(e, a, 3);
    static void V(float x, float y, Vector3 v) { N(x, v.x); N(y, v.y); }
    /// <summary>
    /// Compared as text so that tiny float differences below Color's printed precision are ignored.
    /// </summary>
    static void C(Color e, Color a) => Assert.Equal(e.ToString(), a.ToString());
    static Transform Shadows => GameObject.Find("Dynamic Shadows").transform;

    /// <summary>
    /// An object without a parent starts inactive, so the test can add and set up components before
    /// they wake. A child is set active at once and follows its parent's state.
    /// </summary>
    static GameObject Go(string n, float x, float y, Transform p = null, bool sprite = false, float z = 0)
    {
        var g = Make(n, p);
        g.transform.position = new Vector3(x, y, z);
        if (sprite) g.AddComponent<SpriteRenderer>().sprite = Blank();
        g.SetActive(p != null);
        return g;
    }

    [Fact]
    public void ShadowSitsUnderBoundsAndShrinksWithHeight()
    {
        var o = Go("o", 3, 0.75f, null, true);
        o.AddComponent<EKShadow>().size = new Vector2(2, 1);
        o.SetActive(true);
        Frames(1);
        var s = Shadows.GetChild(0);
        // bottom 0.75 - 0.5 = 0.25: y 1 - 0.25 = 0.75; width 1 x size 2 = 2
        N(3, s.position.x); V(2, 0.75f, s.localScale);
        o.transform.position = new Vector3(-1, 2);
        o.transform.localScale = new Vector3(2, 1, 1);
        Frames(1);
        // Bottom 2 - 0.5 = 1.5, and 1 - 1.5 is clamped to 0; the x scale of 2 doubles the width to
        // 4.
        N(-1, s.position.x); V(4, 0, s.localScale);
        o.transform.position = Vector3.zero;
        Frames(1);
        // Bottom -0.5 gives 1.5, which is capped at 1.
        V(4, 1, s.localScale);
    }

    [Fact]
    public void ShadowMeasuresColliderOrRadiusAndNeedsOne()
    {
        var c = Go("c", 0, 0.5f);
        c.AddComponent<BoxCollider2D>().size = new Vector2(3, 1);
        var r = Go("r", 5, 0.5f, null, true);
        var n = Go("n", 0, 0);
        foreach (var g in new[] { c, r, n }) { g.AddComponent<EKShadow>(); g.SetActive(true); }
        // The radius is set after activation but before the first frame, and still takes effect,
        // so the measurement happens on that frame.
        r.GetComponent<EKShadow>().radius = 0.5f;
        Frames(1);
        // The object with neither collider, sprite bounds nor radius gets no shadow, which leaves
        // two.
        Assert.Equal(2, Shadows.childCount);
        // Collider 3 by 1 at y 0.5: width 3, bottom 0, so y 1.
        V(3, 1, Shadows.GetChild(0).localScale);
        // radius 0.5: width 1, bottom 0.5 - 0.5 = 0 -> y 1
        V(1, 1, Shadows.GetChild(1).localScale);
    }

    [Fact]
    public void GroupDrawsOneShadowEvenWhenAChildStartsFirst()
    {
        var a = Go("a", -1, 0.75f, null, true);
        var b = Go("b", 2, 1.5f, null, true);
        var root = Go("root", 0, 0);
        root.AddComponent<EKShadow>().groupChildren = true;
        // The children are activated before the root, yet only the grouping root draws a shadow.
        foreach (var k in new[] { a, b }) { k.AddComponent<EKShadow>(); k.transform.parent = root.transform; k.SetActive(true); }
        root.SetActive(true);
        Frames(2);
        Assert.Equal(1, Shadows.childCount);
        // x -1.5..2.5: centre 0.5, width 4; lowest bottom 0.75 - 0.5 = 0.25 -> y 0.75
        N(0.5, Shadows.GetChild(0).position.x); V(4, 0.75f, Shadows.GetChild(0).localScale);
    }

    [Fact]
    public void ShadowColourFollowsLevelFadeAndObjectLife()
    {
        var lv = Go("lv", 0, 0);
        lv.AddComponent<LevelSetup>().ShadowColour = new Color(0.2f, 0.4f, 0.6f, 0.8f);
        lv.SetActive(true);
        var o = Go("o", 0, 0, null, true);
        o.AddComponent<EKShadow>();
        o.SetActive(true);
        var fade = new GameObject("f").AddComponent<EKTutorialFade>();
        Frames(1);
        var s = Shadows.GetChild(0).gameObject;
        var ren = s.GetComponent<SpriteRenderer>();
        C(new Color(0.2f, 0.4f, 0.6f, 0.8f), ren.color);
        fade.SetFade(0.5f);
        // half way to black: (0.5, 0.5, 0.5, 1) x (0.2, 0.4, 0.6, 0.8)
        C(new Color(0.1f, 0.2f, 0.3f, 0.8f), ren.color);
        // While the object is inactive its shadow is off, and a fade change made then is not
        // applied to it.
        o.SetActive(false);
        Assert.False(s.activeSelf);
        fade.SetFade(1);
        C(new Color(0.1f, 0.2f, 0.3f, 0.8f), ren.color);
        o.SetActive(true);
        Assert.True(s.activeSelf);
        // Reactivation applies the current full fade to black and keeps the alpha.
        C(new Color(0, 0, 0, 0.8f), ren.color);
        Object.Destroy(o);
        // Destroying the object destroys its shadow as well.
        Assert.Equal(0, Shadows.childCount);
        // The fade colour is static, so it is set back to white for the other tests.
        EKTutorialFade.CurFadeCol = Color.white;
    }

    [Fact]
    public void SharksSwimShrinkTurnAndRestart()
    {
        var lv = Go("lv", 0, 0);
        lv.AddComponent<LevelSetup>();
        var sh = Go("sh", 0, 0, lv.transform).AddComponent<EKSharks>();
        var a = Go("a", 7.5f, 0, sh.transform).AddComponent<TDQSprite9>();
        var b = Go("b", 2.5f, 0, sh.transform).AddComponent<TDQSprite9>();
        // b starts flipped, so it swims mirrored toward 0 and its shrink shows on the y scale.
        b.TransformMode = D1_FlippedVertical;
        sh.sharks = new[] { a.transform, b.transform };
        sh.end = Go("e", 10, 0, sh.transform).transform;
        sh.speeds = new[] { 2f, 2f };
        sh.turnDistance = 2;
        lv.SetActive(true);
        // 1 a frame: 8.5 -> scale (10 - 8.5) / 2, 9.5, 10.5 turns at 10 with scale 0 (not -0.25), a short frame back to 9.8; b mirrors at 0
        float[] x = { 8.5f, 9.5f, 10, 9.8f }, sc = { 0.75f, 0.25f, 0, 0.1f };
        for (int i = 0; i < 4; i++)
        {
            // The fourth frame is 0.1 s: 0.2 back from 10 gives 9.8 and scale (10 - 9.8) / 2 =
            // 0.1.
            Frames(1, i < 3 ? 0.5f : 0.1f);
            N(x[i], a.transform.localPosition.x); N(sc[i], a.transform.localScale.x);
            N(10 - x[i], b.transform.localPosition.x); N(sc[i], b.transform.localScale.y);
        }
        // Turning swaps each shark's transform mode.
        Assert.Equal(D1_FlippedVertical, a.TransformMode); Assert.Equal(D0, b.TransformMode);
        EKGameState.Restart(false);
        // Restart puts back the starting modes and positions, so the next 0.5 s frame moves again
        // by 1.
        Assert.Equal(D0, a.TransformMode); Assert.Equal(D1_FlippedVertical, b.TransformMode);
        V(7.5f, 0, a.transform.localPosition);
        Frames(1, 0.5f);
        N(8.5, a.transform.localPosition.x); N(1.5, b.transform.localPosition.x);
    }

    [Fact]
    public void FlamesRunOnRealTimeAndStaggerImages()
    {
        var f = Go("f", 0, 0).AddComponent<EKSpriteFlames>();
        f.sprites = new[] { Blank(), Blank(), Blank(), Blank() };
        f.images = new SpriteRenderer[3];
        for (int i = 0; i < 3; i++) f.images[i] = new GameObject("i").AddComponent<SpriteRenderer>();
        f.speed = 15;
        f.offsets = new[] { 0, 1.6f };
        f.gameObject.SetActive(true);
        // Time scale 0 does not stop the flames, so they run on unscaled frame time.
        Time.timeScale = 0;
        Frames(1, 0.2f);
        // The first frame still shows time 0, so only the offsets differ: round(1.6) = 2 for image
        // 1.
        Shows(f, 0, 2, 0);
        Frames(1, 0.2f);
        // 0.2 s x 15 = frame 3; image 1: round(4.6) = 5 -> 1 of 4; image 2 reuses offset 0
        Shows(f, 3, 1, 3);
    }

    /// <summary>
    /// Gives the expected sprite index for each of the three images.
    /// </summary>
    static void Shows(EKSpriteFlames f, params int[] i)
    {
        for (int k = 0; k < 3; k++) Assert.Same(f.sprites[i[k]], f.images[k].sprite);
    }

    [Fact]
    public void SquashJointAndSpringsFollowTheirTargets()
    {
        var j = Go("j", 0, 0);
        var jt = j.AddComponent<DistanceJoint2D>();
        var b = Go("b", 0, 1);
        jt.connectedBody = b.AddComponent<Rigidbody2D>();
        // The anchor is local to b, so at b's start (0, 1) it sits at world (0, 2).
        jt.connectedAnchor = new Vector2(0, 1);
        var g = Go("g", 0, 0);
        g.AddComponent<EKSquashJoint>().joint = jt;
        var s = Go("s", 0, 2);
        s.transform.localScale = new Vector3(3, 1, 1);
        s.AddComponent<EKSquashSprings>().anchor = Go("an", 0, 0).transform;
        g.SetActive(true); s.SetActive(true);
        // The first frame, before anything moves, is taken as the rest pose that later lengths are
        // measured against.
        Frames(1);
        j.transform.position = new Vector3(1, 1);
        b.transform.position = new Vector3(-3, 0);
        s.transform.position = new Vector3(0, 3);
        Frames(1);
        // rest (0,2)-(0,0) = 2; now (-3,1)-(1,1) = 4 to the left: y 2, up (-1,0), at the joint (1,1)
        V(1, 1, g.transform.position); V(-1, 0, g.transform.up); V(1, 2, g.transform.localScale);
        // 3 from the anchor over rest 2: y 1.5, x kept 3
        V(3, 1.5f, s.transform.localScale);
    }

    [Fact]
    public void SuspensionsFollowAndSoundOnlyBelowEightTenths()
    {
        var ev = Fabric.EventManager.Instance;
        var r = Go("r", 0, 0);
        var rs = r.AddComponent<EKSquashSuspension>();
        // The rest distance from follow (0, 0) to lookAt (0, 2) is 2.
        rs.lookAt = Go("l", 0, 2).transform;
        rs.follow = Go("fr", 0, 0).transform;
        var t = Go("t", 1, 1);
        var p = Go("p", 1, 1, t.transform);
        var ss = t.AddComponent<EKSlideSuspension>();
        ss.position = p.transform;
        ss.follow = Go("ff", 5, 1).transform;
        r.SetActive(true); t.SetActive(true);
        Frames(1);
        // At rest neither suspension posts a sound.
        Assert.Empty(ev.playing);
        rs.follow.position = new Vector3(0.6f, 1.2f);
        ss.follow.position = new Vector3(5, 1.3f);
        Frames(1);
        // rear: (-0.6,0.8) is 1 of rest 2 = 0.5: 1 - (0.5 - 0.4) x 1.25 = 0.875
        V(0.6f, 1.2f, r.transform.position); V(-0.6f, 0.8f, r.transform.up); V(1, 0.5f, r.transform.localScale);
        // Below eight tenths of the rest length the rear posts its sound; this is the intensity
        // that goes with it.
        N(0.875, ev.parameters["RearSuspension/Intensity"]);
        // front: local y 0.3 is 0.2 from the rest point 0.5 up = 0.4: 1
        V(1, 1.3f, p.transform.position);
        N(1, ev.parameters["FrontSuspension/Intensity"]);
        // Both events are posted, rear first.
        Assert.Equal(new[] { "RearSuspension", "FrontSuspension" }, ev.playing);
    }

    [Fact]
    public void OutfitChoiceDressesEachPart()
    {
        var ev = Go("ev", 0, 0);
        var h = Go("h", 0, 0, ev.transform, true);
        // No part is set, so this changer uses the default Parts value.
        h.AddComponent<EKSpriteChanger>();
        var c = Go("c", 0, 0, ev.transform);
        var split = c.AddComponent<TDQSpriteSplit>();
        c.AddComponent<EKSpriteChanger>().part = EKSpriteChanger.Parts.Cape;
        var game = Go("g", 0, 0);
        game.AddComponent<EKGame>().evel = ev.AddComponent<EKEvel>();
        var o = new EKOutfitDef { sprites = new Sprite[9] };
        for (int i = 0; i < 9; i++) o.sprites[i] = Blank();
        // Index 0 holds an empty outfit, so selecting 1 picks the one with sprites.
        UtilsMonoSceneSingleton<EKOutfitMgr>.Instance.outfits.AddRange(new[] { new EKOutfitDef(), o });
        ev.SetActive(true); game.SetActive(true);
        var m = new GameObject("m").AddComponent<FEEvenetDebugMenu>();
        m.levelLoader = m.gameObject.AddComponent<FELoadGame>();
        m.OnOutfitSelected(1);
        // Helmet is part 0, Cape part 4
        Assert.Same(o.sprites[0], h.GetComponent<SpriteRenderer>().sprite);
        Assert.Same(o.sprites[4], split.Sprite);
    }

    static UtilsOffCenterCamera Cam()
    {
        // The camera sits 10 units in front of the default target plane at z 0.
        var g = Go("cam", 0, 0, null, false, -10);
        g.AddComponent<Camera>().aspect = 1;
        var c = g.AddComponent<UtilsOffCenterCamera>();
        c.localOffset = new Vector3(2, 1);
        // A zero world-to-local ratio keeps the offset fixed whatever the camera's position.
        c.worldToLocalRatio = Vector3.zero;
        g.SetActive(true);
        return c;
    }

    static T Sky<T>(float x, float y, float h) where T : UtilsOffCenterSkyBox, new()
    {
        var s = Go("sky", x, y, null, false, 50).AddComponent<T>();
        s.height = h;
        return s;
    }

    [Fact]
    public void OffCenterCameraSetsMatricesAndResetsWhenDisabled()
    {
        var c = Cam();
        var cam = c.GetComponent<Camera>();
        Frames(1);
        var p = cam.projectionMatrix;
        // offset (-2,-1) over the 10 x 10 window at distance 10: [0,2] = 2 x -2 / 10, [1,2] = 2 x -1 / 10, [0,0] = 2 x 10 / 10
        N(-0.4, p[0, 2]); N(-0.2, p[1, 2]); N(2, p[0, 0]); N(-1, p[3, 2]);
        // The view is shifted by the x offset: -2.
        N(-2, cam.worldToCameraMatrix[0, 3]);
        c.targetPlaneZ = -20;
        Frames(1);
        // plane behind: distance 1, [0,0] = 2 x 1 / 10
        N(0.2, cam.projectionMatrix[0, 0]);
        c.enabled = false;
        // Disabling the component resets both matrices at once, with no frame needed.
        N(0, cam.projectionMatrix[3, 2]); N(0, cam.worldToCameraMatrix[0, 3]);
    }

    [Fact]
    public void SkyLayersJoinOnRestartAndSitForParallax()
    {
        var c = Cam();
        var game = Go("game", 0, 0);
        // The sky layers follow this game's level camera.
        game.AddComponent<EKGame>().levelCamera = c.GetComponent<Camera>();
        var a = Sky<UtilsOffCenterSkyBox>(0, 0, 25);
        a.offset = new Vector2(1, 0);
        var b = Sky<UtilsOffCenterSkyBox>(3, 4, 25);
        b.lockX = b.lockY = true;
        var d = Sky<UtilsOffCenterSkyBox>(0, 0, 100);
        foreach (var g in new[] { game, a.gameObject, b.gameObject, d.gameObject }) g.SetActive(true);
        Frames(1);
        // Before a restart the layer has not joined the camera and keeps scale 1.
        N(1, a.transform.localScale.x);
        EKGameState.Restart(false);
        Frames(1);
        // size at one 2 x 5 / 10 = 1, scale 50 / 25 = 2; eye (2,1) + 60 x (-0.2,-0.1) = (-10,-5); y x 1 / 2; + offset 1 x 2
        V(-8, -2.5f, a.transform.position); N(2, a.transform.localScale.x);
        // A layer locked on both axes keeps its own position.
        V(3, 4, b.transform.position);
        // scale 0.5: y damping 1 / 0.5 capped at 1
        V(-10, -5, d.transform.position); N(0.5, d.transform.localScale.y);
    }

    [Fact]
    public void IntroSkyJoinsCam2OnlyWhileEnabled()
    {
        // The intro layer uses cam2, set directly, instead of the game's level camera.
        var s = Sky<UtilsOffCenterSkyBoxIntro>(0, 0, 25);
        s.cam2 = Cam();
        s.gameObject.SetActive(true);
        Frames(1);
        N(2, s.transform.localScale.x);
        s.enabled = false;
        s.transform.localScale = Vector3.one;
        Frames(1);
        // While disabled, the layer leaves the scale set by the test alone.
        N(1, s.transform.localScale.x);
    }
}
