using System;
using System.Globalization;
using UnityEngine;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

/// <summary>
/// Base of every test: fixed number formats, and the engine's scene and the game's shared state
/// cleared after each test.
/// </summary>
public abstract class TestScene : IDisposable
{
    protected TestScene()
    {
        CultureInfo.CurrentCulture = CultureInfo.InvariantCulture;
    }

    /// <summary>
    /// An inactive object, so that, as on a scene load, fields are set before it wakes.
    /// </summary>
    protected static GameObject Make(string name, Transform parent = null)
    {
        GameObject go = new GameObject(name);
        go.SetActive(false);
        go.transform.parent = parent;
        return go;
    }

    protected static Sprite Blank(int size = 100)
    {
        return Sprite.Create(new Texture2D(size, size), new Rect(0, 0, size, size), new Vector2(0.5f, 0.5f), 100);
    }

    protected static void Frames(int count, float deltaTime = 0.1f)
    {
        for (int i = 0; i < count; i++)
            EngineHost.RunFrame(deltaTime);
    }

    public void Dispose()
    {
        EngineHost.Clear();
        EKGameState.Restart(false);
        EKGameState.onRestart = null;
        EKGameState.onQuit = null;
        UtilsHistory.scenes.Clear();
        Fabric.EventManager.Instance.playing.Clear();
        Fabric.EventManager.Instance.parameters.Clear();
        SoundMgr.crashPropList.Clear();
        BindItem.items.Clear();
        LevelMgr.CurrentLevelSetup = null;
        EKGame.Evel = null;
        EKGame.LevelCamera = null;
        EKBikeMgr.SelectedBikeID = 0;
        EKBackground.CurrentState = EKBackgroundBarState.none;
        FEDebugGUI.visible = UtilsVideo.viewShown = false;
        UtilsVideo.recording = true;
    }
}
