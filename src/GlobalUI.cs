/*
 * Singleton hub for app-wide windows. Each method calls show or hide on its IWindow first and then
 * raises the matching delegate if anything subscribed, so listeners run after the window call
 * returns. The window fields are assigned from outside, and a null window throws
 * NullReferenceException when its method runs.
 */
using UnityEngine;

public class GlobalUI : Singleton<GlobalUI>
{
    public IWindow androidQuitDialog;
    public IWindow rateDialog;
    public IWindow loadingWindow;
    public IWindow sceneTransitionWindow;

    public OnAndroidQuitShow onAndroidQuitShow;
    public OnAndroidQuitHide onAndroidQuitHide;
    public OnAndroidQuitShow onRateDialogShow;
    public OnAndroidQuitHide onRateDialogHide;
    public OnSceneTransitionShow onSceneTransitionShow;
    public OnSceneTransitionStartHide onSceneTransitionStartHide;
    public OnLoadingShow onLoadingShow;
    public OnLoadingStartHide onLoadingStartHide;
    /// <summary>
    /// The protected constructor keeps other code from using new, so access goes through
    /// Singleton&lt;GlobalUI&gt;.Instance.
    /// </summary>
    protected GlobalUI () { }
    public delegate void OnAndroidQuitShow ();
    public delegate void OnAndroidQuitHide ();
    public delegate void OnRateDialogShow ();
    public delegate void OnRateDialogHide ();
    public delegate void OnSceneTransitionShow ();
    public delegate void OnSceneTransitionStartHide ();
    public delegate void OnLoadingShow ();
    public delegate void OnLoadingStartHide ();

    public void showAndroidQuitDialog ()
    {
        androidQuitDialog.show();
        if (onAndroidQuitShow != null) {
            onAndroidQuitShow();
        }
    }

    /// <summary>
    /// Despite the name, this method hides the window itself before notifying listeners.
    /// </summary>
    public void dispatchHideAndroidQuitDialogEvent ()
    {
        androidQuitDialog.hide();
        if (onAndroidQuitHide != null) {
            onAndroidQuitHide();
        }
    }

    public void showRateDialog ()
    {
        rateDialog.show();
        if (onRateDialogShow != null) {
            onRateDialogShow();
        }
    }

    public void showLoadingWindow ()
    {
        loadingWindow.show();
        if (onLoadingShow != null) {
            onLoadingShow();
        }
    }

    /// <summary>
    /// Listeners on onLoadingStartHide run right after loadingWindow.hide() returns.
    /// </summary>
    public void hideLoadingWindow ()
    {
        loadingWindow.hide();
        if (onLoadingStartHide != null) {
            onLoadingStartHide();
        }
    }

    public void showSceneTransitionWindow ()
    {
        sceneTransitionWindow.show();
        if (onSceneTransitionShow != null) {
            onSceneTransitionShow();
        }
    }

    /// <summary>
    /// onSceneTransitionStartHide runs right after the transition window's hide call returns.
    /// </summary>
    public void hideSceneTransitionWindow ()
    {
        sceneTransitionWindow.hide();
        if (onSceneTransitionStartHide != null) {
            onSceneTransitionStartHide();
        }
    }
}
