/*
 * A sky layer that registers with the UtilsOffCenterCamera on EKGame.LevelCamera on each
 * EKGameState restart, unless cam is already set. It deregisters and unsubscribes when destroyed.
 * That camera positions and scales it each frame.
 */
using UnityEngine;

[ExecuteInEditMode]
public class UtilsOffCenterSkyBox : MonoBehaviour {

    public float height;
    public bool lockX, lockY;
    public Vector2 offset = Vector2.zero;
    public Vector2 posScale = Vector2.one;
    public UtilsOffCenterCamera cam;
	
    private void Awake() {
        EKGameState.onRestart += SetupLayer;
    }

    private void SetupLayer() {
        if (cam == null) {
            cam = EKGame.LevelCamera.GetComponent<UtilsOffCenterCamera>();
            if (cam != null) {
                cam.AddSkyLayer(this);
            }
        }
    }

    private void OnDestroy() {
        EKGameState.onRestart -= SetupLayer;
        if (cam != null) {
            cam.RemoveSkyLayer(this);
            cam = null;
        }
    }
}
