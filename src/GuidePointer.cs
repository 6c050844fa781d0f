/*
 * Shows an arrow toward a target that is outside the camera view. Awake records the padded world
 * rectangle and the orthographic size once. startGuide then runs a per-frame loop that moves that
 * rectangle with the camera and scales it by zoom. The loop hides the sprite, or aims its up axis
 * at the target and places it at the point TanUtil.getInBoundaryVector gives for the view
 * rectangle.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;


public class GuidePointer : MonoBehaviour {
    public float topPadding;
    public float bottomPadding;
    public float rightPadding;
    public float leftPadding;

    public SpriteRenderer pointerSprite;

    private Transform mainCameraTrans;
    private Transform targetTrans;
    private Transform thisTrans;

    /// <summary>
    /// Centre of the rectangle at Awake. The loop adds it to the camera position, so it acts as an
    /// offset from the camera.
    /// </summary>
    private Vector2 fixedCenter;
    private Rect originCameraRect;
    private Rect cameraRect;
    private Rect disalbeRect;
    private float originOrthographicSize;
    private Camera mainCamera;

    void Awake() {

        mainCamera = Camera.main;
        mainCameraTrans = mainCamera.transform;
        originOrthographicSize = mainCamera.orthographicSize;
        originCameraRect = TanUtil.getWorldBoundary(topPadding, bottomPadding, rightPadding, leftPadding);
        fixedCenter = originCameraRect.center;
        pointerSprite = GetComponent<SpriteRenderer>();
        thisTrans = transform;
        
    }

    public void startGuide(Transform target) {
        targetTrans = target;
        // Each call starts another loop, which runs until the coroutine is stopped or this object
        // is deactivated.
        StartCoroutine(guide());
    }

    IEnumerator guide()
    {
        while (true)
        {
            originCameraRect.center = TanUtil.vector2(mainCameraTrans.position) + fixedCenter;
            // Zoom ratio against the starting size: an orthographic size of 10 against 5 gives 2,
            // which doubles the rectangle.
            float scale = mainCamera.orthographicSize / originOrthographicSize;
            cameraRect = TanUtil.scaleRect(scale, scale, originCameraRect);
            // The pointer stays hidden while the target is inside a rectangle 10% larger than the
            // view, so a target just past the edge does not show it.
            disalbeRect = TanUtil.scaleRect(1.1f, 1.1f, cameraRect);
            if (!disalbeRect.Contains(targetTrans.position))
            {
                thisTrans.up =  TanUtil.tailTo2DVector(mainCameraTrans, targetTrans.position);
                thisTrans.position = TanUtil.getInBoundaryVector(targetTrans.position, cameraRect);
                pointerSprite.enabled = true;
            }
            else
            {
                pointerSprite.enabled = false;

            }
            yield return null;
        }
    }
}
