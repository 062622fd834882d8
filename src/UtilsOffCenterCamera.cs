/*
 * Makes the camera show an off-center perspective view. The visible height at a target plane
 * matches the camera's orthographic size. Each LateUpdate, GetPos works out an eye position, and
 * Calculate writes projection and world-to-camera matrices from it. The eye's sideways offset from
 * the transform then gives parallax, while the target plane stays fixed on screen. The same
 * offset, reduced to a per-unit-depth value, lets PositionSkyLayers move and scale each layer
 * registered through AddSkyLayer. Disabling the component restores Unity's default matrices.
 */
using UnityEngine;
using System;
using System.Collections.Generic;

/////////////////////////////////////////////////////////////////////////
// Allow Camera offest (+3D/VR) and more controll over projection, parllax, ...
// 1) the off center camera movement is based off of Unity's view matrix, NOT the transform
//  Note translate and rotate of the game object camerea's transform, but the offset 
//  changes the result of those calculations in the viewing matrix
// 2) There is an offset to the projection values set on the Camera 

[ExecuteInEditMode]
public class UtilsOffCenterCamera : MonoBehaviour {
	public Vector3 worldPosition;
	public Vector3 localOffset;
	/// <summary>
	/// Per-axis blend from the offset transform point (0) to worldPosition (1); with the default of
	/// one the eye sits exactly at worldPosition.
	/// </summary>
	public Vector3 worldToLocalRatio = Vector3.one;
    public float targetPlaneZ;
    public bool drawGizmoWhenNotSelected;
    private float targetDist = 100.0f;
    private List<UtilsOffCenterSkyBox> skyLayers = new List<UtilsOffCenterSkyBox>();
    private Vector3 offset;
    public Vector3 localCenterOffset;

    void OnDisable() {
        GetComponent<Camera>().ResetProjectionMatrix();
        GetComponent<Camera>().ResetWorldToCameraMatrix();
    }

	void OnEnable () {
		GetComponent<Camera>().orthographic = true;
	}
	
    public void AddSkyLayer(UtilsOffCenterSkyBox layer){
        if (!skyLayers.Contains(layer)) {
            skyLayers.Add(layer);
        }
    }

    public void RemoveSkyLayer(UtilsOffCenterSkyBox layer){
        if (skyLayers.Contains(layer)) {
            skyLayers.Remove(layer);
        }
    }

    private void PositionSkyLayers(Vector3 camPos, Vector3 centerAtOne, float sizeAtOne) {
        for (int i = skyLayers.Count - 1 ; i >= 0; --i){
            Transform skyTransform = skyLayers[i].transform;
            // centerAtOne has a z of one, so z comes out as the layer's own z, while x and y shift
            // by the eye offset times the layer's depth over targetDist.
            Vector3 atParalxPos = camPos + (centerAtOne * (skyTransform.position.z - camPos.z));
            float atParalxX = skyLayers[i].lockX?skyLayers[i].transform.position.x:atParalxPos.x;
            float atParalxY = skyLayers[i].lockY?skyLayers[i].transform.position.y:atParalxPos.y;
            // Example: orthographicSize 5 and targetDist 100 give sizeAtOne 0.1, so a layer at z
            // 200 with height 10 gets scale 2.
            float scale = sizeAtOne * skyTransform.position.z / skyLayers[i].height;

            float dynamicScaleY = skyLayers[i].posScale.y / scale;
            if ((skyLayers[i].lockY) || (dynamicScaleY > 1)) {
                dynamicScaleY = 1;
            }

            skyLayers[i].transform.localScale = new Vector3(scale, scale, 1);
            skyLayers[i].transform.position = new Vector3(atParalxX, atParalxY * dynamicScaleY, atParalxPos.z) + (Vector3)(skyLayers[i].offset * scale);
        }
    }

    void OnDidApplyAnimationProperties() {
        if (!Application.isPlaying) {
            // Outside play mode, animation previews change fields without a frame update, so the
            // matrices are rebuilt here at once.
            LateUpdate();
        }
    }

    void LateUpdate () {
        targetDist = targetPlaneZ - transform.position.z;
        // A target plane at or behind the camera falls back to one unit.
        if (targetDist <= 0) {
            targetDist = 1;
        }
        Vector3 pos = GetPos(this.transform, localOffset, worldPosition, worldToLocalRatio);
        Calculate(GetComponent<Camera>(), pos, targetDist, ref offset, ref localCenterOffset);
        // After Calculate this holds (offset * near / targetDist, near), so dividing by z gives
        // the offset per unit of depth, e.g. offset 2 with targetDist 100 becomes 0.02.
        Vector3 downScaled = localCenterOffset;
        downScaled /= downScaled.z;
        PositionSkyLayers(pos, downScaled, GetComponent<Camera>().orthographicSize * 2.0f / targetDist);
	}

