/*
 * Also registers with a second camera, cam2, while enabled, and deregisters when disabled.
 */
using UnityEngine;

[ExecuteInEditMode]
public class UtilsOffCenterSkyBoxIntro : UtilsOffCenterSkyBox {

    public UtilsOffCenterCamera cam2;

    private void OnEnable() {
        if (cam2 != null) {
            cam2.AddSkyLayer(this);
        }
    }

    private void OnDisable() {
        if (cam2 != null) {
            cam2.RemoveSkyLayer(this);
        }
    }
}
