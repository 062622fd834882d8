/*
 * Exercises scene registration and the helpers around it: CallWhenLoaded and IsSceneLoaded, the
 * AllLoaded wait on two loader lists, scene enter and leave events, name-keyed prefab singletons,
 * rolling averages, change-only setters, frame-rate setup and sprite bound UVs. Scene builds a
 * UtilsScene object and activates it, which is what registers the scene, so callbacks run during
 * that call. Static handlers and loader lists are filled directly, and the test that sets the
 * enter and leave handlers clears them again.
 */
using UnityEngine;
using UnityEngine.Sprites;
using Xunit;

public class HelpersTests : TestScene
{
    /// <summary>
    /// startDisabled scenes still register on activation and then switch their object off.
    /// </summary>
    static UtilsScene Scene(string name, bool startDisabled = false)
    {
        GameObject go = Make(name);
        UtilsScene scene = go.AddComponent<UtilsScene>();
        scene.startDisabled = startDisabled;
        go.SetActive(true);
        return scene;
    }

    /// <summary>
    /// Receives the OnLoaded message by name, so it can be private; count is the number of times it
    /// arrived.
    /// </summary>
    class LoadedCounter : MonoBehaviour
    {
        public int count;

        void OnLoaded()
        {
            count++;
        }
    }

    [Fact]
    public void ScenesRegisterAndRunTheirCallbacks()
    {
        int called = 0;
        // With an array of names, the callback waits until all of them are loaded and then runs
        // once.
        Assert.NotNull(UtilsScene.CallWhenLoaded(new[] { "Menu", "Shop" }, data => called++, null));
        UtilsScene menu = Scene("Menu", true);
        Assert.False(menu.gameObject.activeSelf);
        // Lookup ignores case: "Menu" is found as "menu" and as "MENU".
        Assert.True(UtilsScene.IsSceneLoaded("menu"));
        Assert.Equal(0, called);
        Scene("Shop");
        Assert.Equal(1, called);
        // The scene is already loaded, so the callback runs at once with its data: 1 + 10 = 11.
        UtilsScene.CallWhenLoaded("MENU", data => called += (int)data, 10);
        Assert.Equal(11, called);
        // The "(Clone)" suffix is dropped from the registered name.
        Scene("Options(Clone)");
        Assert.True(UtilsScene.IsSceneLoaded("Options"));
        Object.Destroy(menu.gameObject);
        Assert.False(UtilsScene.IsSceneLoaded("Menu"));
    }

    [Fact]
    public void AllLoadedWaitsForBothLoadersAndSendsOnLoadedOnce()
    {
        int called = 0;
        // AllLoaded waits until both loaders' pending lists are empty. Removing LEVEL alone leaves
        // HUD pending, so no call happens yet.
        UtilsLoadScene.loading.Add("LEVEL");
        Phi.MultisceneLoadManager.loading.Add("HUD");
        UtilsScene.CallWhenLoaded("AllLoaded", data => called++);
        LoadedCounter counter = Scene("HUD").gameObject.AddComponent<LoadedCounter>();
        Frames(1);
        UtilsLoadScene.Remove("LEVEL");
        Scene("Pause");
        Frames(1);
        Assert.Equal(0, called);
        Phi.MultisceneLoadManager.loading.Clear();
        Scene("Shop");
        Frames(1);
        Scene("Options");
        Frames(1);
        // Once both lists are empty, more scene loads and frames still give one callback and one
        // OnLoaded message.
        Assert.Equal(1, called);
        Assert.Equal(1, counter.count);
    }

    [Fact]
    public void SceneEnterAndLeaveRaiseEventsAndSwitchTheSceneOnAndOff()
    {
        UtilsScene scene = Scene("Goals", true);
        string heard = "";
        UtilsScene.onPreEnter += s => heard += "enter " + s.name;
        UtilsScene.onBeginLeave += s => heard += ", begin";
        UtilsScene.onLeave += s => heard += ", leave";
        // Entering switches the object on; only OnLeaveCompleted switches it off, and it raises no
        // event of its own.
        scene.OnPreEnter();
        Assert.True(scene.gameObject.activeSelf);
        scene.OnBeginLeave();
        scene.OnLeave();
        scene.OnLeaveCompleted();
        Assert.False(scene.gameObject.activeSelf);
        Assert.Equal("enter Goals, begin, leave", heard);
        UtilsScene.onPreEnter = UtilsScene.onBeginLeave = UtilsScene.onLeave = null;
    }