    public static Vector3 GetPos(Transform transform, Vector3 localOffset, Vector3 worldPosition, Vector3 worldToLocalRatio) {
        Vector3 pos = transform.TransformPoint(localOffset);
        pos.x = Mathf.Lerp(pos.x, worldPosition.x, worldToLocalRatio.x);
        pos.y = Mathf.Lerp(pos.y, worldPosition.y, worldToLocalRatio.y);
        pos.z = Mathf.Lerp(pos.z, worldPosition.z, worldToLocalRatio.z);
        return pos;
    }

    public static void Calculate(Camera camera, Vector3 cameraPos, float targetDist, ref Vector3 offset, ref Vector3 localCenterOffset) {
        // A disabled camera or a zero-width viewport leaves both matrices and both ref outputs
        // unchanged.
        if (!camera.enabled || (camera.rect.width <= 0)) {
            return;
        }
		float TargetHeight = camera.orthographicSize * 2.0f;
		// Fov unsupported so for now targetDim refers to the height
		float TargetWidth = camera.aspect * TargetHeight;
		float theNear = camera.nearClipPlane;
		float theFar = camera.farClipPlane;
		// Sizes wanted at targetDist are scaled to the near plane, e.g. height 10, near 0.3 and
		// targetDist 100 give 0.03.
		float frustumSizeX = ( theNear * TargetWidth ) / targetDist;
        float frustumSizeY = ( theNear * TargetHeight ) / targetDist;
        
        offset = camera.transform.position - cameraPos;
        offset.z = 0;
        localCenterOffset = offset;
        localCenterOffset.z = targetDist;
        // By similar triangles the eye offset at targetDist shrinks to offset * near / targetDist
        // at the near plane, e.g. x offset 2 with near 0.3 becomes 0.006.
        localCenterOffset = (localCenterOffset / localCenterOffset.z);
        localCenterOffset = localCenterOffset * theNear;

        // Shifting the near-plane window this way centres the frustum, at targetDist, on the same
        // offset the view matrix applies, so target-plane points keep their screen position while
        // nearer or farther points shift.
        float Left = localCenterOffset.x - (frustumSizeX / 2.0f);
		float Top = localCenterOffset.y + (frustumSizeY / 2.0f);
		float Right = Left + frustumSizeX;
		float Bottom = Top - frustumSizeY;

        camera.projectionMatrix = PerspectiveOffCenter( Left, Right, Bottom, Top, theNear, theFar );
        // The negative z scale turns local space, where the camera looks along +z, into camera
        // space looking along -z as worldToCameraMatrix expects; the translation then shifts the
        // view by offset.
        Matrix4x4 pos = Matrix4x4.TRS( offset, Quaternion.identity, new Vector3( 1, 1, -1 ) );
        camera.worldToCameraMatrix = pos * camera.transform.worldToLocalMatrix;
	}
    
    /// <summary>
    /// Builds the standard OpenGL-style off-center frustum: x and y scale the window to clip space,
    /// a and b shift it, c and d map near to far, and e makes w the negated view-space z.
    /// </summary>
    private static Matrix4x4 PerspectiveOffCenter(
        float left, float right,
        float bottom, float top,
        float near, float far
    ) {
        // https://en.wikibooks.org/wiki/Cg_Programming/Unity/Projection_for_Virtual_Reality
        float x = 2.0f * near / (right - left);
        float y = 2.0f * near / (top - bottom);
        float a = (right + left) / (right - left);
        float b = (top + bottom) / (top - bottom);
        float c = -(far + near) / (far - near);
        float d = -(2.0f * far * near) / (far - near);
        float e = -1.0f;

        Matrix4x4 m;
        m = new Matrix4x4();
        m[0,0] = x;
        m[0,1] = 0.0f;
        m[0,2] = a;
        m[0,3] = 0.0f;

        m[1,0] = 0.0f;
        m[1,1] = y;
        m[1,2] = b;
        m[1,3] = 0.0f;
        
        m[2,0] = 0.0f;
        m[2,1] = 0.0f;
        m[2,2] = c;
        m[2,3] = d;
        
        m[3,0] = 0.0f;
        m[3,1] = 0.0f;
        m[3,2] = e;
        m[3,3] = 0.0f;

        return m;
    }
}
