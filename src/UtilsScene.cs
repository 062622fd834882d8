/*
 * Each scene root registers in a static table at Awake under its upper-cased GameObject name,
 * optionally deactivating itself. It then fires any callbacks waiting on that name. CallWhenLoaded
 * queues a delegate until every named scene has registered. The special ALLLOADED name instead
 * waits until both UtilsLoadScene and Phi.MultisceneLoadManager report everything loaded. That
 * condition is checked from each Start and from the manager's onAllLoaded event. Once it holds,
 * OnLoaded is messaged to every scene and ALLLOADED callbacks run. The transition methods raise
 * the static onPreEnter, onBeginLeave and onLeave events and toggle the object's active state
 * around them.
 */
using UnityEngine;
using System;
using System.Collections.Generic;

public class UtilsScene : MonoBehaviour {

    public bool startDisabled = false;
    public static Action<UtilsScene> onPreEnter = null;
    public static Action<UtilsScene> onBeginLeave = null;
    public static Action<UtilsScene> onLeave = null;

    private bool sentAllLoaded = false;
    private static List<SceneLoadedCallBackData> callbacks = new List<SceneLoadedCallBackData>();
    /// <summary>
    /// Keyed by the upper-cased GameObject name, so lookups here are case-insensitive.
    /// </summary>
    private static Dictionary<string, UtilsScene> loadedScenes = new Dictionary<string, UtilsScene>();

    public bool enableEditorSwitchToScene = false;
    public bool goToSceneOnRunInEditor = true;
    public bool reenableOnRunInEditor = true;
    public string editorSwitchToScene = string.Empty;

    static UtilsScene() {
        // Hooked once for the type, so the manager finishing triggers CheckAllLoaded even after
        // every Start has already run.
        Phi.MultisceneLoadManager.onAllLoaded += CheckAllLoaded;
    }


    public static void SendAllLoaded() {
        foreach (var kvp in loadedScenes) {
            UtilsScene myScene = kvp.Value;
            // sentAllLoaded lets OnLoaded reach each scene only once, although this runs from
            // every Start and from the manager event.
            if (!myScene.sentAllLoaded) {
                myScene.sentAllLoaded = true;
                myScene.gameObject.SendMessage("OnLoaded", SendMessageOptions.DontRequireReceiver);
            }
        }
        CallCallBacks("ALLLOADED");
    }

    public static SceneLoadedCallBackData CallWhenLoaded(string name, SceneLoaded sceneLoadedDelegate) {
        return CallWhenLoaded(name, sceneLoadedDelegate, null);
    }

    public static SceneLoadedCallBackData CallWhenLoaded(string name, SceneLoaded sceneLoadedDelegate, object userData) {
        return CallWhenLoaded(new string[] { name }, sceneLoadedDelegate, userData);
    }

    public static SceneLoadedCallBackData CallWhenLoaded(string[] names, SceneLoaded sceneLoadedDelegate, object userData) {
        List<string> waitForScenes = new List<string>();
        foreach (var name in names) {
            string namecaps = name.ToUpper();
            // The ALLLOADED token waits on both loaders rather than on a registered scene;
            // SendAllLoaded releases it.
            if (namecaps.CompareTo("ALLLOADED") == 0) {
                if (!UtilsLoadScene.AllLoaded() || !Phi.MultisceneLoadManager.AllLoaded()) {
                    waitForScenes.Add(namecaps);
                }
            }
            else {
                if (!loadedScenes.ContainsKey(namecaps)) {
                    waitForScenes.Add(namecaps);
                }
            }
        }
        // With nothing pending the delegate runs now, synchronously, and null is returned, so
        // callers must allow for a null handle.
        if (waitForScenes.Count == 0) {
            sceneLoadedDelegate(userData);
            return null;
        }
        SceneLoadedCallBackData data = new SceneLoadedCallBackData();
        data.names = waitForScenes;
        data.sceneLoadedEvent = sceneLoadedDelegate;
        data.userData = userData;
        callbacks.Add(data);
        return data;
    }

