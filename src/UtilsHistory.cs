using UnityEngine;
using System.Collections.Generic;

// The stack of shown scenes, the showing one last. Transitions are not animated.
public static class UtilsHistory
{
    public static List<UtilsScene> scenes = new List<UtilsScene>();

    public static UtilsScene ShowingScene
    {
        get { return scenes.Count > 0 ? scenes[scenes.Count - 1] : null; }
    }

    public static bool IsInputDisabled { get; private set; }

    public static void PopUp(string name, object userData)
    {
        IsInputDisabled = true;
        UtilsScene scene = UtilsScene.GetLoadedScene(name);
        scenes.Add(scene);
        scene.OnPreEnter();
        scene.gameObject.SendMessage("OnEnter", userData, SendMessageOptions.DontRequireReceiver);
        IsInputDisabled = false;
    }

    public static void GoBack()
    {
        if (scenes.Count == 0)
        {
            return;
        }
        // Popped first, so the leaving scene is no longer ShowingScene while it hears the messages.
        UtilsScene scene = ShowingScene;
        scenes.RemoveAt(scenes.Count - 1);
        IsInputDisabled = true;
        scene.gameObject.SendMessage("OnBeginLeave", SendMessageOptions.DontRequireReceiver);
        scene.gameObject.SendMessage("OnLeave", SendMessageOptions.DontRequireReceiver);
        scene.gameObject.SendMessage("OnLeaveCompleted", SendMessageOptions.DontRequireReceiver);
        IsInputDisabled = false;
    }

    public static void GoBack(int inTransition, int outTransition)
    {
        GoBack();
    }
}
