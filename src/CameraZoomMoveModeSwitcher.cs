/*
 * Turns the Lean Touch smooth camera pan and zoom components on or off to follow the lobby mode,
 * which it receives by subscribing to LobbyModeEvent in Awake. zoomAndDisable and
 * onGoEditModeByToggleButton set a zoom target and move the camera through CameraMove.
 * zoomAndDisable then waits in a coroutine until the orthographic size settles at that target. At
 * that point it turns off both components, unless the lobby has meanwhile returned to LOOK or
 * SELECT_OR_ADD_ROOM. Modes missing from the switch leave both components as they were.
 */
using UnityEngine;
using System.Collections;
using Percent;

public class CameraZoomMoveModeSwitcher : MonoBehaviour, ILobbyModeListener {
    private Lean.Touch.LeanCameraMoveSmooth moveSmooth;
    private Lean.Touch.LeanCameraZoomSmooth zoomSmooth;
    private TweenPosition posAnim;
    private Transform thisTrans;
    private CameraMove cameraMove;
    private LobbyModeEvent lobbyModeEvent;

    void Awake() {
        lobbyModeEvent = GameObject.Find("@LobbyModeEvent").GetComponent<LobbyModeEvent>();
        lobbyModeEvent.onLobbyModeChange += onLobbyModeChange;

        moveSmooth = GetComponent<Lean.Touch.LeanCameraMoveSmooth>();
        zoomSmooth = GetComponent<Lean.Touch.LeanCameraZoomSmooth>();
        posAnim = GetComponent<TweenPosition>();
        thisTrans = transform;
        cameraMove = GetComponent<CameraMove>();
    }

    public void onLobbyModeChange(LobbyMode mode) {
        switch (mode) {
            case LobbyMode.INIT:
            break;
            case LobbyMode.TUTORIAL_START:
                moveSmooth.enabled = false;
                zoomSmooth.enabled = false;
            break;
            case LobbyMode.TUTORIAL_ENTER_SHOP:
                moveSmooth.enabled = false;
                zoomSmooth.enabled = false;
            break;
            case LobbyMode.TUTORIAL_SELECT_ROOM:
                moveSmooth.enabled = true;
                zoomSmooth.enabled = true;
            break;
            case LobbyMode.WINDOW_SHOW_UP:
                moveSmooth.enabled = false;
                zoomSmooth.enabled = false;
            break;
            case LobbyMode.LOOK:
                moveSmooth.enabled = true;
                zoomSmooth.enabled = true;
            break;
            case LobbyMode.SELECT_OR_ADD_ROOM:
                moveSmooth.enabled = true;
                zoomSmooth.enabled = true;
                break;
            // Only panning is turned off here; zoom keeps whatever state the previous mode left it
            // in.
            case LobbyMode.READY_TO_EDIT:
                moveSmooth.enabled = false;
            break;
            case LobbyMode.EDITING:
                moveSmooth.enabled = false;
                zoomSmooth.enabled = false;
                break;
        }
    }

    public void onGoEditModeByToggleButton() {
        // Sets the zoom target to 28 and moves the camera to the world origin; unlike
        // zoomAndDisable, this leaves the enabled state of pan and zoom alone.
        zoomSmooth.Zoom = 28.0f;
        cameraMove.move(Vector3.zero);
    }

    public void zoomAndDisable(Vector3 pos) {
        zoomSmooth.Zoom = 10.89f;
        cameraMove.move(pos);
        
        // The components are turned off in the coroutine only after the camera has reached the new
        // size, not at this point.
        StartCoroutine(checkAndDisableZoomMove());
    }

    private IEnumerator checkAndDisableZoomMove() {
        // Polls every frame until the orthographic size comes within 0.01 of the 10.89 set above;
        // the smooth zoom eases toward it and may never land on it exactly.
        while(Mathf.Abs(Camera.main.orthographicSize - 10.89f) > 0.01f) {
            yield return null;
        }

        // The mode is read when the zoom settles, not when zoomAndDisable was called, so switching
        // back to LOOK or SELECT_OR_ADD_ROOM during the zoom keeps pan and zoom enabled.
        if (!lobbyModeEvent.Mode.Equals(LobbyMode.LOOK)) {
            if (!lobbyModeEvent.Mode.Equals(LobbyMode.SELECT_OR_ADD_ROOM)) {
                moveSmooth.enabled = zoomSmooth.enabled = false;
            }
        }
    }
}