    [Fact]
    public void PrefabSingletonKeepsTheFirstOfAName()
    {
        UtilsPrefabSingleton first = new GameObject("First").AddComponent<UtilsPrefabSingleton>();
        UtilsPrefabSingleton second = new GameObject("Second").AddComponent<UtilsPrefabSingleton>();
        // The second instance, under the same empty name, is destroyed when added. Unity's
        // overloaded == reports a destroyed object as null, which Assert.Null would not.
        Assert.True(second == null);
        Assert.Same(first, UtilsPrefabSingleton.GetInstance(""));
        // Setting SingletonName renames the GameObject and moves the instance to the new key, so
        // the empty key finds nothing.
        first.SingletonName = "Music";
        Assert.Equal("Music", first.name);
        Assert.Null(UtilsPrefabSingleton.GetInstance(""));
        Assert.Same(first, UtilsPrefabSingleton.GetInstance("Music"));
        // Destroying the object removes it from the registry.
        Object.Destroy(first.gameObject);
        Assert.Null(UtilsPrefabSingleton.GetInstance("Music"));
    }

    [Fact]
    public void RollingAverageSkipsTheNewestSamples()
    {
        // The asserts read the arguments as four samples with the newest one left out of the
        // average.
        UtilsRollingAverage.RAFloat average = new UtilsRollingAverage.RAFloat(4, 1);
        // Start fills every sample with 5, so the average is 5 at once and adding another 5 keeps
        // it there.
        average.Start(5);
        Assert.Equal(5, average.Average);
        average.Add(5);
        Assert.Equal(5, average.Average);
        // Restarting with 0 lets the four adds replace every sample; ToString lists the average
        // first, then the samples newest first.
        average.Start(0);
        for (int i = 1; i <= 4; i++)
            average.Add(i);
        // 1 + 2 + 3 over three samples; the newest, 4, is ignored.
        Assert.Equal("2, 4, 3, 2, 1", average.ToString());
        UtilsRollingAverage.RAVector3 vectors = new UtilsRollingAverage.RAVector3(4, 1);
        vectors.Start(new Vector3(3, 6, 9));
        // The zero is the newest sample and is skipped, so the average stays at the start value.
        vectors.Add(Vector3.zero);
        Assert.Equal(new Vector3(3, 6, 9), vectors.Average);
    }

    [Fact]
    public void SetPropertyAssignsOnlyOnAChange()
    {
        string text = null;
        // Each setter returns true only when the value changes, and null to null counts as no
        // change.
        Assert.False(UtilsSetProperty.SetClass(ref text, null));
        Assert.True(UtilsSetProperty.SetClass(ref text, "a"));
        Assert.False(UtilsSetProperty.SetClass(ref text, "a"));
        Color color = Color.white;
        Assert.False(UtilsSetProperty.SetColor(ref color, Color.white));
        Assert.True(UtilsSetProperty.SetColor(ref color, new Color(1, 1, 1, 0.5f)));
        Assert.Equal(0.5f, color.a);
        int number = 1;
        Assert.False(UtilsSetProperty.SetStruct(ref number, 1));
        Assert.True(UtilsSetProperty.SetStruct(ref number, 2));
        Assert.Equal(2, number);
    }

    [Fact]
    public void SetFPSAppliesOnStart()
    {
        GameObject go = Make("FPS");
        go.AddComponent<UtilsSetFPS>().fps = 30;
        go.SetActive(true);
        // Activation alone leaves the frame rate at -1; the value is applied in Start, during the
        // first frame.
        Assert.Equal(-1, Application.targetFrameRate);
        Frames(1);
        Assert.Equal(30, Application.targetFrameRate);
    }

    [Fact]
    public void ShowBoundsTakesTheSpriteUVsAndKeepsThemWithNoSprite()
    {
        UtilsShowBounds bounds = new GameObject("Bounds").AddComponent<UtilsShowBounds>();
        // The rect covers x 50 to 150 of a 200 by 100 texture, with borders 10, 20, 30 and 40 on
        // the left, bottom, right and top.
        bounds.sprite = Sprite.Create(new Texture2D(200, 100), new Rect(50, 0, 100, 100), Vector2.zero, 100, 0, SpriteMeshType.FullRect, new Vector4(10, 20, 30, 40));
        // OnValidate is reached by message, the way the editor calls it.
        bounds.SendMessage("OnValidate");
        // Inner: x (50 + 10) / 200, y 20 / 100, xMax (150 - 30) / 200, yMax (100 - 40) / 100.
        Assert.Equal(new Vector4(0.3f, 0.2f, 0.6f, 0.6f).ToString(), bounds.inner.ToString());
        // Outer: x 50 / 200 = 0.25, y 0, xMax 150 / 200 = 0.75, yMax 1.
        Assert.Equal(new Vector4(0.25f, 0, 0.75f, 1).ToString(), bounds.outer.ToString());
        bounds.sprite = null;
        bounds.SendMessage("OnValidate");
        // With no sprite, the earlier outer UVs are kept.
        Assert.Equal(0.25f, bounds.outer.x);
    }
}