    public static void RemoveCallWhenLoaded(SceneLoadedCallBackData data) {
        callbacks.Remove(data);
    }

    public static bool IsSceneLoaded(string name) {
        name = name.ToUpper();
        // Unity appends (Clone) to instantiated objects, so an instantiated scene root is found
        // from its plain name too.
        string nameClone = name + "(CLONE)";
        return loadedScenes.ContainsKey(name) || loadedScenes.ContainsKey(nameClone);
    }

    public static UtilsScene GetLoadedScene(string name) {
        name = name.ToUpper();
        // Unlike IsSceneLoaded there is no clone fallback, and a missing name throws
        // KeyNotFoundException from the dictionary indexer.
        return loadedScenes[name];
    }

    void OnDestroy() {
        string nameupper = name.ToUpper();
        // A duplicate that failed to register leaves the original's entry in place.
        if (loadedScenes.ContainsKey(nameupper) && loadedScenes[nameupper] == this) {
            loadedScenes.Remove(nameupper);
        }
        UtilsLoadScene.Remove(nameupper);
    }

    void Awake() {
        string nameupper = name.ToUpper();
        if (loadedScenes.ContainsKey(nameupper)) {
            Debug.LogError("UtilsScene loaded more than once '" + name +"'");
        }
        loadedScenes.Add(nameupper, this);
        bool v3 = startDisabled;
        if (v3) {
            SetActive(false);
        }
        // Callbacks waiting on this name fire only after it is in loadedScenes, so they can look
        // the scene up.
        CallCallBacks(nameupper);
    }

    static public void CallCallBacks(string ourName) {
        List<SceneLoadedCallBackData> callbacksRun = new List<SceneLoadedCallBackData>();
        // Iterates a copy because a fired delegate may add or remove callbacks; finished entries
        // are removed afterwards. Each entry's names list shrinks in place, e.g. one waiting on A
        // and B fires when the second of them arrives.
        List<SceneLoadedCallBackData> myCallbacks = new List<SceneLoadedCallBackData>(callbacks);
        foreach (var kvp in myCallbacks) {
            if (kvp.names.Contains(ourName)) {
                kvp.names.Remove(ourName);
                if (kvp.names.Count == 0) {
                    kvp.sceneLoadedEvent(kvp.userData);
                    callbacksRun.Add(kvp);
                } 
            }
        }
        foreach (var kvp in callbacksRun) {
            RemoveCallWhenLoaded(kvp);
        }
        callbacksRun.Clear();
    }

    public void SetActive(bool active) {
        gameObject.SetActive(active); 
    }
    
	public bool IsRecursiveyDisabled {
        // Reads only this object's own flag; an inactive parent does not make this true.
        get { return !gameObject.activeSelf; }
    }

    void Start() {
        CheckAllLoaded();
    }

    static void CheckAllLoaded() {
        if (UtilsLoadScene.AllLoaded() && Phi.MultisceneLoadManager.AllLoaded()) {
            SendAllLoaded();
        }
    }
    
    /// <summary>
    /// Its signature matches SceneLoaded, so it can be passed straight to CallWhenLoaded.
    /// </summary>
    public void SwitchScene(object userData) {
        Debug.Log("SwitchScene to " + editorSwitchToScene);
        Application.LoadLevel(editorSwitchToScene);
    }
    
    public void OnLoaded() {

    }

    public void OnPreEnter() {
        // Activated before the listeners run, so they see an active scene.
        SetActive(true);
        if (onPreEnter != null) {
            onPreEnter(this);
        }
    }

    public void OnBeginLeave() {
        if (onBeginLeave != null) {
            onBeginLeave(this);
        }
    }

    public void OnLeave() {
        if (onLeave != null) {
            onLeave(this);
        }
    }

    public void OnLeaveCompleted() {
        SetActive(false);
    }

    public delegate void SceneLoaded(object userData);
    public class SceneLoadedCallBackData {
        public SceneLoaded sceneLoadedEvent;
        public List<string> names;
        public object userData;
        public void Remove() {
            UtilsScene.RemoveCallWhenLoaded(this);
        }
    }
}
