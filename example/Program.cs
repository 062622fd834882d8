// The start: does the host's part (the Unity engine's) and no more. It builds a small level from
// the real classes, runs a few seconds of frames through the stand-in engine, restarts once, and
// prints what moved and the stats list.
using System;
using System.Globalization;
using UnityEngine;

/// <summary>
/// The Program class needs no comment of its own.
/// </summary>
static class Program
{
    /// <summary>
    /// Set anew after every frame from the first child of the object named Dynamic Shadows. Print
    /// reads its scale, so Print must not run before the first frame.
    /// </summary>
    static Transform shadow;

    // Roots are made inactive so that, as on a scene load, the fields are set before anything wakes.
    static GameObject Make(string name, Transform parent, Vector3 position)
    {
        GameObject go = new GameObject(name);
        // Children start active, but they stay inactive in the hierarchy until Main activates
        // their root. So no child wakes before every field is set.
        go.SetActive(parent != null);
        go.transform.parent = parent;
        go.transform.position = position;
        return go;
    }

    static void Main()
    {
        // Invariant culture makes the F2 numbers and vectors print with a dot as the decimal
        // separator, whatever the machine's locale.
        CultureInfo.CurrentCulture = CultureInfo.InvariantCulture;

        GameObject level = Make("Level", null, Vector3.zero);
        // When the level root is activated, LevelSetup.Awake registers this object as
        // LevelMgr.CurrentLevelSetup. EKGameState.Restart reads it from there.
        LevelSetup setup = level.AddComponent<LevelSetup>();
        // starts[0] is where Restart would move EKGame.Evel. EKGame's evel field is never set
        // here, so Evel stays null and the restart moves no rider.
        setup.starts.Add(Make("Start", level.transform, new Vector3(2, 0.5f, 0)).transform);
        Transform end = Make("End", level.transform, new Vector3(10, 0, 0)).transform;
        TDQSprite9 shark1 = Make("Shark1", level.transform, new Vector3(6, 0, 0)).AddComponent<TDQSprite9>();
        TDQSprite9 shark2 = Make("Shark2", level.transform, new Vector3(3.5f, 0, 0)).AddComponent<TDQSprite9>();
        // shark2 starts flipped; Print shows its mode each time.
        shark2.TransformMode = TDBitmap.TransformModes.D1_FlippedVertical;
        EKSharks sharks = Make("Sharks", level.transform, Vector3.zero).AddComponent<EKSharks>();
        sharks.sharks = new[] { shark1.transform, shark2.transform };
        sharks.end = end;
        sharks.speeds = new[] { 3f, 2f };
        sharks.turnDistance = 1;

        GameObject jumper = Make("Jumper", level.transform, new Vector3(0, 0.75f, 0));
        // A 100 by 100 texture at 100 pixels per unit gives a sprite one world unit across, with
        // its pivot at the centre.
        jumper.AddComponent<SpriteRenderer>().sprite = Sprite.Create(new Texture2D(100, 100), new Rect(0, 0, 100, 100), new Vector2(0.5f, 0.5f), 100);
        jumper.AddComponent<EKShadow>();

        GameObject camera = Make("LevelCamera", null, new Vector3(0, 0, -10));
        camera.AddComponent<Camera>();
        UtilsOffCenterCamera offCenter = camera.AddComponent<UtilsOffCenterCamera>();
        offCenter.localOffset = new Vector3(2, 1, 0);
        offCenter.worldToLocalRatio = Vector3.zero;
        UtilsOffCenterSkyBox sky = Make("Sky", null, new Vector3(0, 0, 40)).AddComponent<UtilsOffCenterSkyBox>();
        sky.height = 25;
        GameObject game = Make("Game", null, Vector3.zero);
        // EKGame.Awake copies this camera into the static EKGame.LevelCamera when the Game root is
        // activated.
        game.AddComponent<EKGame>().levelCamera = camera.GetComponent<Camera>();
        foreach (GameObject go in new[] { level, camera, sky.gameObject, game })
            go.SetActive(true);

        // 90 frames of 1/30 s make three seconds of game time. Print runs at frames 30, 60 and 90,
        // and once more right after the restart.
        for (int frame = 1; frame <= 90; frame++)
        {
            // What the bike physics and the camera follow would do.
            jumper.transform.position += new Vector3(0.1f, 0.01f, 0);
            // The jumper moves 0.1 in x and 0.01 in y per frame, so after 30 frames it is at x
            // 3.0, y 1.05. The camera copies only x.
            camera.transform.position = new Vector3(jumper.transform.position.x, 0, -10);
            EngineHost.RunFrame(1f / 30f);
            // GameObject.Find returns null if no active object has that name, and then .transform
            // throws.
            shadow = GameObject.Find("Dynamic Shadows").transform.GetChild(0);
            if (frame % 30 == 0)
                Print("after frame " + frame, shark1, shark2, sky);
            if (frame == 60)
            {
                // Restart is not user requested, so it runs at once and is never deferred for
                // FECrashed. It unpauses and sends OnRestart through the level.
                EKGameState.Restart(false);
                Print("restarted", shark1, shark2, sky);
            }
        }

        // Fixed inputs are set after the frames, so the stats list prints known values.
        EKGameState.PlayTime = 4000;
        EKGameState.JumpsAttempted = 8;
        EKGameState.SuccessfulJumps = 6;
        EKEvelStateAndScoring.LongestSuccessfulJump = 8000;
        // Instance finds the scene's EKBikeMgr, or makes a new GameObject holding one.
        UtilsMonoSceneSingleton<EKBikeMgr>.Instance.bikes.AddRange(new[]
        {
            new EKBikeDef { numericID = 0, owned = true, LongestSuccessfulJump = 120 },
            new EKBikeDef { numericID = 3, price = 500, LongestSuccessfulJump = 40 }
        });
        UtilsMonoSceneSingleton<EKHelmetMgr>.Instance.helmets.Add(new EKHelmetDef { owned = true });
        UtilsMonoSceneSingleton<EKOutfitMgr>.Instance.outfits.Add(new EKOutfitDef { owned = true });
        UtilsMonoSceneSingleton<LevelMgr>.Instance.Levels.Add(new LevelDef { BestTrophy = LevelDef.Trophies.Silver });
        Console.WriteLine("Stats:");
        for (int i = 0; i < EKStats.GetNumStats(); i++)
            Console.WriteLine("  " + EKStats.GetStatName(i) + ": " + EKStats.GetStatValueString(i));
    }

    static void Print(string when, TDQSprite9 shark1, TDQSprite9 shark2, UtilsOffCenterSkyBox sky)
    {
        Console.WriteLine(when + ":");
        foreach (TDQSprite9 shark in new[] { shark1, shark2 })
            Console.WriteLine("  " + shark.name + " x " + shark.transform.localPosition.x.ToString("F2") + ", scale " + shark.transform.localScale.x.ToString("F2") + ", " + shark.TransformMode);
        // shadow is set in the frame loop, so Print is only called after RunFrame.
        Console.WriteLine("  shadow scale " + shadow.localScale + ", sky layer at " + sky.transform.position + " scale " + sky.transform.localScale.x.ToString("F2"));
    }
}
